// Stand-in for the ad and analytics services (Google Mobile Ads, Unity Ads, Vungle, Google
// Analytics), which cannot be had here: no ad is fetched; each prints what the player would see.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(), MediumRectangle = new AdSize();
	}

	public enum AdPosition { Top, Center }

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; this.position = position; }
		/// <summary>
		/// Does nothing in this stub, unlike Google Mobile Ads, where LoadAd requests an ad.
		/// </summary>
		public void LoadAd(AdRequest request) { }
		public void Show() { Console.WriteLine("Banner {0} shown at {1}", adUnitId, position); }
		public void Hide() { Console.WriteLine("Banner {0} hidden at {1}", adUnitId, position); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler OnAdClosed;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		// The player watches the ad and closes it.
		public void Show()
		{
			Console.WriteLine("Interstitial {0} shown, then closed", adUnitId);
			loaded = false;
			// Fires OnAdClosed at once inside Show; the real ad raises it only when the player
			// closes the ad.
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static string gameId;
		public static void Initialize(string appId) { gameId = appId; }
		public static bool IsReady() { return gameId != null; }
		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("Unity Ads {0}: {1} watched", gameId, zoneId);
			// Always reports Finished, where Unity Ads passes the player's actual result.
			options.resultCallback(ShowResult.Finished);
		}
	}
}

public class AdFinishedEventArgs
{
	public bool IsCompletedView;
}

public static class Vungle
{
	static string appId;
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
	public static void init(string androidAppId, string iosAppId, string winAppId) { appId = androidAppId; }
	public static bool isAdvertAvailable() { return appId != null; }
	public static void playAdWithOptions(Dictionary<string, object> options)
	{
		Console.WriteLine("Vungle {0}: video watched", appId);
		onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { IsCompletedView = true });
	}
}

public class GoogleAnalyticsV4
{
	public static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
	public void StartSession() { Console.WriteLine("Analytics session started"); }
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { Console.WriteLine("Analytics event: {0}", eventCategory); }
}
