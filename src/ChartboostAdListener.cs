/*
 * Initialises Chartboost with the AdConstants IDs, then caches a default-location interstitial and
 * an in-play ad. Each show call displays the cached ad if present, clears AdConstants.showAd, and
 * caches the next one.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostAdListener : MonoBehaviour {
    CBInPlay inPlayAd;
    // Use this for initialization
    void Start () {
        Chartboost.CreateWithAppId(AdConstants.chartboostAppID,AdConstants.chartboostAppSignature);
        
        LoadInterstital();
        LoadInterstitalVideoAd();
    }

    public void LoadInterstital()//Loading Interstital Ad
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public void ShowStaticAd()
    {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            AdConstants.showAd = false;
        }
        LoadInterstital();
    }

    public void LoadInterstitalVideoAd()//Loading InPlay video Ad
    {
        Chartboost.cacheInPlay(CBLocation.Default);
    }
    public void ShowVideoAd()
    {
        // getInPlay gives null when nothing is cached, which skips the show but still re-caches.
        inPlayAd = Chartboost.getInPlay(CBLocation.Default);
        if (inPlayAd != null)
        {
            inPlayAd.show();
            AdConstants.showAd = false;
        }
        LoadInterstitalVideoAd();
    }
}
