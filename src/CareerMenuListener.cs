/*
 * Drives the career menu. Start loads saved progress for the knockout and championship
 * tournaments, fills their sliders and labels, and shows each progress widget only when that
 * tournament is unlocked. Each button either enters its tournament or, if it is still locked,
 * opens an entry-fee dialog whose static confirm event is hooked to a private handler. That
 * handler pays the fee and unlocks the mode, or reports the shortfall. Moving on always
 * instantiates the next menu prefab and then destroys this menu's root object.
 */
using UnityEngine;

public class CareerMenuListener : MonoBehaviour {

	public UISlider KOMatchProgress,wcMatchprogress;
	public UILabel totalKOteamsLabel,wcTotalMatchesPlayedLabel;
	public GameObject KoProgressWidget,WcProgressWidget;
	// Use this for initialization
	void Start ()
	{	
		MenuManager.state = MenuManager.MenuState.CAREER_MENU;

		GameConstants.LoadSuddenDeathTournament();
			
		// The stored match number minus one is shown as matches played: with match 3 of 8 the
		// slider gets 2/8 = 0.25 and the label reads 2/8. Holding it in a float keeps the division
		// from truncating to zero.
		float koMatchesPlayed = GameConstants.suddenDeathMatchNumber-1;
		
		KOMatchProgress.value = koMatchesPlayed/GameConstants.suddenDeathTotalMatches;

		totalKOteamsLabel.text = ""+(GameConstants.suddenDeathMatchNumber-1)+"/"+GameConstants.suddenDeathTotalMatches;


		GameConstants.wcLoadtournamentStaticVariablesValue();

		// Group and knockout match counts are summed against a fixed total of five, so 3 and 1
		// give 0.8 on the slider and the label 4/5.
		float wcMatchesPlayed = GameConstants.wcMatchNumber + GameConstants.wcknockoutMatch;
		wcMatchprogress.value = wcMatchesPlayed/5.0f;
		wcTotalMatchesPlayedLabel.text = wcMatchesPlayed.ToString("f0")+"/5";

		if(GameConstants.isKO_Unlocked() == 1)
		{
			KoProgressWidget.SetActive(true);
		}
		else
		{
			KoProgressWidget.SetActive(false);
		}

		if(GameConstants.isWC_Unlocked() == 1)
		{
			WcProgressWidget.SetActive(true);
		}
		else
		{
			WcProgressWidget.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void KnockOutButtonClicked(){

		if(GameConstants.isKO_Unlocked() == 1)
		{
			GameConstants.mode = GameConstants.GameMode.SUDDEN_DEATH;
			// GameConstants.mode and GameModeManager.mode are separate fields, so each is
			// assigned.
			GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
			Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
			Destroy(transform.root.gameObject);
		}

		else
		{
			// The handler is added to the static confirm event, and the dialog's static text
			// fields are filled, before the dialog prefab is instantiated.
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked += new MatchFeeDialogListener.OnClickEvent(KOUnlockMethodCalled);
			MatchFeeDialogListener.descriptionText = ""+GameConstants.suddenDeathTournamentEntryFees;
			MatchFeeDialogListener.winningPrizeValue = ""+GameConstants.coinsToWinSuddenDeathTournament;
			MatchFeeDialogListener.rewardValue = ""+GameConstants.totalCoinEarnKOMatchWin;
			MatchFeeDialogListener.enableCloseButton = true;
			Instantiate(Resources.Load("SubMenus/EntryFeeDialog"));
		}
	}
	
	
	private void KOUnlockMethodCalled(){

		if(GameConstants.getCoins() >= GameConstants.suddenDeathTournamentEntryFees)
		{

			// The new balance is stored first, and then the header is told to refresh its coin
			// display.
			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.suddenDeathTournamentEntryFees);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			GameConstants.koUnlock(1);
			GameConstants.mode = GameConstants.GameMode.SUDDEN_DEATH;
			GameModeManager.mode = GameModeManager.GameMode.SUDDEN_DEATH;
			Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
			// Destroy takes effect at the end of the frame, so the unsubscribe below still runs.
			Destroy(transform.root.gameObject);

			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(KOUnlockMethodCalled);

		}
		else
		{

			// Records the shortfall: a fee of 500 with 320 coins held stores 180.
			GameConstants.neededCoins = GameConstants.suddenDeathTournamentEntryFees - GameConstants.getCoins();
			InsufficientAmountDialogListener.descriptionText = "Insufficient Coins";
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
			// The handler is removed here as well as after a successful payment, so a later fee
			// dialog does not call it again.
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(KOUnlockMethodCalled);
		}
	}
	
	public void ChampionShipButtonClicked(){


		if(GameConstants.isWC_Unlocked() == 1)
		{
			GameConstants.mode = GameConstants.GameMode.WORLDCUP;
			GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
			MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
			Instantiate(Resources.Load("Menus/wcGroupStage"));	
			Destroy(transform.root.gameObject);

		}
		else
		{
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked += new MatchFeeDialogListener.OnClickEvent(wcUnlockMethodCalled);
			MatchFeeDialogListener.descriptionText = ""+GameConstants.wcTournamentEntryFees;
			MatchFeeDialogListener.winningPrizeValue = ""+GameConstants.coinsToWinCup;
			MatchFeeDialogListener.rewardValue = ""+GameConstants.totalCoinEarnWCMatchWin;
			MatchFeeDialogListener.enableCloseButton = true;
			Instantiate(Resources.Load("SubMenus/EntryFeeDialog"));
		}
	}

	/// <summary>
	/// Follows the same steps as the knockout handler, using the championship fee, unlock and
	/// group-stage menu.
	/// </summary>
	private void wcUnlockMethodCalled(){

		if(GameConstants.getCoins() >= GameConstants.wcTournamentEntryFees)
		{

			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.wcTournamentEntryFees);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			GameConstants.wcUnlock(1);
			GameConstants.mode = GameConstants.GameMode.WORLDCUP;
			GameModeManager.mode = GameModeManager.GameMode.WORLDCUP;
			MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
			Instantiate(Resources.Load("Menus/wcGroupStage"));	
			Destroy(transform.root.gameObject);
			
			
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(wcUnlockMethodCalled);
			
		}
		else
		{
			
			GameConstants.neededCoins = GameConstants.wcTournamentEntryFees - GameConstants.getCoins();
			InsufficientAmountDialogListener.descriptionText = "Insufficient Coins";
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
			MatchFeeDialogListener.AlertDialogConfirmButtonClicked -= new MatchFeeDialogListener.OnClickEvent(wcUnlockMethodCalled);
		}
	}
	
	public void BackButtonClicked(){
		
		Instantiate(Resources.Load("Menus/MainMenu"));	
		
		Destroy(transform.root.gameObject);
		
	}
}
