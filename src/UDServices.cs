/*
 * Sets up analytics and several ad providers once, then lets other scripts show banners,
 * interstitials and rewarded videos through static methods. Start creates a top banner and a
 * centred medium rectangle that load hidden, preloads an interstitial, and initialises Unity Ads
 * and Vungle. Before showing an ad, callers store a target object in CallbackGO and a method name
 * in CallbackFunction. When the ad ends, that method is invoked with SendMessage. The static
 * members stay null until Start has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
public class UDServices : MonoBehaviour
{
		[Header("Google Analytics ID")]
		public string GoogleAnalyticsID;
		
		[Header("Unity Ads ID")]
		public string UnityVideoAdsID;
		
		[Header("Vungle Ads ID")]
		public string VungleAdsID;
		
		[Header("Google Mobile Ads")]
		public string BannerID;
		public string InterstitialID;
		
		public static BannerView Banner;
		public static BannerView BannerRect;
		public static InterstitialAd interstitial;
		public static GoogleAnalyticsV4 googleAnalytics;
		/// <summary>
		/// One request is reused for every load, including the interstitial reload after each
		/// close.
		/// </summary>
		public static AdRequest request;
		
		[HideInInspector]
		public static GameObject CallbackGO;
		public static string CallbackFunction;
		
		public void Start()
		{
			// Keeps the object, and with it the Vungle event subscription, alive across scene
			// loads.
			DontDestroyOnLoad(gameObject);
			GoogleAnalyticsV4.instance.StartSession();
			request = new AdRequest.Builder().Build();
			Banner = new BannerView(BannerID, AdSize.Banner, AdPosition.Top);
			Banner.LoadAd(request);
			Banner.Hide();
			
			BannerRect = new BannerView(BannerID, AdSize.MediumRectangle, AdPosition.Center);
			BannerRect.LoadAd(request);
			BannerRect.Hide();
			
			interstitial = new InterstitialAd(InterstitialID);
			interstitial.LoadAd(request);
			
			UnityEngine.Advertisements.Advertisement.Initialize(UnityVideoAdsID);
			
			Vungle.init(VungleAdsID, string.Empty, string.Empty);
			
			Vungle.onAdFinishedEvent += Vungle_onAdFinishedEvent;
		}
		
		private void Vungle_onAdFinishedEvent(AdFinishedEventArgs obj)
		{
			// Only fully watched Vungle ads run the callback. A skipped ad leaves the callback
			// pair set.
			if(obj.IsCompletedView && CallbackFunction != string.Empty)
			{
				CallbackGO.SendMessage(CallbackFunction);
				CallbackGO = null;
				CallbackFunction = string.Empty;
			}
		}
		
		public static void TrackGAEvent(string category, string action, string label)
		{
			GoogleAnalyticsV4.instance.LogEvent(category, action, label, 0);
		}
		
		public static void ShowVideoAd()
		{
			// The integer Range(1, 5) returns 1 to 4. A 3 or 4 tries Vungle first, and a 1 or 2
			// tries Unity Ads first. Each branch falls back to the other provider when the first
			// is not available.
			if(UnityEngine.Random.Range(1, 5) > 2)
			{
				if(Vungle.isAdvertAvailable())
				{
					Dictionary<string, object> options = new Dictionary<string, object>();
					options["incentivized"] = true;
					Vungle.playAdWithOptions(options);
				}
				else
				{
					UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", new UnityEngine.Advertisements.ShowOptions
						{
							resultCallback = result =>
							{
								// Unity Ads invokes the callback for any result, finished or
								// skipped, and does not clear the pair.
								CallbackGO.SendMessage(CallbackFunction);
							}
						});
				}
			}
			else
			{
				if(UnityEngine.Advertisements.Advertisement.IsReady())
				{
					UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", new UnityEngine.Advertisements.ShowOptions
						{
							resultCallback = result =>
							{
								CallbackGO.SendMessage(CallbackFunction);
							}
						});
				}
				else
				{
					Dictionary<string, object> options = new Dictionary<string, object>();
					options["incentivized"] = true;
					Vungle.playAdWithOptions(options);
				}
			}
		}
		
		public static void Interstitial_OnAdClosed(System.Object sender, EventArgs e)
		{
			// The handler unsubscribes itself so later ShowInterstitial calls never stack
			// duplicate handlers. It then reloads the next interstitial.
			interstitial.OnAdClosed -= Interstitial_OnAdClosed;
			interstitial.LoadAd(request);
			if (CallbackFunction != string.Empty)
			{
				CallbackGO.SendMessage(CallbackFunction);
				CallbackGO = null;
				CallbackFunction = string.Empty;
			}
		}
		
		public static void ShowBanner()
		{
			Banner.Show();
		}
		
		public static void HideBanner()
		{
			Banner.Hide();
		}
		
		public static void ShowBannerRect()
		{
			BannerRect.Show();
		}
		
		public static void HideBannerRect()
		{
			BannerRect.Hide();
		}
		
		public static void ShowInterstitial()
		{
			if(interstitial.IsLoaded())
			{
				interstitial.OnAdClosed += Interstitial_OnAdClosed;
				interstitial.Show();
			}
			else
			{
				// With no loaded interstitial, the callback runs at once so the caller's follow-up
				// action still happens. The pair is not cleared here.
				CallbackGO.SendMessage(CallbackFunction);
			}
		}
}
