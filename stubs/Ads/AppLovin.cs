// Stand-in for the AppLovin SDK: a network that fills every request and prints what it shows.
using UnityEngine;

public static class AppLovin
{
	static bool preloaded;

	// The stand-in needs no account, so there is nothing to set up.
	public static void InitializeSdk()
	{
	}

	public static void PreloadInterstitial()
	{
		preloaded = true;
	}

	public static bool HasPreloadedInterstitial()
	{
		return preloaded;
	}

	public static void ShowInterstitial()
	{
		if (!preloaded) {
			Debug.LogWarning("AppLovin has no interstitial preloaded");
			return;
		}
		preloaded = false;
		Debug.Log("AppLovin interstitial shown");
	}
}
