// Stand-in for the Google Mobile Ads (AdMob) SDK: a network that fills every request, prints what it shows and closes a shown interstitial.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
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

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		// Every request is filled; the result arrives on the next frame, as the SDK hands its callbacks to the main thread.
		public void LoadAd(AdRequest request)
		{
			EngineLoop.Post(() => {
				loaded = true;
				if (OnAdLoaded != null)
					OnAdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		// The viewer closes the ad at once; an ad is shown only once.
		public void Show()
		{
			if (!loaded) {
				Debug.LogWarning("AdMob interstitial not loaded: " + adUnitId);
				return;
			}
			loaded = false;
			Debug.Log("AdMob interstitial shown: " + adUnitId);
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;
		bool hidden;

		public event EventHandler<EventArgs> OnAdLoaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		// A banner appears as soon as it has loaded, unless it was hidden meanwhile.
		public void LoadAd(AdRequest request)
		{
			EngineLoop.Post(() => {
				if (!hidden)
					Debug.Log("AdMob banner shown (" + position + "): " + adUnitId);
				if (OnAdLoaded != null)
					OnAdLoaded(this, EventArgs.Empty);
			});
		}

		public void Show()
		{
			hidden = false;
			Debug.Log("AdMob banner shown (" + position + "): " + adUnitId);
		}

		public void Hide()
		{
			hidden = true;
			Debug.Log("AdMob banner hidden: " + adUnitId);
		}
	}
}
