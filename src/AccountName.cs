/// <summary>
/// The publisher accounts whose store search TsAdsManager.LoadMoreFun opens.
/// </summary>
public enum AccountName {
	JalvaNex,
	DorralorStudio,
	BrameFen,
	TalriZa,
	BrataLio,
	SelvaLin,
	RenbeBex
}
