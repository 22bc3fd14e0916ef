/*
 * Starts the AppLovin SDK in Awake and loads an interstitial ahead of time, then shows that ad on
 * request once it is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ApplovinAdListener : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial();
	}

    public void ShowInterstitial()
	{
        if (AppLovin.HasPreloadedInterstitial())
		{
            AppLovin.ShowInterstitial();
            AdConstants.showAd = false;
        }
        // Runs whether or not an ad was shown, so a new load is always requested.
        AppLovin.PreloadInterstitial();

	}

	private void RequestInterstital()
	{
		    
        if (!AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.PreloadInterstitial();
        }
       
	}

}
