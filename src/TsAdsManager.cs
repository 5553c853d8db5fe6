/*
 * Sets up mobile ads once per app run and offers static calls that show them. On the first Start
 * only, guarded by the static FirstTimeFlag, it copies the inspector values into static fields. It
 * then creates and loads a Google Mobile Ads banner and interstitial, initializes Unity Ads and
 * caches a Chartboost interstitial. The static show methods use those static fields and objects,
 * so they work from any scene once Start has run. ShowUnityAd falls back to the AdMob interstitial
 * when Unity Ads is not ready.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;


public class TsAdsManager : MonoBehaviour
{
	[Header ("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(20)]
	public AMPosition BannerPosition;

	[Space(8)]
	public string PSInterstitialID = string.Empty;

	[Space(8)]
	public string PSUnityID = string.Empty;

	[Space(20)]
	public string GooglePackage = string.Empty;

	[Header ("Apple Ad Id's")]
	[Space(8)]
	public string APBannerID = string.Empty;

	[Space(8)]
	public string APInterstitialID = string.Empty;

	[Space(8)]
	public string APUnityID = string.Empty;

	[Space(8)]
	public string AppleURL = string.Empty;

	[Space(20)]
	public AccountName GameAccount;
	public bool IOSBannerTest;



	static string AMBannerLoc = null;
	static string AMInterstitialLoc;
	static string AndroidUnityIDLoc;
	static string IOSUnityIDLoc;
	static string AppleUrlLoc;
	static string BannerPosLoc;
	static string GooglePackageLoc;
	static string AccountNameLoc;

	static bool BannerTestLoc;

	/// <summary>
	/// Because it is static, it survives scene reloads; later Start calls skip setup and keep the
	/// existing banner and interstitial.
	/// </summary>
	public static bool FirstTimeFlag;

	public static BannerView banner;
	public static InterstitialAd interstitial;

	// Use this for initialization
	void Start () 
	{
        if (!FirstTimeFlag)
        {
			FirstTimeFlag = true;

			// Holds the enum member's name, which is compared against "Top" when the banner is
			// created.
			BannerPosLoc = BannerPosition.ToString ();
			AccountNameLoc = GameAccount.ToString ();

			AMBannerLoc = PSBannerID;

			AMInterstitialLoc = PSInterstitialID;	
			AndroidUnityIDLoc = PSUnityID;


			GooglePackageLoc = GooglePackage;

            InitializeAdmobBanner();
            InitializeAdmobInterstitial();
            InitializeUnityAds();
            InitializeChartboost();
        }
    }

	#region Admob Implementation

	static void InitializeAdmobBanner() 
	{
        // Any BannerPosition other than Top puts the banner at the bottom.
        if (BannerPosLoc.Equals("Top"))
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
        }
        else
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
        }
        banner.LoadAd(createAdRequest());
		banner.Show();
    }

	public static void InitializeAdmobInterstitial() {
		// The interstitial is created and loaded here, and ShowAdmobInterstitial shows this same
		// object.
		interstitial = new InterstitialAd(AMInterstitialLoc);
        interstitial.LoadAd(createAdRequest());
    }

	public static void ShowAdmobInterstitial() {
		interstitial.Show ();
	}

	private static AdRequest createAdRequest() {
        return new AdRequest.Builder().Build();
    }

	public void VisibleAdmob() 
	{
		banner.Show();
	}

	public void HideAdmob() 
	{
		banner.Hide();
	}
	#endregion

	#region Unity Implementation
	public void InitializeUnityAds() 
	{
		if (Advertisement.isSupported) 
		{
			// Initialized with the id listed under the Google header; when
			// Advertisement.isSupported is false, setup is skipped.
			Advertisement.Initialize (AndroidUnityIDLoc);
		}
	}

	public static void ShowUnityAd(){
		if (Advertisement.IsReady ()) {
			
			Advertisement.Show ();	
		} else {
			ShowAdmobInterstitial ();
		}
	}
	#endregion


	#region Chartboost Implementation
	void InitializeChartboost() 
	{
        // Caching at the default location lets ShowChartboost show an ad from that same location.
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

	public static void ShowChartboost() 
	{
        Chartboost.showInterstitial(CBLocation.Default);
	}
	#endregion

	public static void RateUs() {
        // Neither store link opens while the GameManager exit dialog flag is set.
        if (GameManager.Instance.b_ExitDialogEnable)
        {
            return;
        }
		// The market scheme opens the store page for the package set in the inspector.
		Application.OpenURL ("market://details?id="+GooglePackageLoc);
	}

	public static void LoadMoreFun() 
	{
        if (GameManager.Instance.b_ExitDialogEnable)
        {
            return;
        }

		// AccountNameLoc holds the GameAccount enum name; each recognised name opens a store
		// search for one publisher, and any other name opens nothing.
		if (AccountNameLoc.Equals ("JalvaNex")) {
			Application.OpenURL ("market://search?q=pub:Bright Meadow Games");
		}else if (AccountNameLoc.Equals ("DorralorStudio")) {
			Application.OpenURL ("market://search?q=pub:Pebble Lane Games");
		}else if (AccountNameLoc.Equals ("BrameFen")) {
			Application.OpenURL ("market://search?q=pub:Clover Peak Apps");
		}

		else if (AccountNameLoc.Equals ("TalriZa")) {
			Application.OpenURL ("market://search?q=pub:Maple Harbor Games");
		}else if (AccountNameLoc.Equals ("BrataLio")) {
			Application.OpenURL ("market://search?q=pub:Silver Brook Apps");
		}else if (AccountNameLoc.Equals ("SelvaLin")) {
			Application.OpenURL ("market://search?q=pub:Quiet Orchard Games");
		}else if (AccountNameLoc.Equals ("RenbeBex")) {
			Application.OpenURL ("market://search?q=pub:Amber Field Apps");
		}
	}
}
