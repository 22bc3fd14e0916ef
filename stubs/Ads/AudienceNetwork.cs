// Stand-in for Facebook's Audience Network SDK: a network that fills every request, prints what it shows and logs its impression.
using System;
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdSize
	{
		BANNER_HEIGHT_50
	}

	// What every ad shares: callbacks reach the game through the AdHandler on the registered object, which runs them in its Update.
	public abstract class AdBase
	{
		AdHandler handler;

		// Ads registered on one object share its handler.
		public void Register(GameObject gameObject)
		{
			handler = gameObject.GetComponent<AdHandler>();
			if (handler == null)
				handler = gameObject.AddComponent<AdHandler>();
		}

		public void executeOnMainThread(Action action)
		{
			if (handler == null) {
				Debug.LogWarning("Audience Network ad is not registered with a live GameObject");
				return;
			}
			handler.executeOnMainThread(action);
		}
	}

	public class AdView : AdBase
	{
		readonly string placementId;
		bool loaded;
		bool disposed;

		public Action AdViewDidLoad;
		public Action<string> AdViewDidFailWithError;
		public Action AdViewWillLogImpression;
		public Action AdViewDidClick;

		public AdView(string placementId, AdSize size)
		{
			this.placementId = placementId;
		}

		// A view counts as true until it is disposed.
		public static implicit operator bool(AdView adView)
		{
			return !ReferenceEquals(adView, null) && !adView.disposed;
		}

		// Every request is filled.
		public void LoadAd()
		{
			executeOnMainThread(() => {
				loaded = true;
				if (AdViewDidLoad != null)
					AdViewDidLoad();
			});
		}

		public void Show(double y)
		{
			if (!loaded || disposed) {
				Debug.LogWarning("Audience Network banner not loaded: " + placementId);
				return;
			}
			Debug.Log("Audience Network banner shown at y " + y + ": " + placementId);
			// The impression is logged the way the Java side does it, through the impression listener.
			new AdViewBridgeImpressionListenerProxy(this, null).Invoke("onLoggingImpression", new object[] { null });
		}

		public void Dispose()
		{
			if (disposed)
				return;
			disposed = true;
			loaded = false;
			Debug.Log("Audience Network banner removed: " + placementId);
		}
	}

	public class InterstitialAd : AdBase
	{
		readonly string placementId;
		bool loaded;

		public Action InterstitialAdDidLoad;
		public Action<string> InterstitialAdDidFailWithError;
		public Action InterstitialAdWillLogImpression;
		public Action InterstitialAdDidClick;

		public InterstitialAd(string placementId)
		{
			this.placementId = placementId;
		}

		// Every request is filled.
		public void LoadAd()
		{
			executeOnMainThread(() => {
				loaded = true;
				if (InterstitialAdDidLoad != null)
					InterstitialAdDidLoad();
			});
		}

		// The ad is shown once, and a video in it plays to its end before Show returns.
		public void Show()
		{
			if (!loaded) {
				Debug.LogWarning("Audience Network interstitial not loaded: " + placementId);
				return;
			}
			loaded = false;
			Debug.Log("Audience Network interstitial shown: " + placementId);
			// The impression is logged the way the Java side does it, through the impression listener.
			new InterstitialAdBridgeImpressionListenerProxy(this, null).Invoke("onLoggingImpression", new object[] { null });
		}
	}

	// The game shows no native ads; the type is here for its impression listener.
	public class NativeAd : AdBase
	{
		public Action NativeAdWillLogImpression;
	}
}
