/// <summary>
/// Lists dialog identifiers; NoDlg is -1, so the real dialogs start at zero.
/// </summary>
public enum DlgId {
	NoDlg = -1,
	MainDlg,
	ResultDlg,
	RunIngDlg,
	ShopDlg,
	SetUpDlg,
	RankingsDlg,
	HelpDlg,
    InSituReviveDlg,
}
