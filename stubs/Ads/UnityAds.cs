// Stand-in for the Unity Ads SDK: a network that fills every request, prints what it shows and completes a shown video.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// When set, the viewer skips every video, so the result is Skipped instead of Finished.
		public static bool playerSkips;

		public static bool isSupported {
			get { return true; }
		}

		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			Debug.Log("Unity Ads initialized: game " + gameId);
			isInitialized = true;
		}

		// Once initialized, every placement has an ad ready.
		public static bool IsReady()
		{
			return isInitialized;
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		// The video plays to its end (or is skipped) before Show returns, and the result is reported then.
		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result;
			if (!isInitialized) {
				Debug.LogWarning("Unity Ads is not initialized; can't show " + placementId);
				result = ShowResult.Failed;
			} else {
				Debug.Log("Unity Ads video shown: " + placementId);
				if (playerSkips)
					Debug.Log("Unity Ads video skipped: " + placementId);
				result = playerSkips ? ShowResult.Skipped : ShowResult.Finished;
			}
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}
