/*
 * Builds the sudden-death bracket screen and handles its buttons. Start loads tournament progress,
 * unlocks the slots of matches reached and highlights the current opponent. It fills flags and
 * names for teams 8 down to 1, sets ControllerScript.team2 to the next opponent and picks a win,
 * continue or knocked-out message. Next either opens the versus menu or asks to reset, and
 * confirming the reset clears the data and reloads the main menu scene.
 */
using UnityEngine;

public class SuddenDeathTournamentScript : MonoBehaviour {
	
	public UISprite[] flags;
	public GameObject[] locked;
	public UILabel[] playerNames;
	public UILabel message;
	public UILabel totalKOTeamsLabel;

	public GameObject cup;

	public GameObject nextBtn;
	public GameObject arrow;


	// Use this for initialization
	void Start () {
		cup.SetActive(false);
		GameConstants.LoadSuddenDeathTournament();

		// Below match 9 the current slot also unlocks and pulses yellow; match 3, for example,
		// unlocks slots 0–2 and highlights flags[2]. From match 9 onward, only the beaten slots
		// unlock.
		if(GameConstants.suddenDeathMatchNumber<9){
			
			for(int i=0;i<GameConstants.suddenDeathMatchNumber;i++){
				locked[i].SetActive(false);
			}

			iTween.ScaleTo(flags[GameConstants.suddenDeathMatchNumber-1].gameObject.transform.GetChild(0).gameObject,iTween.Hash("x",1.05f,"y",1.05f,"z",1f,"Time",0.6f,"ignoretimescale",true,"EaseType","linear","looptype","pingpong"));
			flags[GameConstants.suddenDeathMatchNumber-1].gameObject.transform.GetChild(0).gameObject.GetComponent<UISprite>().color = Color.yellow;
		}
		else{
			for(int i=0;i<GameConstants.suddenDeathMatchNumber-1;i++){
				locked[i].SetActive(false);
			}

		}

		// Slots are filled in reverse, so team 8 goes to slot 0 and team 1 to slot 7.
		for(int i=8;i>=1;i--){
			flags[Mathf.Abs(i-8)].spriteName = ControllerScript.getTeamNameInt(i);
			playerNames[Mathf.Abs(i-8)].text = ControllerScript.getPlayerNameInt(i);

			playerNames[Mathf.Abs(i-8)].GetComponent<UILocalize>().key = playerNames[Mathf.Abs(i-8)].text;
			Localization.LoadAndSelect(Localization.language);
		}

		// With 8 total matches at match 3, team2 = 8 - 2 = 6, the team in slot |6-8| = 2. It
		// reaches 0 once every match has been played.
		ControllerScript.team2 = GameConstants.suddenDeathTotalMatches - (GameConstants.suddenDeathMatchNumber-1);
		// A missing key defaults to 1, which counts as still winning.
		GameConstants.isSuddenMatchWinner = PlayerPrefs.GetInt("isSuddenMatchWinner",1);
		if(ControllerScript.team2==0 && GameConstants.isSuddenMatchWinner == 1){
			message.text = "congratulations!!! you win the tournament.";
			cup.SetActive(true);
		}
		else if(ControllerScript.team2 > 0 && GameConstants.isSuddenMatchWinner == 1){
			message.text = "knockout all teams.";
		}
		else{
			message.text = "you are knocked out !!!";
		}
		totalKOTeamsLabel.text= "" + (GameConstants.suddenDeathMatchNumber-1);

		// The message text serves as its own localization key.
		message.GetComponent<UILocalize>().key = message.text;
		Localization.LoadAndSelect(Localization.language);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void backButtonClicked(){
		MenuManager.state = MenuManager.MenuState.CAREER_MENU;
		Instantiate(Resources.Load("Menus/CareerMenu"));
		Destroy(transform.root.gameObject);
	}

	public void nextButtonClicked(){
		if(ControllerScript.team2>0 && GameConstants.isSuddenMatchWinner == 1){
			
			Instantiate(PrefabsContainer.instance.VersusMenuPrefab);
			Destroy(transform.root.gameObject);
		}
		else if(ControllerScript.team2==0 && GameConstants.isSuddenMatchWinner == 1){
			// The handler is removed again in restartSuddenDeathTournament, after the reset is
			// confirmed.
			AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "current tournament will be reset?";
			AlertDialogManager.enableCloseButton = true;
			AlertDialogManager.shouldShowCoinWidget = false;
			Instantiate(PrefabsContainer.instance.AlertDialogue);
		}
		else{
			AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
			AlertDialogManager.descriptionText = "tournament lost. Reset current data?";
			AlertDialogManager.shouldShowCoinWidget = false;
			AlertDialogManager.enableCloseButton = true;
			Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
	}

	/// <summary>
	/// Clears the sudden-death static data, sets the career menu state and reloads the main menu
	/// scene.
	/// </summary>
	void AlertDialogConfirmButtonClicked() {
		Debug.Log ("onclick Event recieved in button listener");
		GameConstants.SuddenDeathQuitAndResetStaticVariables();	

		restartSuddenDeathTournament ();
	}

	void restartSuddenDeathTournament (){
		MenuManager.state = MenuManager.MenuState.CAREER_MENU;
		ControllerScript.LoadMainMenuScene();

		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		
	}

}
