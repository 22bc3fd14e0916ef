/*
 * Fills the end-of-match screen of a tournament from static game state: team names and flags come
 * from ControllerScript, the score from GameStatsScript and the title from GameModeManager. The
 * next-match button stays only after a win with matches remaining. Quitting mid-tournament goes
 * through a confirm dialog, whose static event calls back into QuitTournament to reset the
 * tournament statics and load the main menu.
 */
using UnityEngine;
using System;

public class TournamentMatchEndMenuManager : MonoBehaviour
{	
		
	public UILabel goalsLabel;
	public UILabel team1Label;
	public UILabel team2Label;
	public UISprite team1Sprite;
	public UISprite team2Sprite;
	public GameObject nextMatchButton;
	
	public UILabel matchSummaryText;
	public UILabel menuTitleLabel;
	
	private bool isPlayerWonMatch;
	
	void Start(){
		
		if(ControllerScript.winningTeam.Equals(ControllerScript.team1)){
		  //YOU WON THE GAME
			isPlayerWonMatch = true;
		}
		
		if(isPlayerWonMatch){
			
			
			
		}
		
		 menuTitleLabel.text = GameModeManager.tournamentMatchTitle(GameModeManager.tournamentMatchNumber);
		
		Debug.Log(GameModeManager.tournamentMatchNumber+" "+GameModeManager.tournamentTotalMatches);
		// A match number equal to total minus one counts as the final match here. With 4 total,
		// number 3 removes the button even after a win, and any loss removes it too.
		if(GameModeManager.tournamentMatchNumber == GameModeManager.tournamentTotalMatches-1 || !isPlayerWonMatch){
			
			Destroy(nextMatchButton);		
			
		}
		else{
			
			// The button's first child moves from local y 81 back to its place, repeating in a
			// one-second loop.
			iTween.MoveFrom(nextMatchButton.gameObject.transform.GetChild(0).gameObject,iTween.Hash("y",81,"loopType","loop" , "isLocal" , true,"Time" , 1.0f));
			
		}
		
		
		
		team1Label.text = ControllerScript.getTeamNameInt(ControllerScript.team1);
		team2Label.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
		team1Sprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		team2Sprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		goalsLabel.text = GameStatsScript.ownTeamGoals+" - "+GameStatsScript.otherTeamGoals;
		
		dispayStoreItemDialog();
		
	}
	
	public void restartButtonClicked(){
		
		// Time.timeScale is reset to 1 before leaving, so the next scene does not start paused.
		Time.timeScale=1;
		ControllerScript.LoadGamePlayScene();
	}
	
	public void nextMatchButtonClicked(){
		Time.timeScale=1;
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		Application.LoadLevel("MainMenuScene");
	}
	
	
	public void tellFriendButtonClicked(){
		
	}
	
	public void QuitMatchButtonClicked(){
		Time.timeScale=1;
		// On the final match there is nothing left to abandon, so confirmation is skipped.
		// Otherwise the handler joins the static event before the dialog prefab is created.
		if(GameModeManager.tournamentMatchNumber ==  GameModeManager.tournamentTotalMatches -1){	
			QuitTournament ();
		}else{
		//show alert Dialog
		AlertDialogManager.AlertDialogConfirmButtonClicked +=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.descriptionText = "quit tournament?";
		AlertDialogManager.enableCloseButton = true;
			
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}
	
	private void dispayStoreItemDialog(){
		
		
				
	
	}
	
	private void QuitTournament(){
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameModeManager.tournamentQuitAndResetStaticVariables();
		Application.LoadLevel("MainMenuScene");
	}
	
	private void AlertDialogConfirmButtonClicked(){
		Debug.Log("onclick Event recieved in button listener");
		QuitTournament ();
	
	}
	
	void OnDestroy() {
		Debug.Log ("Removed From Listener");
	// The event is static and outlives this menu, so the handler is removed here. Subtracting a
	// new delegate works because delegates to the same instance method compare equal.
	AlertDialogManager.AlertDialogConfirmButtonClicked -=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	
	}
	
	
	
}
