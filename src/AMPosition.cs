/// <summary>
/// Where TsAdsManager places the AdMob banner.
/// </summary>
public enum AMPosition {
	Top,
	Bottom
}
