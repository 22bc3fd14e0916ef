/*
 * Drives the fight HUD. Start fills flags and names and sets the bars to full. Each Update copies
 * life, stamina and combo values from GameConstants into the bars, pulses the timer and the gain
 * buttons when values are low, and shows the weapon arrow when a weapon attack is allowed. The
 * gain buttons open buy panels that pause the game with Time.timeScale 0 and slide in with tweens
 * that ignore the time scale. The buy and continue handlers restore the time scale and slide the
 * panels back. Share exposes the latest instance.
 */
using UnityEngine;

public class HUDMenu : MonoBehaviour {
	
	public UISlider enemyLifeBar; // enemy player life 
	public UISlider playerLifeBar;// our player life

	public UISlider enemySBar;
	public UISlider playerSBar;
	public UISlider playerComboBar;

	
	public UILabel RoundTime; // Timer for each level
	public UILabel enemyNameLabel;
	public UILabel playerNameLabel;
	public UILabel roundNumberHUDLabel;
	public UILabel totalCoinsLabel;
	
	public UISprite enemyFlag;
	public UISprite userFlag;
	private GameObject joystick;
	public GameObject arrowForWeapon;
	public GameObject playerHeart;

	public GameObject energyGainBtn;
	public GameObject staminaGainBtn;

	public GameObject totalCoinsWidget;
	public GameObject roundUpLabel;
	public GameObject[] ComboStamina;

	/// <summary>
	/// These are the latest values read in Update, and the life bars are refreshed only from these
	/// copies, by updateFightersLife.
	/// </summary>
	public static float eLife;
	public static float pLife;
	public static float eStamina;
	public static float pStamina;

	public static HUDMenu Share;

	public GameObject energyWidget;
	public GameObject staminaWidget;
	public GameObject continueButtonWidget;
	// Use this for initialization
	void Start () {
		totalCoinsWidget.SetActive(false);
		continueButtonWidget.SetActive(false);
		// update the names and flags of the respective sides
		enemyFlag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		userFlag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);

		// A stored player name equal to the literal "Name" is shown as "You".
		if(GameConstants.getPlayerName()=="Name"){
			playerNameLabel.text = "You";
		}
		else{
			playerNameLabel.text = GameConstants.getPlayerName();
		}

		enemyNameLabel.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);

		// The enemy name is used as its own localization key, and the language is reloaded so the
		// label is localized.
		enemyNameLabel.GetComponent<UILocalize>().key = enemyNameLabel.text;
		Localization.LoadAndSelect(Localization.language);

		enemyLifeBar.value = 1.0f; // sets value as 100%
		playerLifeBar.value = 1.0f;
		
		enemySBar.value = 1.0f;//sets value as 100%
		playerSBar.value = 1.0f;

		joystick = GameObject.FindGameObjectWithTag("Joystick"); // joystick for mobile
	}
	
	/// <summary>
	/// Awake sets Share and clears the combo meter before Start, so other scripts can use Share
	/// from their Start.
	/// </summary>
	void Awake() {
		Share = this;
		GameConstants.playerComboStamina = 0f;
	}
	// Update is called once per frame
	void Update () {

		if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH) {
						roundNumberHUDLabel.text = "" + LevelManager.instance.currentRound;
				} else {
						roundNumberHUDLabel.text = "" + LevelManager.instance.currentRound + " /" + LevelManager.roundsPerGame;
				}

		RoundTime.text = "" + LevelManager.instance.currentSecond;
		// Timer and warning effects change only while the round clock is not at zero; at zero they
		// keep their last state.
		if(LevelManager.instance.currentSecond != 0){
			// The timer label pulses below 10 seconds: it pulses at 9 and stops at 10.
			if(LevelManager.instance.currentSecond < 10){
				RoundTime.GetComponent<TweenScale>().enabled = true;
			}
			else{
				RoundTime.GetComponent<TweenScale>().enabled = false;
			}

			// Below 50 stamina the heart pulses and the stamina button colour-cycles. The else
			// branch resets the colour tween so the button returns to its first colour.
			if(GameConstants.playerStamina < 50){
				playerHeart.GetComponent<TweenScale>().enabled = true;
				staminaGainBtn.GetComponent<TweenColor>().enabled = true;
				staminaGainBtn.GetComponent<TweenColor>().Play();
			}
			else{
				playerHeart.GetComponent<TweenScale>().enabled = false;
				staminaGainBtn.GetComponent<TweenColor>().ResetToBeginning();
				staminaGainBtn.GetComponent<TweenColor>().enabled = false;
			}

			// The thresholds of 30 life and 50 stamina match the click handlers, so a button
			// flashes exactly when clicking it would open its buy panel while the game runs.
			if(GameConstants.playerLife < 30){
				energyGainBtn.GetComponent<TweenColor>().enabled = true;
			
			}
			else{
				energyGainBtn.GetComponent<TweenColor>().ResetToBeginning();
				energyGainBtn.GetComponent<TweenColor>().enabled = false;
			}
		}

		eLife = GameConstants.enemyLife;
		pLife = GameConstants.playerLife;
		eStamina = GameConstants.enemyStamina;
		// Dividing by 100 maps the value onto the slider, so 75 stamina fills 0.75 of it.
		enemySBar.value  =  eStamina/ 100;
		pStamina = GameConstants.playerStamina;
		playerSBar.value = pStamina / 100;
		playerComboBar.value = GameConstants.playerComboStamina;

		// The combo grows by 0.002 per rendered frame, not per second. At 60 fps it goes from 0 to
		// 1 in about 8.3 s. Returning while paused also skips the weapon arrow update below.
		if(playerComboBar.value != 1f){
			if(Time.timeScale == 0)return;
				GameConstants.playerComboStamina += 0.002f;
				playerComboBar.value = GameConstants.playerComboStamina;
		}

		InvokeRepeating("updateFightersLife", 0.5f, 0.5f);
		if (GameConstants.canAttackWithWeapon) {
			if(!arrowForWeapon.activeInHierarchy)
				arrowForWeapon.SetActive(true);
		} 
		
		else {
			if(arrowForWeapon.activeInHierarchy)
				arrowForWeapon.SetActive(false);
		}
	}
	/// <summary>
	/// joystick is found by tag in Start, so these calls need Start to have run and a
	/// Joystick-tagged object to exist.
	/// </summary>
	public void HideJoystick() {
		joystick.SetActive(false);
	}

	public void ShowJoystick() {
		joystick.SetActive(true);
	}

	/// <summary>
	/// Scales the stored life copies from 0–100 down to 0–1, as the stamina bars do.
	/// </summary>
	private void updateFightersLife() {
		enemyLifeBar.value = eLife / 100;
		playerLifeBar.value = pLife / 100;
	}


	/// <summary>
	/// Grows the label to full size over 0.7 s, after which iTween calls hideTimesUpLabel on this
	/// object by name.
	/// </summary>
	public void playTimesUpAnimation(){
		roundUpLabel.SetActive(true);
		iTween.ScaleTo(roundUpLabel.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.7f,"oncompletetarget",this.gameObject,"oncomplete","hideTimesUpLabel"));
	}

	/// <summary>
	/// Hides the label at once and queues a scale back to zero after 0.5 s, so the next
	/// playTimesUpAnimation grows it from zero.
	/// </summary>
	public void hideTimesUpLabel(){
		roundUpLabel.SetActive(false);
		iTween.ScaleTo(roundUpLabel.gameObject,iTween.Hash("x",0,"y",0,"z",0,"Time",0.1f,"delay",0.5f));
	}
	
	/// <summary>
	/// Adds 5 directly, with no upper limit applied here.
	/// </summary>
	public void energyButton(){
	GameConstants.playerLife+=5;
	}
	public void staminaButton(){
		GameConstants.playerStamina+=5;
	}


	/// <summary>
	/// Acts only while the game is running and life is below 30. It shows the coin count, hides the
	/// stamina button so only one panel is offered, pauses the game and slides the panel to the
	/// local origin.
	/// </summary>
	public void energyGainButtonClicked(){

		if (Time.timeScale != 0) {
						if (GameConstants.playerLife < 30) {
								totalCoinsWidget.SetActive (true);
								totalCoinsLabel.text = "" + GameConstants.getCoins ();
								continueButtonWidget.SetActive (true);
								staminaGainBtn.SetActive (false);
								Time.timeScale = 0;
								iTween.MoveTo (energyWidget, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 1.0f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
						}
				}
	}



	public void energyBuyButton(){
		// With 120 coins and a price of 100, coins become 20 and canGetEnergy is set. With 80
		// coins, neededCoins becomes 20 and the insufficient-amount dialog opens, while the panel
		// stays open and the game stays paused.
		if(GameConstants.getCoins()>=GameConstants.neededCoinsToBuyEnergy){
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.neededCoinsToBuyEnergy);
			GameConstants.canGetEnergy = true;
			continueButtonWidget.SetActive(false);
		// Sliding the panel to local x 151 sends it back out. Unpausing and showing the stamina
		// button undo what energyGainButtonClicked did.
		iTween.MoveTo(energyWidget,iTween.Hash("x",151,"y",0,"z",0,"delay",0.01f,"Time",1.0f,"ignoretimescale",true,"isLocal",true,"EaseType","easeOutBounce"));

			Time.timeScale = 1;
			staminaGainBtn.SetActive(true);
			totalCoinsWidget.SetActive(false);
			totalCoinsLabel.text = "" + GameConstants.getCoins();
		}
		else{
			InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
			GameConstants.neededCoins = GameConstants.neededCoinsToBuyEnergy - GameConstants.getCoins();
			Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
		}
	}
	
	public void staminaGainButtonClicked(){
		print("Stamina b4: "+ GameConstants.playerStamina);
		if (Time.timeScale != 0) {
						// Unlike the energy panel, this one leaves the other gain button visible.
						if (GameConstants.playerStamina < 50) {
								totalCoinsWidget.SetActive (true);

								totalCoinsLabel.text = "" + GameConstants.getCoins ();
								continueButtonWidget.SetActive (true);

								Time.timeScale = 0;
								iTween.MoveTo (staminaWidget, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 1.0f, "ignoretimescale", true, "isLocal", true, "EaseType", "easeOutBounce"));
						}
				}
	}


	public void staminaBuyButton(){
		if(GameConstants.getCoins()>=GameConstants.neededCoinsToBuyStamina){
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.neededCoinsToBuyStamina);
			GameConstants.canGetStamina = true;
			continueButtonWidget.SetActive(false);
			iTween.MoveTo(staminaWidget,iTween.Hash("x",151,"y",0,"z",0,"delay",0.01f,"Time",1.0f,"ignoretimescale",true,"isLocal",true,"EaseType","easeOutBounce"));
			Time.timeScale = 1;
			
			totalCoinsWidget.SetActive(false);
			totalCoinsLabel.text = "" + GameConstants.getCoins();
		}
		else{
			InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
			GameConstants.neededCoins = GameConstants.neededCoinsToBuyStamina - GameConstants.getCoins();
			Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
		}
		}


	public void updateCoins(){
		totalCoinsLabel.text = "" + GameConstants.getCoins();
	}

	/// <summary>
	/// Closes either panel without buying. Both widgets are tweened out because nothing records
	/// which panel was opened; then the game unpauses and the stamina button comes back.
	/// </summary>
	public void continueButton(){
		totalCoinsWidget.SetActive(false);
		totalCoinsLabel.text = "" + GameConstants.getCoins();
		Time.timeScale = 1;

		iTween.MoveTo(staminaWidget,iTween.Hash("x",151,"y",0,"z",0,"delay",0.01f,"Time",1.0f,"ignoretimescale",true,"isLocal",true,"EaseType","easeOutBounce"));
		iTween.MoveTo(energyWidget,iTween.Hash("x",151,"y",0,"z",0,"delay",0.01f,"Time",1.0f,"ignoretimescale",true,"isLocal",true,"EaseType","easeOutBounce"));
		continueButtonWidget.SetActive(false);

		staminaGainBtn.SetActive(true);

	}
}
