/*
 * Runs the end-of-match screen. Start records the completed match. When GameConstants.winner is 0,
 * it records a win, credits the quick-match win reward and sets the counting coin label to count
 * up to that reward; otherwise the label counts to 0. The resume and end buttons share one exit
 * rule: map matches load scene index 5, other modes return to the main menu, and the screen's root
 * object is destroyed.
 */
using UnityEngine;

public class QuickMatchEndMenuManager : MonoBehaviour
{

				
				 public UILabel coinLabel;
				public UILabel winBonusLabel;

				public UITexture replayThumbnail;
	UnityEngine.Texture2D everyplayTexture;
				public GameObject replayButton;
				
				void Awake ()
				{   
							
				}
		
				void Start ()
				{



				
									GameConstants.recordAMatchComplete ();

								if (GameConstants.winner == 0) {
												winBonusLabel.text = "reward";    
												GameConstants.recordAMatchWon ();
												GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.CoinsEarnQuickMatchWin);
												coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue=GameConstants.CoinsEarnQuickMatchWin  ;
				
												coinLabel.text = GameConstants.CoinsEarnQuickMatchWin.ToString ();
								} else {
												coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue=0;
												coinLabel.text="0";
												winBonusLabel.text = "match loss";
								}
					// The displayed phrase doubles as the UILocalize key, and reloading the
					// current language makes the label show its translation.
					winBonusLabel.GetComponent<UILocalize>().key=winBonusLabel.text;
					Localization.LoadAndSelect(Localization.language);

					ControllerScript.displayRateUsDialog();
				}

				public void ResumeButtonClicked ()
				{
								// Same rule as QuitMatch. MAP_MATCH loads build index 5 directly;
								// other modes set MAIN_MENU before loading the menu scene.
								if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH) {
												Debug.Log ("///////////////////////////GameConstants.mode" + GameConstants.mode);
												Application.LoadLevel (5);
												Destroy (transform.root.gameObject);
								} else {
												Debug.Log ("///////////////////////////GameConstants.mode2" + GameConstants.mode);
										
												MenuManager.state = MenuManager.MenuState.MAIN_MENU;
												ControllerScript.LoadMainMenuScene();
												Destroy (transform.root.gameObject);
								}
				}
				
				public void EndMatchButtonClicked ()
				{
						QuitMatch();
				}
				
				public void RestartButtonClicked ()
				{

					ControllerScript.LoadGamePlayScene();
				}

				public void MoreGamesButtonCLicked ()
				{
					// Acts only when an object tagged UI exists. The ad state is set before
					// ChangeState is called on that object's AdManager.
					GameObject ui = GameObject.FindGameObjectWithTag("UI");
					if(ui!=null){
						AdConstants.currentState=AdConstants.States.OnMoreGames;
						ui.GetComponent<AdManager>().ChangeState();
					}
				}

				
				void QuitMatch ()
				{
								if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH) {
										Debug.Log ("///////////////////////////GameConstants.mode" + GameConstants.mode);
										Application.LoadLevel (5);

										Destroy (transform.root.gameObject);
								} else {
										Debug.Log ("///////////////////////////GameConstants.mode2" + GameConstants.mode);
										MenuManager.state = MenuManager.MenuState.MAIN_MENU;
									ControllerScript.LoadMainMenuScene();
										Destroy (transform.root.gameObject);
								}
				}
				
				private void AlertDialogConfirmButtonClicked ()
				{
								Debug.Log ("onclick Event recieved in button listener");
								QuitMatch ();
								
				}
				void OnDestroy ()
				{
								Debug.Log ("Removed From Listener");
								// Unsubscribes from AlertDialogManager's confirm event. In C#,
								// removing a handler that is not subscribed leaves the event
								// unchanged.
								AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
				}
		
		public void showRecording()
		{
			GameConstants.showRecording();
		}
}
