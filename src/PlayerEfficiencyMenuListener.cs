/*
 * Drives a gym screen where coins buy upgrades to three player attributes: stamina, defence and
 * strength. Start loads the selected team and saved gym values. It then fills each attribute's
 * value label, current bar, next-level preview bar and price label, or removes the purchase entry
 * when the value is already 90. Each increase button repeats one pattern on its own attribute:
 * check the cap and the balance, deduct the price, raise the value by 10, refresh the display and
 * save through GameConstants. Otherwise it opens the insufficient-coins dialog with the shortfall.
 */
using UnityEngine;

public class PlayerEfficiencyMenuListener : MonoBehaviour
{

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
				/// Shortfall in coins from the last failed purchase, computed just before
				/// insufficientAmountPopUp reads it.
				/// </summary>
				int difference;

				void Start ()
				{
								// Both loads must run before the reads below, which take every
								// value from the GameConstants statics they fill.
								GameConstants.loadMySelectedTeam () ;

								GameConstants.LoadAllGymValues () ;
				
								updateCoins () ;

								player_current_staminaValue.text = string.Empty + GameConstants.PLAYER_STAMINA_VALUE;
								// The slider is fed value / 100, and the preview bar sits one 0.1
								// step above it, matching the 10-point gain one purchase gives.
								currentStamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100;
								// 90 is the cap. At the cap, the parent of the price label is
								// destroyed, removing that purchase entry from the screen.
								if (GameConstants.PLAYER_STAMINA_VALUE != 90) {

												nextStamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100 + .1f;
												// The price table is indexed by the next level,
												// value / 10 + 1, so a value of 40 reads the price
												// at index 5.
												buyStaminaLabel.text = string.Empty + itemsPriceMenu.playerGymUpgradeLevel [(int)GameConstants.PLAYER_STAMINA_VALUE / 10 + 1];
								} else {
												Destroy (buyStaminaLabel.gameObject.transform.parent.gameObject);
								}
				
				
								
								player_current_defenseValue.text = string.Empty + GameConstants.PLAYER_DEFENCE_VALUE;
								currentDefense.value = GameConstants.PLAYER_DEFENCE_VALUE / 100;
								if (GameConstants.PLAYER_DEFENCE_VALUE != 90) {

												nextDefense.value = GameConstants.PLAYER_DEFENCE_VALUE / 100 + .1f;
												buyDefenceLabel.text = string.Empty + itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_DEFENCE_VALUE / 10) + 1];
								} else {
												Destroy (buyDefenceLabel.gameObject.transform.parent.gameObject);
								}

								
								player_current_strengthValue.text = string.Empty + GameConstants.PLAYER_STRENGTH_VALUE;
								currentStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100;
								if (GameConstants.PLAYER_STRENGTH_VALUE != 90) {

												nextStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100 + .1f;
												buyStrengthLabel.text = string.Empty + itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_STRENGTH_VALUE / 10) + 1];
								} else {
												Destroy (buyStrengthLabel.gameObject.transform.parent.gameObject);
								}
				}

				void Update ()
				{
				}

				public void increaseStaminaButton ()
				{
								// The purchase goes through only when the value is under 90 and
								// the balance covers the next level's price. For example, at value
								// 40 with price P at index 5, the balance must be at least P.
								if (GameConstants.PLAYER_STAMINA_VALUE < 90 && GameConstants.getCoins () >= itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_STAMINA_VALUE / 10) + 1]) {
												// The price is read again here before the value
												// changes, so it is the same entry the check used.
												GameConstants.updateCoins (GameConstants.getCoins () - itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_STAMINA_VALUE / 10) + 1]);
												// Mathf.Min holds the value at 90 even when the
												// stored value is not a multiple of 10; for example,
												// 85 becomes 90 rather than 95.
												GameConstants.PLAYER_STAMINA_VALUE = Mathf.Min(90, GameConstants.PLAYER_STAMINA_VALUE + 10);
												// Reaching the cap removes the purchase entry. The
												// label is still usable below in this frame because
												// Unity delays Destroy until the end of the current
												// frame.
												if (GameConstants.PLAYER_STAMINA_VALUE >= 90) {
																Destroy (buyStaminaLabel.gameObject.transform.parent.gameObject);
												}
												// The value label scales up from zero over 0.3 s,
												// then a second tween scales it to 1 after a 0.4 s
												// delay. ignoretimescale keeps both running when
												// Time.timeScale is 0.
												iTween.ScaleFrom (player_current_staminaValue.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", .3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
												iTween.ScaleTo (player_current_staminaValue.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", .3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", .4f));
								
												player_current_staminaValue.text = string.Empty + GameConstants.PLAYER_STAMINA_VALUE;
												currentStamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100;
												updateCoins ();
												// Saves the new stamina for the player GameConstants
												// reports as selected. The updateCoins call above
												// only refreshes the label; the balance itself was
												// already changed through GameConstants.updateCoins.
												GameConstants.setStamina(GameConstants.GetSelectedPlayer());

												// The preview bar and price are refreshed only while
												// the preview bar, as it stood before this purchase,
												// is below 0.9. The price now uses the raised value,
												// so a new value of 50 reads index 6.
												if (nextStamina.value < .9f) {

																nextStamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100 + .1f;
																buyStaminaLabel.text = string.Empty + itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_STAMINA_VALUE / 10) + 1];
												}
								} else {
												// The shortfall is the price minus the balance; for
												// example, a price of 300 with 120 coins leaves 180.
												difference = itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_STAMINA_VALUE / 10) + 1] - GameConstants.getCoins ();
												insufficientAmountPopUp ();
								}
				}

				/// <summary>
				/// Same flow as the stamina purchase, applied to the defence value, its bars, its
				/// price label and its save call.
				/// </summary>
				public void increaseDefenceButton ()
				{
								if (GameConstants.PLAYER_DEFENCE_VALUE < 90 && GameConstants.getCoins () >= itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_DEFENCE_VALUE / 10) + 1]) {
												GameConstants.updateCoins (GameConstants.getCoins () - itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_DEFENCE_VALUE / 10) + 1]);
												GameConstants.PLAYER_DEFENCE_VALUE = Mathf.Min(90, GameConstants.PLAYER_DEFENCE_VALUE + 10);
												if (GameConstants.PLAYER_DEFENCE_VALUE >= 90) {
																Destroy (buyDefenceLabel.gameObject.transform.parent.gameObject);
												}
												iTween.ScaleFrom (player_current_defenseValue.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", .3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
												iTween.ScaleTo (player_current_defenseValue.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", .3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", .4f));
								
												player_current_defenseValue.text = string.Empty + GameConstants.PLAYER_DEFENCE_VALUE;
												currentDefense.value = GameConstants.PLAYER_DEFENCE_VALUE / 100;
												updateCoins ();
												GameConstants.setDefence(GameConstants.GetSelectedPlayer());
												if (nextDefense.value < .9f) {
																nextDefense.value = GameConstants.PLAYER_DEFENCE_VALUE / 100 + .1f;
																buyDefenceLabel.text = string.Empty + itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_DEFENCE_VALUE / 10) + 1];
												}
								} else {
												difference = itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_DEFENCE_VALUE / 10) + 1] - GameConstants.getCoins ();
												insufficientAmountPopUp ();
								}
				}

				/// <summary>
				/// Same flow again for strength. Only the second tween's delay differs: 0.3 s here
				/// against 0.4 s for the other two.
				/// </summary>
				public void increaseStrengthButton ()
				{
								if (GameConstants.PLAYER_STRENGTH_VALUE < 90 && GameConstants.getCoins () >= itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_STRENGTH_VALUE / 10) + 1]) {
												GameConstants.updateCoins (GameConstants.getCoins () - itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_STRENGTH_VALUE / 10) + 1]);

												GameConstants.PLAYER_STRENGTH_VALUE = Mathf.Min(90, GameConstants.PLAYER_STRENGTH_VALUE + 10);
												
												if (GameConstants.PLAYER_STRENGTH_VALUE >= 90) {
																Destroy (buyStrengthLabel.gameObject.transform.parent.gameObject);
																
												}
												iTween.ScaleFrom (player_current_strengthValue.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", .3f, "ignoretimescale", true, "EaseType", "easeOutBounce"));
												iTween.ScaleTo (player_current_strengthValue.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", .3f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", .3f));
								
												player_current_strengthValue.text = string.Empty + GameConstants.PLAYER_STRENGTH_VALUE;
												currentStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100;
												updateCoins ();
												GameConstants.setStrength(GameConstants.GetSelectedPlayer());
												if (nextStrength.value < .9f) {
																nextStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100 + .1f;
																buyStrengthLabel.text = string.Empty + itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_STRENGTH_VALUE / 10) + 1];
												}
								} else {
												difference = itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_STRENGTH_VALUE / 10) + 1] - GameConstants.getCoins ();
												insufficientAmountPopUp ();
								}
				}

				/// <summary>
				/// Passes the shortfall to the dialog through GameConstants.neededCoins, along with
				/// the dialog's static description and close-button flag. All are set before
				/// Instantiate, so they are already in place when the new dialog's scripts start.
				/// </summary>
				private void insufficientAmountPopUp ()
				{
								GameConstants.neededCoins = difference;
								// Subscribes this screen's handler to the dialog's static confirm
								// event; the handler removes one matching subscription each time
								// it runs.
								InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent (AlertDialogConfirmButtonClicked);
								InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
								AlertDialogManager.enableCloseButton = true;
								Instantiate (PrefabsContainer.instance.InsufficientAmountDialogue);
				}

				private void AlertDialogConfirmButtonClicked ()
				{
								Debug.Log ("onclick Event recieved in button listener");
								// Removing through a new delegate works because C# delegates to
								// the same method on the same instance compare equal.
								InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent (AlertDialogConfirmButtonClicked);
				}



				
				/// <summary>
				/// Called from Start and after each purchase, so the label shows the balance held
				/// in GameConstants.
				/// </summary>
				public void updateCoins ()
				{
								totalCoins.text = string.Empty+ (GameConstants.getCoins ());
				}

				/// <summary>
				/// From the home sub-state this opens the versus menu, and inside the Boxing_Match
				/// scene it only closes itself. Otherwise it sets the main-menu state before
				/// creating the main menu. Every path destroys the whole root object, not just this
				/// component.
				/// </summary>
				public void BackButtonClicked ()
				{
								if (MenuManager.subState == MenuManager.SubMenuState.HOME) {
												Instantiate (PrefabsContainer.instance.VersusMenuPrefab);
												Destroy (transform.root.gameObject);
								} else if (Application.loadedLevelName.Equals ("Boxing_Match")) {
												Destroy (transform.root.gameObject);
								} else  {
												MenuManager.state = MenuManager.MenuState.MAIN_MENU;
												Instantiate (PrefabsContainer.instance.MainMenuPrefab);
												Destroy (transform.root.gameObject);
								}
				}

}
