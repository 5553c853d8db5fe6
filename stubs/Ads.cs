// Plain stand-ins of the ad services (Google Mobile Ads, Chartboost, Unity Ads). There is no network:
// each call prints one line of what it did.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.position = position;
			Debug.Log("AdMob banner " + adUnitId + " created at " + position);
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("AdMob banner loaded");
		}

		public void Show()
		{
			Debug.Log("AdMob banner shown at " + position);
		}

		public void Hide()
		{
			Debug.Log("AdMob banner hidden");
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Debug.Log("AdMob interstitial " + adUnitId + " loaded");
		}

		/// <summary>An interstitial shows once per load.</summary>
		public void Show()
		{
			Debug.Log(loaded ? "AdMob interstitial shown" : "AdMob interstitial not loaded, nothing shown");
			loaded = false;
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();

		public override string ToString()
		{
			return "Default";
		}
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost interstitial cached at " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost interstitial shown at " + location);
		}
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Supported here; ready once initialized with a game ID.</summary>
	public static class Advertisement
	{
		static bool ready;

		/// <summary>
		/// Always true here, whereas Unity Ads reports support only on platforms where it runs.
		/// </summary>
		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId)
		{
			ready = !string.IsNullOrEmpty(gameId);
			Debug.Log("Unity Ads initialized with " + gameId);
		}

		/// <summary>
		/// Ready as soon as a non-empty game ID is given, with no ad fetched; the real service is
		/// ready only once an ad has loaded.
		/// </summary>
		public static bool IsReady()
		{
			return ready;
		}

		public static void Show()
		{
			Debug.Log("Unity ad shown");
		}
	}
}
