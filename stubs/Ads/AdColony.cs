// Stand-in for the AdColony SDK: a network that fills every request, prints what it shows and completes a shown video.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdColony
{
	public enum AdOrientationType
	{
		AdColonyOrientationLandscape
	}

	public class AppOptions
	{
		public bool DisableLogging;
		public AdOrientationType AdOrientation;
	}

	public class AdOptions
	{
	}

	public class Zone
	{
		public string ZoneId { get; private set; }

		internal Zone(string zoneId)
		{
			ZoneId = zoneId;
		}
	}

	// Nothing in the stand-in offers purchases, so no value of this is ever passed.
	public enum AdsIAPEngagementType
	{
	}

	public class InterstitialAd
	{
		public string ZoneId { get; private set; }

		// An ad plays once; after it has been shown it has expired.
		public bool Expired { get; internal set; }

		internal InterstitialAd(string zoneId)
		{
			ZoneId = zoneId;
		}
	}

	public static class Ads
	{
		static bool configured;

		// When set, the viewer skips every video, so its reward is reported as not earned.
		public static bool playerSkips;

		// Results arrive on the next frame, as the SDK hands its callbacks to the main thread.
		public static event Action<List<Zone>> OnConfigurationCompleted;
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action OnRequestInterstitialFailed;
		public static event Action<string> OnRequestInterstitialFailedWithZone;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<InterstitialAd> OnClosed;
		public static event Action<string, bool, string, int> OnRewardGranted;

		// Nothing in the stand-in expires early, offers purchases or sends messages, so these are never raised.
		public static event Action<InterstitialAd> OnExpiring;
		public static event Action<InterstitialAd, string, AdsIAPEngagementType> OnIAPOpportunity;
		public static event Action<string, string> OnCustomMessageReceived;

		public static void Configure(string appId, AppOptions options, string[] zoneIds)
		{
			Debug.Log("AdColony configured: app " + appId + ", zones " + string.Join(", ", zoneIds ?? new string[0]));
			List<Zone> zones = new List<Zone>();
			if (zoneIds != null) {
				foreach (string zoneId in zoneIds)
					zones.Add(new Zone(zoneId));
			}
			EngineLoop.Post(() => {
				configured = true;
				if (OnConfigurationCompleted != null)
					OnConfigurationCompleted(zones);
			});
		}

		// Every request is filled once the SDK is configured.
		public static void RequestInterstitialAd(string zoneId, AdOptions options)
		{
			EngineLoop.Post(() => {
				if (!configured) {
					if (OnRequestInterstitialFailed != null)
						OnRequestInterstitialFailed();
					if (OnRequestInterstitialFailedWithZone != null)
						OnRequestInterstitialFailedWithZone(zoneId);
					return;
				}
				if (OnRequestInterstitial != null)
					OnRequestInterstitial(new InterstitialAd(zoneId));
			});
		}

		// The video plays to its end (or is skipped) before ShowAd returns.
		public static void ShowAd(InterstitialAd ad)
		{
			if (ad == null || ad.Expired) {
				Debug.LogWarning("AdColony ad can't be shown: it has already played");
				return;
			}
			ad.Expired = true;
			Debug.Log("AdColony video shown: " + ad.ZoneId);
			if (playerSkips)
				Debug.Log("AdColony video skipped: " + ad.ZoneId);
			if (OnOpened != null)
				OnOpened(ad);
			// In this stand-in every zone is a rewarded zone, so every video reports its reward, earned
			// unless the viewer skipped.
			if (OnRewardGranted != null)
				OnRewardGranted(ad.ZoneId, !playerSkips, "reward", 1);
			if (OnClosed != null)
				OnClosed(ad);
		}
	}
}
