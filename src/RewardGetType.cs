/// <summary>
/// Analytics event ids passed to ShowAdTool.CallbackEvent.
/// </summary>
public enum RewardGetType
{
    DailyTag = 30,
}
