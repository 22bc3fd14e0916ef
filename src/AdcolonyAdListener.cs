/*
 * Wraps the AdColony SDK for two zones, a plain interstitial zone and a rewarded zone, both taken
 * from AdConstants. Start configures the SDK and waits for OnConfigurationCompleted; only after it
 * reports at least one zone are the event handlers attached, IsAdInitialized set and both zones
 * requested. Loaded ads are held per zone in Ad and _ad until shown, opened or expired, while one
 * shared flag records availability for both. Show calls play the held ad, clear AdConstants.showAd
 * so AdManager's pass stops trying other networks, and then request the next ad.
 */
using UnityEngine;
using AdColony;
using System.Collections.Generic;

public class AdcolonyAdListener : MonoBehaviour {

	/// <summary>
	/// Ad loaded for the rewarded zone; Ad below holds the one for the plain zone.
	/// </summary>
	private AdColony.InterstitialAd _ad;
	
	private bool IsAdInitialized = false ;
	
	/// <summary>
	/// One flag for both zones: any load sets it, and any failure, open, close or expiry in either
	/// zone clears it, so IsReadyVideoAds and IsReadyRewardedVideo always return the same value.
	/// </summary>
	private bool _isAdAvailable = false ;
	
	private AdColony.InterstitialAd Ad ;
	
	private bool IsAdAvailable {
		get {
			Debug.Log ("AAADColony - GET IsAdAvailable = " + _isAdAvailable);
			return _isAdAvailable;
		}
		
		set {
			_isAdAvailable = value;
			Debug.Log ("AAADColony - SET IsAdAvailable = " + value);
		}
	}
	
	public void Start()
	{
		ConfigureAds();
		
		// Removing before adding keeps a repeated Start from subscribing the handler twice.
		AdColony.Ads.OnConfigurationCompleted -= OnConfigurationCompleted;
		AdColony.Ads.OnConfigurationCompleted += OnConfigurationCompleted;
	}
	
	private void ConfigureAds()
	{
		AppOptions _options_ = new AppOptions();
		_options_.DisableLogging = false;
		_options_.AdOrientation = AdOrientationType.AdColonyOrientationLandscape;
		
		string[] arrStr = {AdConstants.AdColonyAdZoneId, AdConstants.adColonyRewardedZoneId} ;
		AdColony.Ads.Configure(AdConstants.adColonyAddID, _options_, arrStr);
	}
	
	
	
	private void OnConfigurationCompleted(List<Zone> zones_)
	{
		// With no zones the method returns before IsAdInitialized is set, so later cache and show
		// calls only log; nothing here retries configuration.
		if( zones_ == null || zones_.Count <= 0 )
		{
			Debug.Log ("zones_ == null || zones_.Count <= 0 => configure again!!!s");
			return;
		}
		
		IsAdInitialized = true;
		
		Debug.Log ("Successfully configured...");
		
		// Attach listeners
		AdColony.Ads.OnRequestInterstitial -= OnRequestInterstitial;
		// Each handler is detached before being attached, so a repeated configuration does not
		// deliver events twice.
		AdColony.Ads.OnRequestInterstitial += OnRequestInterstitial;
		
		AdColony.Ads.OnRequestInterstitialFailedWithZone -= OnRequestInterstitialFailedWithZone;
		AdColony.Ads.OnRequestInterstitialFailedWithZone += OnRequestInterstitialFailedWithZone;
		
		AdColony.Ads.OnOpened -= OnOpened;
		AdColony.Ads.OnOpened += OnOpened;
		
		AdColony.Ads.OnClosed -= OnClosed;
		AdColony.Ads.OnClosed += OnClosed;
		
		AdColony.Ads.OnExpiring -= OnExpiring;
		AdColony.Ads.OnExpiring += OnExpiring;
		
		AdColony.Ads.OnIAPOpportunity -= OnIAPOpportunity;
		AdColony.Ads.OnIAPOpportunity += OnIAPOpportunity;
		
		AdColony.Ads.OnRewardGranted -= OnRewardGranted;
		AdColony.Ads.OnRewardGranted += OnRewardGranted;
		
		AdColony.Ads.OnCustomMessageReceived -= OnCustomMessageReceived;
		AdColony.Ads.OnCustomMessageReceived += OnCustomMessageReceived;
		
		//Cache ADS
		CacheVideoAds();
		CacheRewardedVideo();
		
		Debug.Log (" Successfully configured... show the request ad asteroid. ");
		
	}
	
	private void OnRequestInterstitial(AdColony.InterstitialAd ad_)
	{
		Debug.Log("AdColony.Ads.OnRequestInterstitial called");
		// The zone id decides which field stores the ad; an ad from any other zone is not stored
		// but still sets the availability flag.
		if (ad_.ZoneId == AdConstants.AdColonyAdZoneId) Ad = ad_;
		if (ad_.ZoneId == AdConstants.adColonyRewardedZoneId) _ad = ad_;
		IsAdAvailable = true;
		
		
		
	}
	
	// Called when an ad request failed
	private void OnRequestInterstitialFailedWithZone(string zone)
	{
		Debug.Log("AdColony.Ads.OnRequestInterstitialFailed with zone : " + zone);
		IsAdAvailable = false;
		
	}
	
	// Called when an interstitial ad is shown
	private void OnOpened(AdColony.InterstitialAd ad_)
	{
		Debug.Log("AdColony.Ads.OnOpened called");
		// Only the field holding this ad is cleared, so the same ad object cannot be shown a
		// second time.
		if (ad_ == Ad) Ad = null;
		if (ad_ == _ad) _ad = null;
		IsAdAvailable = false;
		
	}
	
	// Called when the user has exited the ad and its controller
	private void OnClosed(AdColony.InterstitialAd ad_)
	{
		Debug.Log("AdColony.Ads.OnClosed called, expired: " + ad_.Expired + " ");
		
		
		IsAdAvailable = false;
		
		// A close ends any rewarded flow, whether or not a reward was granted.
		if(AdConstants.isRewardedAd){
			AdConstants.isRewardedAd = false;
		}
		
		
	}
	
	// Called when one of our ads are expiring which happens when our ad display notification is revoked
	//and our ad is no longer safe to display
	private void OnExpiring(AdColony.InterstitialAd ad_)
	{
		Debug.Log("AdColony.Ads.OnExpiring called");
		if (ad_ == Ad) Ad = null;
		if (ad_ == _ad) _ad = null;
		IsAdAvailable = false;
		
	}
	
	// Called when the user opens an ad that can be used to earn an in application currency
	private void OnIAPOpportunity(AdColony.InterstitialAd ad_, string iapProductId_, AdsIAPEngagementType engagement_)
	{
		Debug.Log("AdColony.Ads.OnIAPOpportunity called");
	}
	
	private void OnRewardGranted(string zoneId, bool success, string name, int amount)
	{
		Debug.Log (string.Format(
			"AdColony.Ads.OnRewardGranted called\n\tzoneId: {0}\n\tsuccess: {1}\n\tname: {2}\n\tamount: {3}",
			zoneId,
			success,
			name,
			amount
			
			));
		// Stored before GaveReward is called, so the outcome is already in AdConstants when
		// AdController handles the reward.
		AdConstants.sawRewardedAd = success;
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().GaveReward ();
		AdConstants.isRewardedAd = false;
		
		
		
	}
	
	private void OnCustomMessageReceived(string type, string message)
	{
		Debug.Log (string.Format(
			"AdColony.Ads.OnCustomMessageReceived called\n\ttype: {0}\n\tmessage: {1}",
			type,
			message
			
			));
	}
	
	public bool IsReadyVideoAds()
	{
		return IsAdAvailable;
	}
	
	// We can manually request ads by calling this function
	public void CacheVideoAds()
	{
		if(IsAdInitialized){
			Debug.Log ("**** Cache ADColony Video Ads ****");
			AdOptions adOptions = new AdOptions ();
			AdColony.Ads.RequestInterstitialAd (AdConstants.AdColonyAdZoneId, adOptions);
		}else{
			Debug.Log ("**** Adcolony trying to CACHE Video Ads and Adcolony not yet initialized ****");
		}
	}
	
	public void ShowVideoAd()
	{
		if(IsAdInitialized){
			if (Ad != null) {
				Debug.Log ("**** Play ADColony video ads ****");
				AdColony.Ads.ShowAd(Ad);	
				// Clearing showAd makes AdManager skip every later network in its current priority
				// pass.
				AdConstants.showAd = false;
			}else{
				Debug.Log ("**** Cant' Play ADColony video ads ==> Ad == null ****");
			}
		}else{
			Debug.Log ("**** Adcolony trying to SHOW Video Ads and Adcolony not yet initialized ****");
		}
		
		// A new request is made even when nothing was shown, so a missing ad is asked for again on
		// each attempt.
		CacheVideoAds();
	}
	
	// Checks if the rewarded video if alreadyis available
	public bool IsReadyRewardedVideo()
	{
		return IsAdAvailable;
	}
	
	// 	We can manually request ads by calling this function
	public void CacheRewardedVideo()
	{
		if(IsAdInitialized){
			Debug.Log ("**** Cache ADColony REWARDED Video Ads ****");
			AdOptions adOptions = new AdOptions ();
			
			AdColony.Ads.RequestInterstitialAd (AdConstants.adColonyRewardedZoneId, adOptions);
		}else{
			Debug.Log ("**** Adcolony trying to CACHE Rewarded Video Ads and Adcolony not yet initialized ****");
		}
	}
	
	public void ShowRewardedVideo()
	{
		if(IsAdInitialized){
			if (_ad != null) {
				Debug.Log ("**** Play ADColony REWARDED video ****");
				AdColony.Ads.ShowAd(_ad);	
				// Same as for the plain zone: clearing showAd stops the rest of AdManager's pass.
				AdConstants.showAd = false;
			}else{
				Debug.Log ("**** Can't Play ADColony REWARDED video ==> _ad == null ****");
			}
		}else{
			Debug.Log ("**** Adcolony trying to SHOW Rewarded Video Ads and Adcolony not yet initialized ****");
		}
		
		// The rewarded zone is requested again after every attempt, whether or not an ad played.
		CacheRewardedVideo();
	}
	
	
	
	
	
	
	private void OnGUIs()
	{
		if (GUI.Button(new Rect(0, 0, Screen.width, 70), "OnMainMenu"))
		{
			
		}
		
		if (GUI.Button(new Rect(0, 80, Screen.width, 70), "OnPlaying"))
		{
			
			ShowRewardedVideo();
		}
		
		
		if (GUI.Button(new Rect(0, 160, Screen.width, 70), "OnPause"))
		{
			
		}
		
		
		if (GUI.Button(new Rect(0, 250, Screen.width, 70), "OnGameOber"))
		{
			
		}
		
	}
	
}
