using UnityEngine;
using AudienceNetwork;

public class FacebookAdListener : MonoBehaviour
{
    AdView adView;
    InterstitialAd interstitialAd;
    InterstitialAd interstitalVideo;

    bool isLoaded;
    bool isInterstitalVideoLoaded;



    // Use this for initialization
    void Awake()
    {
        LoadInterstitial();
        LoadInterstitialVideo();
    }

    void RequestBannerAd()
    {
        var adView = new AudienceNetwork.AdView(AdConstants.facebookBannerID, AdSize.BANNER_HEIGHT_50);
        this.adView = adView;
        this.adView.Register(gameObject);
        
        // Set delegates to get notified on changes or when the user interacts with the ad.
        this.adView.AdViewDidLoad = delegate() {
            this.adView.Show(100);
        };
        adView.AdViewDidFailWithError = delegate(string error) {
        };
        adView.AdViewWillLogImpression = delegate() {
        };
        adView.AdViewDidClick = delegate() {
        };
    }
    void ShowBannerAd()
    {
        if (this.adView)
        {
            this.adView.LoadAd();
        }
        else {
            RequestBannerAd();
        }
    }
    void HideBannerAd()
    {
        if (this.adView)
        {
            this.adView.Dispose();
        }
    }


    public void LoadInterstitial()
    {
        var interstitialAd = new AudienceNetwork.InterstitialAd(AdConstants.facebookInterstitalID);
        this.interstitialAd = interstitialAd;
        // Set the delegates to get notified when the ad is loaded or
        // when it is closed.
        this.interstitialAd = interstitialAd;
        // Register the ad, so that it'll send AdViewWillLogImpression callbacks.
        this.interstitialAd.Register(gameObject);
        // Set the delegates
        this.interstitialAd.InterstitialAdDidLoad = delegate() {
            this.isLoaded = true;
        };
        this.interstitialAd.InterstitialAdDidFailWithError = delegate(string error) {
        };
        this.interstitialAd.InterstitialAdWillLogImpression = delegate() {
        };
        this.interstitialAd.InterstitialAdDidClick = delegate () {
        };
        // Initiate a request to load an ad.
        this.interstitialAd.LoadAd();

    }
    public void ShowStaticAd()
    {
        if (isLoaded)
        {
            interstitialAd.Show();
            isLoaded = false;
            AdConstants.showAd = false;
        }
        LoadInterstitial();
    }
    public void LoadInterstitialVideo()
    {


        var interstitalVideo = new AudienceNetwork.InterstitialAd(AdConstants.facebookInterstitalVideoID);
        this.interstitalVideo = interstitalVideo;
        // Set the delegates to get notified when the ad is loaded or
        // when it is closed.
        this.interstitalVideo = interstitalVideo;
        // Register the ad, so that it'll send AdViewWillLogImpression callbacks.
        this.interstitalVideo.Register(gameObject);
        this.interstitalVideo.InterstitialAdDidLoad = delegate()
        {
            this.isInterstitalVideoLoaded = true;
        };
        this.interstitalVideo.InterstitialAdDidFailWithError = delegate (string error) {
        };
        this.interstitalVideo.InterstitialAdWillLogImpression = delegate () {
        };
        this.interstitalVideo.InterstitialAdDidClick = delegate () {
        };
        // Initiate a request to load an ad.
        this.interstitalVideo.LoadAd();
    }
    public void ShowVideoAd()
    {
        if (isInterstitalVideoLoaded)
        {
            interstitalVideo.Show();
            isInterstitalVideoLoaded = false;
            AdConstants.showAd = false;
        }
        LoadInterstitialVideo();
    }
}
