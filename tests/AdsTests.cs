using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void FirstStartSetsTheAdsUp()
	{
		string printed = Game.Menu();
		Assert.Contains("AdMob banner example-banner-id created at Bottom", printed);
		Assert.Contains("AdMob banner loaded", printed);
		Assert.Contains("AdMob banner shown at Bottom", printed);
		Assert.Contains("AdMob interstitial example-interstitial-id loaded", printed);
		Assert.Contains("Unity Ads initialized with example-unity-id", printed);
		Assert.Contains("Chartboost interstitial cached", printed);

		// Loading the menu again without Game.Menu's reset of FirstTimeFlag prints nothing, even
		// with a changed interstitial ID.
		Assert.Equal("", Game.Load("menu", inspector: () => GameObject.Find("AdsManager").GetComponent<TsAdsManager>().PSInterstitialID = "other"));
		// The playscreen still loads the first interstitial ID, not "other".
		Assert.Contains("example-interstitial-id", Game.Load("playscreen"));

		Game.Load("menu");
		Assert.Contains("AdMob banner shown", Game.Send("AdsManager", "VisibleAdmob"));
		Assert.Contains("AdMob banner hidden", Game.Send("AdsManager", "HideAdmob"));
		Assert.Contains("AdMob interstitial shown", Game.Send("AdsManager", "ShowAdmobInterstitial"));
		Assert.Contains("AdMob interstitial not loaded", Game.Send("AdsManager", "ShowAdmobInterstitial"));
		Assert.Contains("Unity ad shown", Game.Send("AdsManager", "ShowUnityAd"));
		Assert.Contains("Chartboost interstitial shown", Game.Send("AdsManager", "ShowChartboost"));
	}

	[Fact]
	public void BannerGoesToTheTopWhenAskedFor()
	{
		string printed = Game.Menu(ads => ads.BannerPosition = AMPosition.Top);
		Assert.Contains("created at Top", printed);
		Assert.Contains("shown at Top", printed);
	}

	[Fact]
	public void UnityAdFallsBackToTheInterstitialWhenNoneIsReady()
	{
		Game.Menu(ads => ads.PSUnityID = "");
		string printed = Game.Send("AdsManager", "ShowUnityAd");
		Assert.DoesNotContain("Unity ad shown", printed);
		Assert.Contains("AdMob interstitial shown", printed);
	}

	[Theory]
	[InlineData(AccountName.JalvaNex, "Bright Meadow Games")]
	[InlineData(AccountName.DorralorStudio, "Pebble Lane Games")]
	[InlineData(AccountName.BrameFen, "Clover Peak Apps")]
	[InlineData(AccountName.TalriZa, "Maple Harbor Games")]
	[InlineData(AccountName.BrataLio, "Silver Brook Apps")]
	[InlineData(AccountName.SelvaLin, "Quiet Orchard Games")]
	[InlineData(AccountName.RenbeBex, "Amber Field Apps")]
	public void StoreLinksOpen(AccountName account, string publisher)
	{
		Game.Menu(ads => ads.GameAccount = account);
		// The rate link uses the GooglePackage that Scenes.Menu sets.
		Assert.Equal("OpenURL market://details?id=com.example.policebus", Game.Send("AdsManager", "RateUs").Trim());
		Assert.Equal("OpenURL market://search?q=pub:" + publisher, Game.Send("AdsManager", "LoadMoreFun").Trim());
	}

	[Fact]
	public void StoreLinksStayClosed()
	{
		// 7 is one past the last AccountName member, so no store search opens.
		Game.Menu(ads => ads.GameAccount = (AccountName)7);
		Assert.Equal("", Game.Send("AdsManager", "LoadMoreFun"));

		Game.Menu();
		// Instance was set by GameManager.Awake when the menu was built; with the exit dialog flag
		// set, both store links stay closed.
		GameManager.Instance.b_ExitDialogEnable = true;
		Assert.Equal("", Game.Send("AdsManager", "RateUs"));
		Assert.Equal("", Game.Send("AdsManager", "LoadMoreFun"));
	}
}
