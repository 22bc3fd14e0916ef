/*
 * Turns the current screen state in AdConstants into ad calls, choosing the network to show from a
 * per-state priority number read from AdConstants settings. ChangeState is the entry point: it
 * sets AdConstants.showAd, then walks priorities 0 to 7 (or a rotated order on game over), writing
 * each into AdConstants.adPriorityNumber and calling the handler for that state. Each handler
 * compares every network's setting for the state with the current priority and, on a match, tells
 * the AdmobAdListener or AdController on the object tagged UI to act. If a show call clears
 * showAd, the rest of the pass can only toggle banners.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System.Collections.Generic;
using UnityEngine.UI;
using EnumSpace;

/// <summary>
/// Settings, the current state, showAd and both priority counters all live in the static
/// AdConstants, so this component keeps no state of its own and any caller that sets currentState
/// first can drive it.
/// </summary>
public class AdManager : MonoBehaviour {


	// Use this for initialization
	void Awake () {
		// Keeps the object alive across scene loads, so state changes made in any later scene
		// still reach this same manager.
		DontDestroyOnLoad (this);
	}

	void Start(){
		StartCoroutine ("Hold");
	}

	IEnumerator Hold(){
		yield return new WaitForSeconds (2f);
	}


	/// <summary>
	/// Called after AdConstants.currentState has been set. Each branch sets showAd to true so the
	/// pass can show one full-screen ad, then runs the state's handler once per priority from 0 up,
	/// so a network set to priority 2 is tried before one set to 5.
	/// </summary>
	public void ChangeState(){
		// More-games requests get through whatever AdConstants.shoudDisplayAds() returns; any
		// other state is dropped here when it returns false, leaving the banner and showAd as they
		// were.
		if (AdConstants.currentState != AdConstants.States.OnMoreGames && !AdConstants.shoudDisplayAds()) {
			return;
		}

					// This first chain covers the two states that have no branch in the chain
					// below, and the second chain covers the rest, so at most one branch in total
					// runs per call.
					if (AdConstants.currentState == AdConstants.States.OnMoreGames) {
						AdConstants.showAd = true;

						MoreGames ();
			} else if (AdConstants.currentState == AdConstants.States.OnBecomeActive) {
						AdConstants.showAd = true;
						// Setting adPriorityNumber before each call is what the handler compares
						// every setting against.
						for (int i =0; i < 8; ++i) {
								AdConstants.adPriorityNumber = i;
								OnBecomeActiveAd ();
						}
			}
		

				// Logged for every state that passed the check above, including the two handled by
				// the first chain.
				Debug.Log ("current state is. " + AdConstants.currentState);
				if (AdConstants.currentState == AdConstants.States.OnGameOver) {
						AdConstants.showAd = true;
						// With global priority on, the start point rotates on each game over so
						// the networks take turns going first. Example: adGlobalPriority 3 gives
						// the order 3,4,5,6,7,0,1,2 and then becomes 4; from 7 it becomes 8 and is
						// reset to 0. A start value outside 0 to 7 would skip the first loop.
						if (AdConstants.onGameoverIsGlobalPriorityOn == 1) {


								for (int i=AdConstants.adGlobalPriority; i < 8; ++i) {

										AdConstants.adPriorityNumber = i;
										OnGameoverAd ();
								}

								for (int i =0; i < AdConstants.adGlobalPriority; ++i) {

										AdConstants.adPriorityNumber = i;
										OnGameoverAd ();
								}

								// Advanced only after both loops, so this game over used the old
								// start point and the next one begins one step later.
								AdConstants.adGlobalPriority++;
								if (AdConstants.adGlobalPriority == 8)
										AdConstants.adGlobalPriority = 0;
						} else {
								// Without global priority every game over tries priorities in the
								// fixed order 0 to 7.
								for (int i =0; i < 8; ++i) {
										
										AdConstants.adPriorityNumber = i;
										OnGameoverAd ();
								}
						}

				} else if (AdConstants.currentState == AdConstants.States.OnHalfSummaryMenu) {
						AdConstants.showAd = true;
						for (int i =0; i < 8; ++i) {

								AdConstants.adPriorityNumber = i;
								OnHalfSummaryMenuAd ();
						}

				} else if (AdConstants.currentState == AdConstants.States.OnPause) {
						AdConstants.showAd = true;
						for (int i =0; i < 8; ++i) {
				
								AdConstants.adPriorityNumber = i;
								OnPauseAd ();
						}

				} else if (AdConstants.currentState == AdConstants.States.OnPlaying) {
						AdConstants.showAd = true;
						for (int i =0; i < 8; ++i) {
				
								AdConstants.adPriorityNumber = i;
								OnPlayingAd ();
						}

				} else if (AdConstants.currentState == AdConstants.States.OnMainMenu) {
						AdConstants.showAd = true;
						for (int i =0; i < 8; ++i) {
				
								AdConstants.adPriorityNumber = i;
								OnMainMenuAd ();
						}

				}
		
	}

	/// <summary>
	/// Called once per priority value by ChangeState. Each setting is a string holding the priority
	/// at which that network is tried; empty disables it, and any text that is not an integer makes
	/// int.Parse throw. Every network here goes through ShowVideoAd, with the code taken from the
	/// setting read: 1 Admob, 2 Chartboost, 3 Facebook, 4 AdColony, 5 Unity, 6 Vungle.
	/// </summary>
	public void OnGameoverAd()
	{
		Debug.Log (" adprioerty " + AdConstants.adPriorityNumber + " global  " + AdConstants.adGlobalPriority);
		// The banner check ignores showAd, so the banner is still toggled after a full-screen ad
		// has been shown. Because the value doubles as the priority, a banner setting of 0 hides
		// the banner at priority 0, and any other number shows it once that priority is reached.
		if (AdConstants.onGameoverBanner != string.Empty && int.Parse (AdConstants.onGameoverBanner) == AdConstants.adPriorityNumber) {
						if (int.Parse (AdConstants.onGameoverBanner) == 0) {
								// The tagged object is looked up again on every call; if none
								// exists, or it lacks the component, the call fails with a null
								// reference.
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().HideBannerAd ();
						} else {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowBannerAd ();
						}
				}

		// If a show call clears showAd, as AdcolonyAdListener does when it holds an ad, every
		// later check in this pass fails. Two networks given the same priority are both tried, in
		// the order written here, unless the first clears showAd.
		if (AdConstants.onGameoverAdmobAd != string.Empty && int.Parse (AdConstants.onGameoverAdmobAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (1);
				}
		
		if(AdConstants.onGameoverAdColonyAd != string.Empty && int.Parse (AdConstants.onGameoverAdColonyAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (4);
		}


		if(AdConstants.onGameoverUnityAd != string.Empty && int.Parse (AdConstants.onGameoverUnityAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (5);
		}

		if(AdConstants.onGameoverVungleAd != string.Empty && int.Parse (AdConstants.onGameoverVungleAd) == AdConstants.adPriorityNumber && AdConstants.showAd){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (6);
		}

		// Facebook and Chartboost are checked after the video networks in this handler, so on a
		// shared priority they are tried last.
		if(AdConstants.onGameoverFacebookAd != string.Empty && int.Parse (AdConstants.onGameoverFacebookAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (3);
				}

		if(AdConstants.onGameoverChartboostAd != string.Empty && int.Parse (AdConstants.onGameoverChartboostAd) == AdConstants.adPriorityNumber && AdConstants.showAd){
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (2);
				}

		

	}

	/// <summary>
	/// Same matching as OnGameoverAd, but Admob, Chartboost and Facebook use ShowStaticAd with
	/// codes 1 to 3, and AdColony, Unity and Vungle use ShowVideoAd with codes 4 to 6. On a shared
	/// priority the order is Admob, Chartboost, Facebook, AdColony, Unity, Vungle.
	/// </summary>
	public void OnPlayingAd()
	{
		Debug.Log (" enter . priority number " + AdConstants.adPriorityNumber + " show ad " + AdConstants.showAd);
		if (AdConstants.onPlayingBanner != string.Empty && int.Parse (AdConstants.onPlayingBanner) == AdConstants.adPriorityNumber) {
						if (int.Parse (AdConstants.onPlayingBanner) == 0) {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().HideBannerAd ();
						} else {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowBannerAd ();
						}
				}
		



		if (AdConstants.onPlayingAdmobAd != string.Empty && int.Parse(AdConstants.onPlayingAdmobAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (1);
				}

		if (AdConstants.onPlayingChartboostAd != string.Empty && int.Parse(AdConstants.onPlayingChartboostAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (2);
				}

		if (AdConstants.onPlayingFacebookAd != string.Empty && int.Parse(AdConstants.onPlayingFacebookAd) == AdConstants.adPriorityNumber && AdConstants.showAd ) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (3);
				} 


		if(AdConstants.onPlayingAdColonyAd != string.Empty && int.Parse (AdConstants.onPlayingAdColonyAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (4);
		}

		if(AdConstants.onPlayingUnityAd != string.Empty && int.Parse (AdConstants.onPlayingUnityAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (5);
		}

		if(AdConstants.onPlayingVungleAd != string.Empty && int.Parse (AdConstants.onPlayingVungleAd) == AdConstants.adPriorityNumber && AdConstants.showAd){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (6);
		}
	}

	/// <summary>
	/// Main-menu version of the same checks, reading the onMainMenu settings; banner handling,
	/// codes and network order match OnPlayingAd.
	/// </summary>
	public void OnMainMenuAd()
	{
		if (AdConstants.onMainMenuBanner != string.Empty && int.Parse (AdConstants.onMainMenuBanner) == AdConstants.adPriorityNumber) {
						if (int.Parse (AdConstants.onMainMenuBanner) == 0) {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().HideBannerAd ();
						} else {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowBannerAd ();
						}
				}
		
		if (AdConstants.onMainMenuAdmobAd != string.Empty && int.Parse(AdConstants.onMainMenuAdmobAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {

						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (1);
				}
		
		if (AdConstants.onMainMenuChartboostAd != string.Empty && int.Parse(AdConstants.onMainMenuChartboostAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (2);
				}
		
		if (AdConstants.onMainMenuFacebookAd != string.Empty && int.Parse(AdConstants.onMainMenuFacebookAd) == AdConstants.adPriorityNumber && AdConstants.showAd ) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (3);
				} 

		if(AdConstants.onMainMenuAdColonyAd != string.Empty && int.Parse (AdConstants.onMainMenuAdColonyAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (4);
		}

		if(AdConstants.onMainMenuUnityAd != string.Empty && int.Parse (AdConstants.onMainMenuUnityAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (5);
		}

		if(AdConstants.onMainMenuVungleAd != string.Empty && int.Parse (AdConstants.onMainMenuVungleAd) == AdConstants.adPriorityNumber && AdConstants.showAd){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (6);
		}
	}

	/// <summary>
	/// Run from the first chain of ChangeState for the become-active state, with the same checks as
	/// OnPlayingAd on the onBecomeActive settings.
	/// </summary>
	public void OnBecomeActiveAd()
	{
		if (AdConstants.onBecomeActiveBanner != string.Empty && int.Parse (AdConstants.onBecomeActiveBanner) == AdConstants.adPriorityNumber) {
						if (int.Parse (AdConstants.onBecomeActiveBanner) == 0) {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().HideBannerAd ();
						} else {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowBannerAd ();
						}
				}
		
		if (AdConstants.onBecomeActiveAdmobAd != string.Empty && int.Parse(AdConstants.onBecomeActiveAdmobAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {

						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (1);
				}
		
		if (AdConstants.onBecomeActiveChartboostAd != string.Empty && int.Parse(AdConstants.onBecomeActiveChartboostAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (2);
				}
		
		if (AdConstants.onBecomeActiveFacebookAd != string.Empty && int.Parse(AdConstants.onBecomeActiveFacebookAd) == AdConstants.adPriorityNumber && AdConstants.showAd ) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (3);
				} 
		
		if(AdConstants.onBecomeActiveAdColonyAd != string.Empty && int.Parse (AdConstants.onBecomeActiveAdColonyAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (4);
		}
		
		if(AdConstants.onBecomeActiveUnityAd != string.Empty && int.Parse (AdConstants.onBecomeActiveUnityAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (5);
		}
		
		if(AdConstants.onBecomeActiveVungleAd != string.Empty && int.Parse (AdConstants.onBecomeActiveVungleAd) == AdConstants.adPriorityNumber && AdConstants.showAd){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (6);
		}
	}

	/// <summary>
	/// Pause version of the same checks, reading the onPause settings; codes and order match
	/// OnPlayingAd.
	/// </summary>
	public void OnPauseAd()
	{
		if (AdConstants.onPauseBanner != string.Empty && int.Parse (AdConstants.onPauseBanner) == AdConstants.adPriorityNumber) {
						if (int.Parse (AdConstants.onPauseBanner) == 0) {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().HideBannerAd ();
						} else {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowBannerAd ();
						}
				}
		
		if (AdConstants.onPauseAdmobAd != string.Empty && int.Parse(AdConstants.onPauseAdmobAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {

						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (1);
				}
		
		if (AdConstants.onPauseChartboostAd != string.Empty && int.Parse(AdConstants.onPauseChartboostAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (2);
				}
		
		if (AdConstants.onPauseFacebookAd != string.Empty && int.Parse(AdConstants.onPauseFacebookAd) == AdConstants.adPriorityNumber && AdConstants.showAd ) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (3);
				} 
		
		if(AdConstants.onPauseAdColonyAd != string.Empty && int.Parse (AdConstants.onPauseAdColonyAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (4);
		}
		
		if(AdConstants.onPauseUnityAd != string.Empty && int.Parse (AdConstants.onPauseUnityAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (5);
		}
		
		if(AdConstants.onPauseVungleAd != string.Empty && int.Parse (AdConstants.onPauseVungleAd) == AdConstants.adPriorityNumber && AdConstants.showAd){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (6);
		}
	}

	/// <summary>
	/// Half-summary version of the same checks, reading the onHalfSummaryMenu settings; codes and
	/// order match OnPlayingAd.
	/// </summary>
	public void OnHalfSummaryMenuAd()
	{
		if (AdConstants.onHalfSummaryMenuBanner != string.Empty && int.Parse (AdConstants.onHalfSummaryMenuBanner) == AdConstants.adPriorityNumber) {
						if (int.Parse (AdConstants.onHalfSummaryMenuBanner) == 0) {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().HideBannerAd ();
						} else {
								GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowBannerAd ();
						}
				}
		
		if (AdConstants.onHalfSummaryMenuAdmobAd != string.Empty && int.Parse(AdConstants.onHalfSummaryMenuAdmobAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {

						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (1);
				}
		
		if (AdConstants.onHalfSummaryMenuChartboostAd != string.Empty && int.Parse(AdConstants.onHalfSummaryMenuChartboostAd) == AdConstants.adPriorityNumber && AdConstants.showAd) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (2);
				}
		
		if (AdConstants.onHalfSummaryMenuFacebookAd != string.Empty && int.Parse(AdConstants.onHalfSummaryMenuFacebookAd) == AdConstants.adPriorityNumber && AdConstants.showAd ) {
						GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowStaticAd (3);
				} 
		
		if(AdConstants.onHalfSummaryMenuAdColonyAd != string.Empty && int.Parse (AdConstants.onHalfSummaryMenuAdColonyAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (4);
		}
		
		if(AdConstants.onHalfSummaryMenuUnityAd != string.Empty && int.Parse (AdConstants.onHalfSummaryMenuUnityAd) == AdConstants.adPriorityNumber && AdConstants.showAd ){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (5);
		}
		
		if(AdConstants.onHalfSummaryMenuVungleAd != string.Empty && int.Parse (AdConstants.onHalfSummaryMenuVungleAd) == AdConstants.adPriorityNumber && AdConstants.showAd){
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowVideoAd (6);
		}
	}


	/// <summary>
	/// Reached from ChangeState without any priority pass or shoudDisplayAds check; it only hands
	/// the request to AdController on the object tagged UI.
	/// </summary>
	public void MoreGames()
	{
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowMoreGames ();

	}





	
}
