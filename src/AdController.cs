/*
 * Routes ad requests to per-network listener components on the GameObject tagged UI, picking the
 * network by a small integer code. Every method repeats the tag lookup, so a UI-tagged object
 * carrying the needed listener must exist when it is called. ShowRewardedVideo walks
 * AdConstants.rewardVideoPref, and GaveReward later pays out if AdConstants.sawRewardedAd was set.
 */
using UnityEngine;

public class AdController : MonoBehaviour {

	public GameObject HUD;

	int try3Times;
	bool isShowCrossPromoAd;

	void Start()
	{
		// Keeps the controller's GameObject alive across scene loads, so its methods stay callable
		// from any scene.
		DontDestroyOnLoad (this);
	}

	public void ShowMoreGames()
	{
		if (AdConstants.moreGamesPreferenceItem == 1) {
			Application.OpenURL (AdConstants.developerAccountLink);
		}else if(AdConstants.moreGamesPreferenceItem==2){
			Application.OpenURL (AdConstants.promotedGameLink);
		}else if(AdConstants.moreGamesPreferenceItem==3){
			this.ShowVideoAd (1);
		}
		// Stamped even when the preference matches none of the three options.
		AdConstants.timeWhenLastAdShowed = Time.time;
	}

	/// <summary>
	/// These codes differ from ShowVideoAd's: 1 Admob, 2 Chartboost, 3 Facebook. Any other number
	/// does nothing.
	/// </summary>
	public void ShowStaticAd (int num)
	{
		switch(num){
		case 1:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener>().ShowStaticAd();
			break;
		case 2:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<ChartboostAdListener>().ShowStaticAd();
			break;
		case 3:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<FacebookAdListener>().ShowStaticAd();
			break;

		}

	}

	public void ShowVideoAd (int num)
	{
		switch(num){
		case 1:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener>().ShowVideoAd();
			break;
		case 2:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<ChartboostAdListener>().ShowVideoAd();
			break;
		case 3:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<FacebookAdListener>().ShowVideoAd();
			break;
		case 4:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdcolonyAdListener>().ShowVideoAd();
			break;
		case 5:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<UnityAdListener>().ShowVideoAd();
			break;
		case 6:		
			GameObject.FindGameObjectWithTag ("UI").GetComponent<VungleAdListener>().ShowVideoAd();
			break;
		}
	}

	/// <summary>
	/// Rewarded codes are 1 AdColony, 2 Unity and 3 Vungle, which uses its plain ShowVideoAd; any
	/// other number shows nothing.
	/// </summary>
	public void DecideRewardedVideoAd (int num)
	{
		AdConstants.isRewardedAd=true;
		switch(num){
		case 1:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdcolonyAdListener>().ShowRewardedVideo();
			break;
		case 2:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<UnityAdListener>().ShowRewardedVideo();
			break;
		case 3:			
			GameObject.FindGameObjectWithTag ("UI").GetComponent<VungleAdListener>().ShowVideoAd();
			break;
		
		}
	}

	public void ShowRewardedVideo ()
	{
		// Networks are tried in the order the list names them.
		string[] sequence = AdConstants.rewardVideoPref.Split ('+');
		AdConstants.sawRewardedAd=false;
		AdConstants.showAd = true;
		AdConstants.isRewardedAd=true;
		// Stops early once showAd turns false after an attempt. int.Parse throws on a non-numeric
		// entry, and an empty rewardVideoPref splits into one empty entry.
		for (int i = 0; AdConstants.showAd && i < sequence.Length; i++) {
			Debug.Log("cvcc "+i);
			this.DecideRewardedVideoAd (int.Parse (sequence [i]));
		}
		// Leaves isRewardedAd false however the loop ended.
		if(AdConstants.isRewardedAd){
			AdConstants.isRewardedAd=false;
		}

	}

	public void GaveReward()
	{
		// The flag is cleared before paying, so each watched ad gives 10 coins once.
		if(AdConstants.sawRewardedAd){
			AdConstants.sawRewardedAd=false;
			AdConstants.testCoins+=10;
		}
	}

	public void RequestBannerAd()
	{
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener>().RequestBannerAd();
	}

	public void ShowBannerAd ()
	{
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener>().ShowBannerAd();
	}

	public void HideBannerAd ()
	{

		Debug.Log ("assssdd");
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener>().HideBannerAd();

	}
}
