/*
 * Runs the summary screen after a sudden-death match. It records the match, pays a win bonus into
 * the coin balance and sets up the buttons for the next step. A restart costs coins and is
 * confirmed through the shared AlertDialog, whose static event calls
 * AlertDialogConfirmButtonClicked; when coins run short, the handler switches to the
 * insufficient-amount dialog. Moving on updates and saves the sudden-death progress, loads the
 * victory scene or the main menu, and destroys this menu's root.
 */
using UnityEngine;

public class TournamentPostMatchSummary : MonoBehaviour
{	
	bool isRestartButtonClicked = false;
	
	public UILabel coinLabel;
	public UILabel bonusLabel;
	public GameObject nextMatchButton;
	public GameObject mainmenuButton;
	public GameObject restartButton;
	
	private bool isPlayerWonMatch;
	
	public GameObject replayButton;
	
	void Start(){
		
		
		// Ad state switches to game over only when an object tagged UI exists.
		GameObject adUI = GameObject.FindGameObjectWithTag("UI");
		if(adUI != null)
		{
			AdConstants.currentState = AdConstants.States.OnGameOver;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
		isRestartButtonClicked = false;
		
		GameConstants.recordAMatchComplete();
		if(GameConstants.winner == GameConstants.Winner.PLAYER)
		{
			isPlayerWonMatch = true;
			nextMatchButton.SetActive(true);
			GameConstants.recordAMatchWon();
			// The bonus grows by 10 for each earlier match in the run. If the base were 50 at
			// match number 3, the reward would be 50 + 10 × 2 = 70.
			int bonusCoin	= GameConstants.coinsToWinSuddenDeathMatch + (10 *(GameConstants.suddenDeathMatchNumber -1));
			
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue=bonusCoin;
			print("Win Bonus: "+bonusCoin);
            coinLabel.text		= bonusCoin.ToString();
            bonusLabel.text		= "reward";
            GameConstants.updateCoins(GameConstants.getCoins()+bonusCoin);
			
			// Refreshes the coin display on the object tagged PlayerGymDialog after the balance
			// changes, so that object must exist on a win.
			GameObject.FindGameObjectWithTag("PlayerGymDialog").GetComponent<PlayerEfficiencyMenuListener>().updateCoins();
			 bonusCoin=0;
		}
		else
		{
		nextMatchButton.SetActive(false);
            coinLabel.text		= "0";
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue=0;
			
		bonusLabel.text		= "match loss";
		}
		
		// The label text serves as its own localization key, so the two strings set above are used
		// as keys. Reloading the current language applies the translation.
		bonusLabel.GetComponent<UILocalize>().key=bonusLabel.text;
		Localization.LoadAndSelect(Localization.language);
		
		// After winning the final match, where the number equals suddenDeathTotalMatches, restart
		// and main menu are no longer offered.
		if(GameConstants.suddenDeathMatchNumber == GameConstants.suddenDeathTotalMatches && GameConstants.winner == GameConstants.Winner.PLAYER)
		{
		print("//////////////-condition true");
			Destroy(mainmenuButton);
			Destroy(restartButton);
			
		}
		
		
		
		ControllerScript.displayRateUsDialog();	
	}
	
	void Awake()
	{
	}
	
	
	
	void restartMatchForCoins(){
		
	  ControllerScript.LoadGamePlayScene();	
		
	}
	
	void AlertDialogConfirmButtonClicked(){
		// Coins are deducted only when the balance covers the restart cost. The restart itself
		// runs only if the restart button opened this dialog.
		if(GameConstants.getCoins() >= GameConstants.coinsToRestartSuddenDeathMatch){
		Debug.Log("onclick Event recieved in button listener");
	    GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.coinsToRestartSuddenDeathMatch);
			
		Debug.Log("2: "+GameConstants.getCoins());
			
			if(isRestartButtonClicked){
				restartMatchForCoins();
			}
			
			// Called directly only to drop the static event subscription; the object stays in
			// place.
			OnDestroy();
		}else{
		// Stores the shortfall for the insufficient dialog: a cost of 100 with 60 coins gives 40.
		GameConstants.neededCoins =  GameConstants.coinsToRestartSuddenDeathMatch - GameConstants.getCoins();
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked +=new InsufficientAmountDialogListener.OnClickEvent(insufficientDialogConfirmButtonClicked);
		// Moves the handler from the confirm event to the insufficient-coins event, so a later
		// confirm on the shared dialog no longer reaches this method.
		AlertDialogManager.AlertDialogConfirmButtonClicked -=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		
		InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
		AlertDialogManager.enableCloseButton = true;
		 
	
		Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));	
		
		}
	
	}
	
	void insufficientDialogConfirmButtonClicked(){
		
		print("Event Count: ");
		// Only unsubscribes itself, so confirming the insufficient dialog has no further effect
		// here.
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -=new InsufficientAmountDialogListener.OnClickEvent(insufficientDialogConfirmButtonClicked);
		
		
	}
	
	public void restartButtonClicked(){
		
		isRestartButtonClicked = true;
		 
		// Subscribes and sets the static dialog fields before the dialog is created, so its
		// confirm click reaches AlertDialogConfirmButtonClicked.
		AlertDialogManager.AlertDialogConfirmButtonClicked +=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.descriptionText = "restart match?";
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager.shouldShowCoinWidget = true;
		AlertDialogManager.coinText = string.Empty+GameConstants.coinsToRestartSuddenDeathMatch;
		
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
		
	}
	
	
	
	public void nextMatchButtonClicked(){
		
		Time.timeScale=1;
		MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
		
		// A loss stores 0 and leaves the match number unchanged. A win stores 1 and advances the
		// number. Both results go to PlayerPrefs under isSuddenMatchWinner before the tournament
		// is saved.
		if(GameConstants.winner != GameConstants.Winner.PLAYER){
			//lost
			GameConstants.isSuddenMatchWinner = 0;
			PlayerPrefs.SetInt("isSuddenMatchWinner", GameConstants.isSuddenMatchWinner);
			
		}else{
			
			//won
			GameConstants.isSuddenMatchWinner = 1;
			GameConstants.suddenDeathMatchNumber ++;
			PlayerPrefs.SetInt("isSuddenMatchWinner", GameConstants.isSuddenMatchWinner);
		
		}
		
		GameConstants.saveSuddenDeathTournament();
		
		// Reaching match number 9 on a win ends the run with the victory scene. Any other outcome
		// returns to the main menu. Both paths destroy this menu's root.
		if(GameConstants.suddenDeathMatchNumber == 9 && GameConstants.isSuddenMatchWinner == 1){
						ControllerScript.LoadVictoryMenuScene();
						Destroy(transform.root.gameObject);
			return;
		}else{
			
			ControllerScript.LoadMainMenuScene();
			
			Destroy(transform.root.gameObject);
			
		}
		
		
	
	}
	
	public void tellFriendButtonClicked(){
		
	}
	
	public void QuitMatchButtonClicked(){
		Time.timeScale=1;
		// Quitting runs the same progress update and scene change as the next-match button, so a
		// won match still advances the run.
		nextMatchButtonClicked();
		
	}
	
	 void OnDestroy() {
		Debug.Log ("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	
	}
	public void showRecording(){
		GameConstants.showRecording();
	}
	
	
}
