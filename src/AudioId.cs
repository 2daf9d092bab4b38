/// <summary>
/// Lists audio identifiers, numbered from zero in declaration order.
/// </summary>
public enum AudioId {
	JumpAudio,
	CollectAudio,
	FallGroundAudio,
	RunAudio,
	DieAudio,
	EatCoin,
}
