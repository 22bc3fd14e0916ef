/*
 * Loads and shows Google Mobile Ads interstitials and a top banner, using unit IDs read from
 * AdConstants. Both interstitials are requested in Awake, so AdConstants must already be filled
 * when this component wakes. Each show call displays the cached ad only if it has loaded, clears
 * AdConstants.showAd, and then requests a fresh ad for the next call whether or not one was shown.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class AdmobAdListener : MonoBehaviour {

	AdRequest interstitalRequest;
	BannerView bannerView;
	bool firstTimeBannerLoad;
	GoogleMobileAds.Api.InterstitialAd interstitial;
	GoogleMobileAds.Api.InterstitialAd interstitialVideo;
	/// <summary>
	/// Counts load failures across both interstitials together, so three failures in total stop any
	/// further retry from being scheduled.
	/// </summary>
	private int try3Times = 0;


	//invoked in Awake
	private void Awake(){
		RequestAdmobInterstitalAd ();
		//Requesting the Admob ad caching earlier itself, to reduce the app loading time.
		RequestAdmobAdAd  ();
	}


	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this);
	}

	private void RequestAdmobInterstitalAd()
	{
		interstitial = new GoogleMobileAds.Api.InterstitialAd(AdConstants.admobInterstialUnitID);

		interstitial.OnAdClosed += Interstitial_OnAdLoaded;
		interstitial.OnAdFailedToLoad += Interstitial_OnAdFailedToLoad;
		interstitial.OnAdLoaded += Interstitial_OnAdLoaded;

		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	private void RequestAdmobAdAd()
	{
		interstitialVideo = new GoogleMobileAds.Api.InterstitialAd(AdConstants.AdmobAdUnitID);

		interstitialVideo.OnAdClosed += Interstitial_OnAdLoaded;
		interstitialVideo.OnAdFailedToLoad += Interstitial_OnAdFailedToLoad;
		interstitialVideo.OnAdLoaded += Interstitial_OnAdLoaded;

		AdRequest request = new AdRequest.Builder().Build();
		interstitialVideo.LoadAd(request);
	}
	public void ShowStaticAd(){
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			AdConstants.showAd = false;
		}
		RequestAdmobInterstitalAd();
	}
	public void ShowVideoAd(){
		if(interstitialVideo.IsLoaded())
		{
			interstitialVideo.Show();
			AdConstants.showAd = false;
		}
		RequestAdmobAdAd ();
	}
	private void Interstitial_OnAdLoaded(object sender, EventArgs e)
	{

	}

	private void Interstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// Invoke finds the method by name on this component and runs it after a 3 second delay.
		if (try3Times < 3) {
			try3Times = try3Times + 1;
			Invoke ("ShowAdmobAd", 3);
		}
	}

	private void Interstitial_OnAdClosed(object sender, EventArgs e)
	{
	}
	public void HideBannerAd(){
		if (bannerView != null)
			bannerView.Hide ();
	}
	public void RequestBannerAd()
	{
		bannerView = new BannerView (AdConstants.admobBannerUnitId, AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.OnAdLoaded += Banner_OnAdLoaded;
	}
	/// <summary>
	/// The banner view is built on the first show; later shows reuse that same view, so hiding then
	/// showing only reveals it again.
	/// </summary>
	public void ShowBannerAd(){
		if (bannerView != null) {
			bannerView.Show ();
		} else 
		{
			RequestBannerAd ();
		}
	}
	private void Banner_OnAdLoaded(object sender, EventArgs e)
	{

	}
}
