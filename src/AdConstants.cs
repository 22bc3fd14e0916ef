/*
 * Static ad configuration and state shared across the whole game: network app and unit IDs,
 * per-game-state ad settings, the "more games" choice, reward bookkeeping and timing values. All
 * members are static, so AdController and any other reader or writer see the same values.
 * AdController reads moreGamesPreferenceItem and rewardVideoPref to choose networks, and it sets
 * timeWhenLastAdShowed, showAd, isRewardedAd and sawRewardedAd while ads run. The on/off choice
 * for ads outlives the session through the ADS_KEY PlayerPrefs entry rather than a field.
 */
using UnityEngine;

public class AdConstants
{

	/// <summary>
	/// Default is declared eighth, so the zero value of this enum is OnGameOver. An unassigned
	/// currentState therefore reads OnGameOver, not Default.
	/// </summary>
	public enum States
	{

		OnGameOver,
		OnPlaying,
		OnBecomeActive,
		OnPause,
		OnMainMenu,
		OnMoreGames,
		OnHalfSummaryMenu,
		Default,
		OnHalfTime

	}

	public static States currentState;
	
	public static string admobBannerUnitId=string.Empty;
	public static string admobInterstialUnitID=string.Empty;
	public static string AdmobAdUnitID=string.Empty;
	
	public static string vungleAppID=string.Empty;
	public static string vunglePlacementID=string.Empty;

	public static string adColonyAddID=string.Empty;
	public static string AdColonyAdZoneId=string.Empty;
	public static string adColonyRewardedZoneId=string.Empty;

	public static string unityAppID=string.Empty;
	public static string UnityAdZone=string.Empty;
	public static string unityRewardedZone=string.Empty;

	public static string facebookBannerID=string.Empty;
	public static string facebookInterstitalID=string.Empty;
	public static string facebookInterstitalVideoID=string.Empty;
	public static string facebookNativeAdID=string.Empty;

	public static string chartboostAppID=string.Empty;
	public static string chartboostAppSignature=string.Empty;

	/// <summary>
	/// Coin balance that AdController.GaveReward raises by 10 for each watched rewarded ad, so it
	/// reads 20 after the first one.
	/// </summary>
	public static int testCoins=10;
	public static string packageName=string.Empty;

	public static string configFileUrl=string.Empty;

	public static float timeToDelayAds = 15;



	/// <summary>
	/// Reads ADS_KEY with a default of 1, so a fresh install shows ads; any stored value other than
	/// 1 turns them off.
	/// </summary>
	public static bool shoudDisplayAds ()
	{
		if (PlayerPrefs.GetInt ("ADS_KEY", 1) == 1) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Saves immediately, so shoudDisplayAds returns false from then on, even after a restart.
	/// Nothing here writes 1 back.
	/// </summary>
	public static void disableAds ()
	{
		PlayerPrefs.SetInt ("ADS_KEY", 0);
		PlayerPrefs.Save ();
	}

	public static int adGlobalPriority;
	public static int adAfterPlay;

	/*
	 * This variable will contain the
	 *time when the last ad was shown
	*/
	public static float timeWhenLastAdShowed;

	public static int adPriorityNumber;

	/// <summary>
	/// AdController.ShowRewardedVideo sets this true before trying networks and moves on to the
	/// next network only while it stays true.
	/// </summary>
	public static bool showAd;

	/// <summary>
	/// Picks what AdController.ShowMoreGames does: 1 opens developerAccountLink, 2 opens
	/// promotedGameLink, and 3 plays a video through ShowVideoAd(1). Any other value opens nothing.
	/// </summary>
	public static int moreGamesPreferenceItem=1;

	public static bool isRewardedAd;

	/// <summary>
	/// GaveReward pays only while this is true and clears it when it pays; ShowRewardedVideo resets
	/// it before each attempt.
	/// </summary>
	public static bool sawRewardedAd;
	/// <summary>
	/// Plus-separated rewarded network codes. For example, "2+1" tries code 2 (UnityAdListener) and
	/// then code 1 (AdcolonyAdListener), and every entry must parse as an int.
	/// </summary>
	public static string rewardVideoPref=string.Empty;

	public static string promotedGameLink=string.Empty;
	public static string developerAccountLink=string.Empty;

	public static bool isfirstTime=true;

	public static bool shouldBannerAdDisplay;

	/*
	 * This field will handle the value of aftercount in OnBecomeActive State
	*/
	public static float onBecomeActiveShowAfterCount;

	/*
	 * This field will handle the value of aftercount in OnMainMenu State
	*/
	public static float onMainMenuShowAfterCount;

	/*
	 * This field will handle the value of aftercount in OnPlaying State
	*/
	public static float onPlayingShowAfterCount;

	public static float fOnPlayingShowAfterCount;

	/*
	 * This field will handle the value of aftercount in OnPause State
	*/
	public static float onPauseShowAfterCount;

	/*
	 * This field will handle the value of aftercount in OnHalfSummaryMenu State
	*/
	public static float onHalfSummaryMenuShowAfterCount;

	/*
	 * This field will handle the value of aftercount in GameOver State
	*/
	public static float onGameoverShowAfterCount;

	public static int onGameoverIsGlobalPriorityOn;
	
	public static int shouldBannerShowInMatch;

	/// <summary>
	/// Per-state settings: each state's group has one banner entry plus one entry per network, in
	/// the same order.
	/// </summary>
	public static string onBecomeActiveBanner=string.Empty;
	public static string onBecomeActiveAdmobAd=string.Empty;
	public static string onBecomeActiveFacebookAd=string.Empty;
	public static string onBecomeActiveAdColonyAd=string.Empty;
	public static string onBecomeActiveUnityAd=string.Empty;
	public static string onBecomeActiveVungleAd=string.Empty;
	public static string onBecomeActiveChartboostAd=string.Empty;

	public static string onMainMenuBanner=string.Empty;
	public static string onMainMenuAdmobAd=string.Empty;
	public static string onMainMenuFacebookAd=string.Empty;
	public static string onMainMenuAdColonyAd=string.Empty;
	public static string onMainMenuUnityAd=string.Empty;
	public static string onMainMenuVungleAd=string.Empty;
	public static string onMainMenuChartboostAd=string.Empty;

	public static string onPlayingBanner=string.Empty;
	public static string onPlayingAdmobAd=string.Empty;
	public static string onPlayingFacebookAd=string.Empty;
	public static string onPlayingAdColonyAd=string.Empty;
	public static string onPlayingUnityAd=string.Empty;
	public static string onPlayingVungleAd=string.Empty;
	public static string onPlayingChartboostAd=string.Empty;

	public static string onPauseBanner=string.Empty;
	public static string onPauseAdmobAd=string.Empty;
	public static string onPauseFacebookAd=string.Empty;
	public static string onPauseAdColonyAd=string.Empty;
	public static string onPauseUnityAd=string.Empty;
	public static string onPauseVungleAd=string.Empty;
	public static string onPauseChartboostAd=string.Empty;

	public static string onHalfSummaryMenuBanner=string.Empty;
	public static string onHalfSummaryMenuAdmobAd=string.Empty;
	public static string onHalfSummaryMenuFacebookAd=string.Empty;
	public static string onHalfSummaryMenuAdColonyAd=string.Empty;
	public static string onHalfSummaryMenuUnityAd=string.Empty;
	public static string onHalfSummaryMenuVungleAd=string.Empty;
	public static string onHalfSummaryMenuChartboostAd=string.Empty;

	public static string onGameoverBanner=string.Empty;
	public static string onGameoverAdmobAd=string.Empty;
	public static string onGameoverFacebookAd=string.Empty;
	public static string onGameoverAdColonyAd=string.Empty;
	public static string onGameoverUnityAd=string.Empty;
	public static string onGameoverVungleAd=string.Empty;
	public static string onGameoverChartboostAd=string.Empty;
}
