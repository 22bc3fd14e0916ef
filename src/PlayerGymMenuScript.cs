/*
 * Drives the gym screen where the player spends coins to raise stamina, defence and strength in
 * steps of 10, up to 90. Start reads the saved team and gym values into GameConstants and fills
 * each stat's label, current slider, next-level slider and price label. Each increase button
 * checks the coin balance against the next tier in itemsPriceMenu.playerGymUpgradeLevel, then
 * deducts the coins, raises the shared stat and saves it. If the balance is too low, it opens the
 * insufficient-coins dialog with the shortfall. The settings button is disabled on entry and
 * re-enabled only by BackButtonClicked.
 */
using UnityEngine;
using System;

public class PlayerGymMenuScript : MonoBehaviour {

	public UILabel playerName;
	public UILabel playerAge;
	public UISprite playerNationality;
	public UILabel totalCoins;
	public UILabel buyStaminaLabel;
	public UILabel buyDefenceLabel;
	public UILabel buyStrengthLabel;

	public UILabel player_current_strengthValue;
	public UILabel player_current_defenseValue;
	public UILabel player_current_staminaValue;
	public UISlider currentStamina;
	public UISlider nextStamina;
	public UISlider currentDefense;
	public UISlider nextDefense;
	public UISlider currentStrength;
	public UISlider nextStrength;
	/// <summary>
	/// Shortfall from the last failed purchase (tier price minus current coins), handed to
	/// insufficientAmountPopUp through this field.
	/// </summary>
	private int difference;
	// Use this for initialization
	void Start () {

		// Both loads run before any GameConstants stat or team is read below, so the screen shows
		// saved values and not stale ones.
		GameConstants.loadMySelectedTeam();
		GameConstants.LoadAllGymValues();
		GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().disableSettingButton();
		MenuManager.state = MenuManager.MenuState.PLAYER_GYM_MENU;
		playerName.text = ""+GameConstants.getPlayerName().ToUpper();
		playerNationality.spriteName= ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);

		updateCoins();

		player_current_staminaValue.text = ""+GameConstants.PLAYER_STAMINA_VALUE;
		// Sliders run from 0 to 1, so a stat of 40 fills 0.4 of the bar.
		currentStamina.value=GameConstants.PLAYER_STAMINA_VALUE/100;
		// A stat at 90 is the cap, so there is no next tier; otherwise the next slider sits one
		// step (0.1) above current.
		if(GameConstants.PLAYER_STAMINA_VALUE != 90){
			nextStamina.value = GameConstants.PLAYER_STAMINA_VALUE/100+0.1f;
			// The price index is the current tier plus one, e.g. stamina 40 gives (int)(40/10)+1 =
			// 5.
			buyStaminaLabel.text =""+itemsPriceMenu.playerGymUpgradeLevel[(int) (GameConstants.PLAYER_STAMINA_VALUE / 10) + 1];
		}else{
			// Removes the whole buy button (the label's parent), since nothing is left to buy at
			// the cap.
			Destroy(buyStaminaLabel.gameObject.transform.parent.gameObject);
		}


		player_current_defenseValue.text = ""+GameConstants.PLAYER_DEFENCE_VALUE;
		currentDefense.value=GameConstants.PLAYER_DEFENCE_VALUE/100;
		if(GameConstants.PLAYER_DEFENCE_VALUE != 90){
			nextDefense.value=GameConstants.PLAYER_DEFENCE_VALUE/100+0.1f;
			buyDefenceLabel.text =""+itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1];
		}else{
			Destroy(buyDefenceLabel.gameObject.transform.parent.gameObject);
		}

		player_current_strengthValue.text = ""+GameConstants.PLAYER_STRENGTH_VALUE;
		currentStrength.value=GameConstants.PLAYER_STRENGTH_VALUE/100;
		if(GameConstants.PLAYER_STRENGTH_VALUE != 90){
			nextStrength.value=GameConstants.PLAYER_STRENGTH_VALUE/100+0.1f;
			buyStrengthLabel.text =""+itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_STRENGTH_VALUE / 10)) + 1];
		}else{
			Destroy(buyStrengthLabel.gameObject.transform.parent.gameObject);
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void increaseStaminaButton(){
		// The purchase needs both room below the cap and enough coins for the tier above the
		// current value, priced as in Start.
		if(GameConstants.PLAYER_STAMINA_VALUE<90 && GameConstants.getCoins()>=itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_STAMINA_VALUE / 10)) + 1]){
			GameConstants.updateCoins(GameConstants.getCoins()-itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_STAMINA_VALUE / 10)) + 1]);
			// Min keeps the stat at 90 or below even if a saved value was not a multiple of 10.
			GameConstants.PLAYER_STAMINA_VALUE = Mathf.Min(90, GameConstants.PLAYER_STAMINA_VALUE + 10);
			
			if(GameConstants.PLAYER_STAMINA_VALUE >= 90)
			{
				Destroy(buyStaminaLabel.gameObject.transform.parent.gameObject);
			}
			// The value label is scaled down from zero and then scaled back to full size after a
			// 0.4 s delay, giving a bounce on each purchase.
			iTween.ScaleFrom(player_current_staminaValue.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
			iTween.ScaleTo(player_current_staminaValue.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.4f));
			player_current_staminaValue.text = ""+GameConstants.PLAYER_STAMINA_VALUE;
			currentStamina.value=GameConstants.PLAYER_STAMINA_VALUE/100;
			updateCoins();
			// Persists the new stamina for the currently selected player; the in-memory value was
			// already raised above.
			GameConstants.setStamina(GameConstants.GetSelectedPlayer());

			// nextStamina still holds the pre-purchase target here; while below 0.9 it moves one
			// step above the new value, e.g. 60→70 moves it from 0.7 to 0.8 and shows the price at
			// index 8.
			if(nextStamina.value <.9f){
				nextStamina.value = GameConstants.PLAYER_STAMINA_VALUE/100+0.1f;
				buyStaminaLabel.text =""+itemsPriceMenu.playerGymUpgradeLevel[(int) (GameConstants.PLAYER_STAMINA_VALUE / 10) + 1];
			}


		}else{
			// Also reached when the stat is already at 90, not only when coins are short.
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_STAMINA_VALUE / 10)) + 1]- GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}

	public void increaseDefenceButton(){
		// Same flow as stamina: tier check, deduction, capped +10, animation, save through
		// setDefence.
		if(GameConstants.PLAYER_DEFENCE_VALUE<90 && GameConstants.getCoins()>=itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1]){
			GameConstants.updateCoins(GameConstants.getCoins()-itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1]);
			GameConstants.PLAYER_DEFENCE_VALUE = Mathf.Min(90, GameConstants.PLAYER_DEFENCE_VALUE + 10);
			if(GameConstants.PLAYER_DEFENCE_VALUE >= 90){
				Destroy(buyDefenceLabel.gameObject.transform.parent.gameObject);
			}
			iTween.ScaleFrom(player_current_defenseValue.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
			iTween.ScaleTo(player_current_defenseValue.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.4f));
			player_current_defenseValue.text = ""+GameConstants.PLAYER_DEFENCE_VALUE;
			currentDefense.value=GameConstants.PLAYER_DEFENCE_VALUE/100;
			updateCoins();
			GameConstants.setDefence(GameConstants.GetSelectedPlayer());	
			if(nextDefense.value <.9f){
				nextDefense.value=GameConstants.PLAYER_DEFENCE_VALUE/100+0.1f;
				buyDefenceLabel.text =""+itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1];
			}
		}else{
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_DEFENCE_VALUE / 10)) + 1]- GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}


	public void increaseStrengthButton(){
		// Same flow as stamina, except the scale-back delay is 0.3 s instead of 0.4 s.
		if(GameConstants.PLAYER_STRENGTH_VALUE < 90 && GameConstants.getCoins()>=itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_STRENGTH_VALUE / 10)) + 1]){
			GameConstants.updateCoins(GameConstants.getCoins()-itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_STRENGTH_VALUE / 10)) + 1]);
			GameConstants.PLAYER_STRENGTH_VALUE = Mathf.Min(90, GameConstants.PLAYER_STRENGTH_VALUE + 10);
			
			if(GameConstants.PLAYER_STRENGTH_VALUE >= 90){
				Destroy(buyStrengthLabel.gameObject.transform.parent.gameObject);
			}
			
			iTween.ScaleFrom(player_current_strengthValue.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
			iTween.ScaleTo(player_current_strengthValue.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.3f));
			player_current_strengthValue.text = ""+GameConstants.PLAYER_STRENGTH_VALUE;
			currentStrength.value=GameConstants.PLAYER_STRENGTH_VALUE/100;
			updateCoins();
			GameConstants.setStrength(GameConstants.GetSelectedPlayer());				
			
			if(nextStrength.value <.9f){
				nextStrength.value=GameConstants.PLAYER_STRENGTH_VALUE/100+0.1f;
				buyStrengthLabel.text =""+itemsPriceMenu.playerGymUpgradeLevel[(int) (GameConstants.PLAYER_STRENGTH_VALUE / 10) + 1];
			}
		}else{
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int) ((GameConstants.PLAYER_STRENGTH_VALUE / 10)) + 1]- GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}
	

	private void insufficientAmountPopUp()
	{
		// The dialog reads the shortfall from GameConstants.neededCoins, so difference must be set
		// before this call.
		GameConstants.neededCoins=difference;
		// Subscribes to a static event; the handler below removes itself, so each popup adds one
		// subscription that the first confirm removes.
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
		InsufficientAmountDialogListener.descriptionText="InSufficient Coins";
		AlertDialogManager.enableCloseButton=true;
		Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
	}
	void AlertDialogConfirmButtonClicked()
	{
		Debug.Log("onclick Event recieved in button listener");
		// A new delegate for the same target and method compares equal, so this removes the one
		// added in insufficientAmountPopUp.
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
	}

	private void updateCoins(){
		// The header owns the coin display; it is refreshed after each deduction so it matches
		// GameConstants.
		GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
	}

	public void BackButtonClicked()
	{
		// In CUSTOM_PLAYER flow it returns to the versus menu; inside the Boxing_Match scene it
		// only closes this overlay; otherwise it reopens player selection.
		if(MenuManager.subState==MenuManager.SubMenuState.CUSTOM_PLAYER)
		{
			
			Instantiate(PrefabsContainer.instance.VersusMenuPrefab);
			Destroy(this.transform.root.gameObject);
			
		}else if(Application.loadedLevelName.Equals("Boxing_Match"))
		{
			Destroy(this.transform.root.gameObject);
		}else{
			
			MenuManager.state=MenuManager.MenuState.CUSTOMIZE_MENU;
			Instantiate(PrefabsContainer.instance.PlayerSelectionMenuPrefab);
			Destroy(this.transform.root.gameObject);
			
		}
		// Undoes the disableSettingButton call made in Start, on all three paths.
		GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().enableSettingButton();
	}
	
}
