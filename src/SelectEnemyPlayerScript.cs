/*
 * Builds the versus screen: it shows the player's boxer against an opponent, loads that opponent's
 * model and writes its stats into shared GameConstants. Awake records both fighters' start
 * positions and picks the opponent. In map mode the pick comes from the map level, and the change
 * buttons are hidden. In other modes the up and down buttons cycle opponents 1–8, each time
 * destroying the previous model and calling InstantiateEnemy again. InstantiateEnemy sets up the
 * enemy stats through setupEnemy, fills the labels and sliders and slides both fighters back into
 * place. Buying unlocks an opponent by name, and starting a match stores the opponent number in
 * ControllerScript.team2.
 */
using UnityEngine;

public class SelectEnemyPlayerScript : MonoBehaviour {
	
	/// <summary>
	/// Current opponent index; the cycling buttons keep it in 1–8, while map mode may set it up to
	/// 10.
	/// </summary>
	public int playerNum=8;
	private GameObject myPlayer;
	private GameObject opponentPlayer;
	private GameObject parentBox;
	private Vector3 playerStartPosition;
	private Vector3 aiPlayerStartPosition;
	public UILabel team1Name;
	public UILabel team2Name;
	public Avatar oppAvatar;
	public Avatar oldAvatar;
	public RuntimeAnimatorController rac;
	public GameObject buyButtonWidget;
	
	public UILabel playerPriceLabel;
	public UISprite team1Flag;
	public UISprite team2Flag;
	public UILabel RankLabel;
	public UILabel RankText;

	public UISlider staminaSlider;
	public UISlider powerSlider;
	public UISlider defenseSlider;
	public UISlider quicknessSlider;
	public UILabel staminaVal;
	public UILabel powerVal;
	public UILabel defenseVal;
	public UILabel quicknessVal;
	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	int randonmAnimationCount;
	/// <summary>
	/// Price of the shown opponent, set only by updateEnemyPrice; buyButtonClicked charges whatever
	/// value was stored last.
	/// </summary>
	int playerPrice;
	public AudioClip swipeSound;
	public GameObject nextButton;
	public GameObject PlayerChangeButtons;
	public Material opponentsShortsMaterial;


	/// <summary>
	/// Last instance to run Awake, exposed statically.
	/// </summary>
	public static SelectEnemyPlayerScript Share;

	private int MapNoPlayer;

	
	void Awake ()
	{
		// Share is assigned first so other scripts can reach this screen as soon as it wakes.
		Share = this;
		GameConstants.loadMySelectedTeam();
		oldAvatar = gameObject.GetComponent<Animator>().avatar;
		buyButtonWidget.SetActive(false);
		if(GameObject.FindGameObjectWithTag("Header") != null){
		
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().disableSettingButton();
		}
		myPlayer =GameObject.FindGameObjectWithTag("MenuPlayer");
		// Start positions are cached because transformPlayers offsets both fighters and tweens
		// them back to exactly these points.
		playerStartPosition = myPlayer.transform.position;
		opponentPlayer = GameObject.FindGameObjectWithTag("OponentTeam");
		aiPlayerStartPosition = opponentPlayer.transform.position;
		
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH && !enemyinstantiated)
		{
			PlayerChangeButtons.SetActive(false);
			// The last digit of the map level picks the opponent, e.g. level 23 gives opponent 3;
			// multiples of 10 use opponent 10.
			if (GameConstants.MapLevelNo % 10 != 0)
			{
				playerNum = GameConstants.MapLevelNo % 10;
				Debug.Log("1: Player Number = " + playerNum + "  Selected Player = " + GameConstants.GetSelectedPlayer()); 
				if(playerNum == GameConstants.GetSelectedPlayer())
				{
					// Integer Random.Range excludes its upper bound, so this yields 4–10 when
					// opponent 3 matches the selected player.
					playerNum = UnityEngine.Random.Range(playerNum + 1, 11);
					Debug.Log("2: Player Number = " + playerNum + "  Selected Player = " + GameConstants.GetSelectedPlayer()); 
				}
			}
			else
			{
				playerNum=10;
				int minPlayerValue = 1;
				int maxPlayerValue = playerNum;
				Debug.Log("3: Else: Player Number = " + playerNum + "  Selected Player = " + GameConstants.GetSelectedPlayer());
				if(playerNum == GameConstants.GetSelectedPlayer())
				{
					minPlayerValue = 1;
					maxPlayerValue = playerNum;

					// Gives 1–9, so opponent 10 is never paired against a selected player 10.
					playerNum = UnityEngine.Random.Range(minPlayerValue, maxPlayerValue);
					Debug.Log("4: Player Number = " + playerNum + "  Selected Player = " + GameConstants.GetSelectedPlayer()); 
				}
			}
			enemyinstantiated = true;
			PlayerChangeButtons.SetActive(false);
			// The name is looked up by map level, while the flag and rank use the opponent number.
			team2Name.text =  ControllerScript.getPlayerNameInt(GameConstants.MapLevelNo);
			RankLabel.text = " "+playerNum;
			team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
			InstantiateEnemy();
		}

		team1Name.text = GameConstants.getPlayerName();
	 	team1Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		playerEffects();
		
	}
	 void  Start ()
	{
		Time.timeScale = 1;
	}
	
	void checkTweening(){
	// If this object still has an iTween running, it is turned off and the slide-in is restarted.
	if(GetComponent<iTween>()){
		GetComponent<iTween>().enabled = false;
		transformPlayers();
		Debug.Log("If statement of CheckTweening called");
		}
	}
	
	void InstantiateEnemy ()
	{

		Debug.Log("Instantiating Enemy Player =====================================");
		// Each opponent model sits under a fresh parent box that becomes a child of this object;
		// the cycling buttons later destroy child 0 to remove it.
		parentBox = Instantiate(PrefabsContainer.instance.ParentBoxerPrefab);
		parentBox.transform.parent = gameObject.transform;
		parentBox.transform.localScale = new Vector3 (0.9f,0.9f,1f);
		parentBox.transform.localPosition = new Vector3 (0f,0f,0f);
		parentBox.transform.eulerAngles = new Vector3(0f,0f,0f);
		Debug.Log("//////////////playerNum "+ playerNum);
		 // The prefab path depends on playerNum, so an Opponent_N prefab must exist under
		 // Resources for every reachable number.
		 enemy =  Instantiate(Resources.Load("Prefabs/Opponents/Opponent_"+playerNum)) as GameObject;
		// The model is renamed to the rig's root bone name, and the parent box's Animator is
		// rebound below.
		enemy.name = "mixamorig:Hips";
		enemy.transform.parent = parentBox.transform;
		enemy.transform.localScale =  new Vector3 (0.837293696f,0.837293696f,0.837293696f);
		enemy.transform.localPosition =new Vector3 (0f,1.11f,0f);
		enemy.transform.eulerAngles = new Vector3(0f,0.0001f,0f);
		if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
		{
			RankText.text = "Level";
			RankLabel.text = ""+ GameConstants.MapLevelNo;
			// Flag index is 31 minus the level, e.g. level 23 gives flag 8.
			team2Flag.spriteName = ControllerScript.getTeamNameInt((GameConstants.MapLevelNo-31)*-1);
		}
		else
		{
			RankText.text = "rank";
			RankLabel.text = ""+playerNum;
			team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
			team2Name.text =  ControllerScript.getPlayerNameInt(playerNum);
		}

		// Stats must be written before the labels and sliders below read GameConstants.ENEMY_*
		// values.
		setupEnemy(playerNum);
 		// The rank caption doubles as its localization key, so the language is reloaded to
 		// translate "Level" or "rank".
 		RankText.GetComponent<UILocalize>().key=RankText.text;
		Localization.LoadAndSelect( Localization.language);
		staminaVal.text=""+GameConstants.ENEMY_STAMINA_VALUE;
		powerVal.text = ""+GameConstants.ENEMY_STRENGTH_VALUE;
		defenseVal.text = ""+GameConstants.ENEMY_DEFENCE_VALUE;
		quicknessVal.text = ""+GameConstants.ENEMY_QUICKNESS_VALUE;
		staminaSlider.value = GameConstants.ENEMY_STAMINA_VALUE/100;
		powerSlider.value = GameConstants.ENEMY_STRENGTH_VALUE/100;
		defenseSlider.value = GameConstants.ENEMY_DEFENCE_VALUE/100;
		quicknessSlider.value = GameConstants.ENEMY_QUICKNESS_VALUE/100;
		parentBox.GetComponent<Animator>().Rebind();

		
		transformPlayers();
		
		
	
		
	}
	
	
	void  Update (){
	}
	void setupEnemy(int OpponentNumber)
	{
		if( GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
		{
			// Map stats grow linearly with level, e.g. level 10 gives defence 45, stamina 41,
			// strength 43 and quickness 31.
			GameConstants.ENEMY_DEFENCE_VALUE = 20+ GameConstants.MapLevelNo*2.5f;
			GameConstants.ENEMY_STAMINA_VALUE = 16+ GameConstants.MapLevelNo*2.5f;
			GameConstants.ENEMY_STRENGTH_VALUE = 18+ GameConstants.MapLevelNo*2.5f;
			GameConstants.ENEMY_QUICKNESS_VALUE = 14+ GameConstants.MapLevelNo*1.7f;
		}
		else{

		// Only opponents 1–8 have fixed stats; any other number keeps the enemy values from
		// before.
		switch(OpponentNumber)
        {
		
		case 1: GameConstants.ENEMY_DEFENCE_VALUE = 90;
				GameConstants.ENEMY_STAMINA_VALUE = 85;
                GameConstants.ENEMY_STRENGTH_VALUE = 90;
				GameConstants.ENEMY_QUICKNESS_VALUE = 75;
			break;	
			case 2: GameConstants.ENEMY_DEFENCE_VALUE = 82;
				GameConstants.ENEMY_STAMINA_VALUE = 80;
                GameConstants.ENEMY_STRENGTH_VALUE = 85;
				GameConstants.ENEMY_QUICKNESS_VALUE = 67;
			break;

			case 3: GameConstants.ENEMY_DEFENCE_VALUE = 75;
				GameConstants.ENEMY_STAMINA_VALUE = 85;
                GameConstants.ENEMY_STRENGTH_VALUE = 75;
				GameConstants.ENEMY_QUICKNESS_VALUE = 70;
			break;

			case 4: GameConstants.ENEMY_DEFENCE_VALUE = 70;
				GameConstants.ENEMY_STAMINA_VALUE = 80;
                GameConstants.ENEMY_STRENGTH_VALUE = 60;
				GameConstants.ENEMY_QUICKNESS_VALUE = 60;
			break;

			case 5: GameConstants.ENEMY_DEFENCE_VALUE = 60;
				GameConstants.ENEMY_STAMINA_VALUE = 70;
                GameConstants.ENEMY_STRENGTH_VALUE = 50;
				GameConstants.ENEMY_QUICKNESS_VALUE = 55;
			break;

			case 6: GameConstants.ENEMY_DEFENCE_VALUE = 50;
				GameConstants.ENEMY_STAMINA_VALUE = 60;
                GameConstants.ENEMY_STRENGTH_VALUE = 40;
				GameConstants.ENEMY_QUICKNESS_VALUE = 50;
			break;

			case 7: GameConstants.ENEMY_DEFENCE_VALUE = 45;
				GameConstants.ENEMY_STAMINA_VALUE = 40;
                GameConstants.ENEMY_STRENGTH_VALUE = 30;
				GameConstants.ENEMY_QUICKNESS_VALUE = 45;
			break;

			case 8: GameConstants.ENEMY_DEFENCE_VALUE = 40;
				GameConstants.ENEMY_STAMINA_VALUE = 30;
                GameConstants.ENEMY_STRENGTH_VALUE = 25;
				GameConstants.ENEMY_QUICKNESS_VALUE = 40;
			break;
        }
	  }

	}
	
	
	public void buttonUpClicked(){
		// Cycles downward and wraps from 1 to 8; the old model is destroyed before the new one is
		// built.
		if(playerNum>1){
		    Destroy(gameObject.transform.GetChild(0).gameObject);
			playerNum--;
			InstantiateEnemy();
	        updateEnemyPrice();
	        updateLanguage();
		}else{
		playerNum=8; 
		updateEnemyPrice();
		Destroy(gameObject.transform.GetChild(0).gameObject);
	    InstantiateEnemy();
	    updateLanguage();
	    }
	// Opponent 8 never shows the buy button; others show it until "Opponent_N" is unlocked.
	if(playerNum!=8){
			if(GameConstants.isItemUnlocked("Opponent_"+playerNum)){
				buyButtonWidget.SetActive(false);			
			}else{
				buyButtonWidget.SetActive(true);
			}
		}else{
		buyButtonWidget.SetActive(false);
		}
		playerEffects();
	}
	
	
	void transformPlayers(){
		
		// Both fighters are pushed off their rest points (player +2 x, -4 z; opponent -12 x, -3 z)
		// and then tweened back over 0.175 s.
		myPlayer.transform.position = new Vector3(playerStartPosition.x + 2f , playerStartPosition.y, playerStartPosition.z -4f);
		opponentPlayer.transform.position = new Vector3(aiPlayerStartPosition.x - 12f, aiPlayerStartPosition.y, aiPlayerStartPosition.z - 3f);
		
	 	iTween.MoveTo(myPlayer,iTween.Hash("x", playerStartPosition.x, "z", playerStartPosition.z ,"easetype",iTween.EaseType.easeInOutSine,"time",0.175f));
		iTween.MoveTo(opponentPlayer,iTween.Hash("x" ,aiPlayerStartPosition.x, "z",aiPlayerStartPosition.z ,"easetype",iTween.EaseType.easeInOutSine,"time",0.175f));
		Debug.Log("Player Moved to their specific position");
		
	}
	public void buttonDownClicked(){
		// Mirror of buttonUpClicked: counts upward and wraps from 8 to 1.
		if(playerNum<8){
	      	Destroy(gameObject.transform.GetChild(0).gameObject);
			playerNum++;
			InstantiateEnemy();
			updateEnemyPrice();
	        updateLanguage();
	 
		}else{
		playerNum=1; 
		updateEnemyPrice();
		Destroy(gameObject.transform.GetChild(0).gameObject);
		InstantiateEnemy();
	    updateLanguage();
	    
		}
		
		if(playerNum!=8){
			if(GameConstants.isItemUnlocked("Opponent_"+playerNum)){
				buyButtonWidget.SetActive(false);			
			}else{
				buyButtonWidget.SetActive(true);
			}
		}else{
		buyButtonWidget.SetActive(false);
		}
		playerEffects();
	}
	
	public void startMatchButtonClicked(){
		
		// The gameplay scene reads the opponent from ControllerScript.team2, so it is set before
		// loading.
		ControllerScript.team2 = playerNum;
		ControllerScript.LoadGamePlayScene();
		Destroy(this.transform.root.gameObject);

	}
	
	public void backButtonClicked(){
		
		// Quick match adds the main menu, then the chain below picks a target for the other modes;
		// for any other mode, only the root is destroyed.
		if(GameConstants.mode == GameConstants.GameMode.QUICK_MATCH)
		{
			Instantiate(PrefabsContainer.instance.MainMenuPrefab);
		}
		
		if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
		{
			// Map mode loads scene index 5 instead of instantiating a menu prefab.
			Application.LoadLevel(5);
		}
		else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
		{
		Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
		}
		else if(GameConstants.mode == GameConstants.GameMode.LEAGUE)
		{
			Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
		}
		else if(GameConstants.mode == GameConstants.GameMode.WORLDCUP)
		{
			Instantiate(Resources.Load("Menus/wcGroupStage"));
		}
		Destroy(this.transform.root.gameObject);

		// The header may be absent, so it is checked for null the same way Awake does.
		if(GameObject.FindGameObjectWithTag("Header") != null){
		
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().enableSettingButton();
		}

	}
	
	public void buyButtonClicked(){
		if(GameConstants.getCoins()>= playerPrice){
				// Coins are deducted and the header refreshed before the unlock is recorded under
				// the same "Opponent_N" key that the cycling buttons check.
				GameConstants.updateCoins(GameConstants.getCoins()-playerPrice);
				GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
				
				GameConstants.unlockItem("Opponent_"+playerNum);
				buyButtonWidget.SetActive(false);
		
		}else{
			// The dialog reads the shortfall from neededCoins, and the handler below unsubscribes
			// itself after one confirm.
			GameConstants.neededCoins = playerPrice - GameConstants.getCoins();
			 InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
			InsufficientAmountDialogListener.descriptionText="InSufficient Coins";
			AlertDialogManager.enableCloseButton=true;
			Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
		}
	}
	void AlertDialogConfirmButtonClicked()
	{
		 InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
	}

	void updateEnemyPrice(){
		// unlockEnemyPrice is indexed directly by the opponent number.
		playerPrice = itemsPriceMenu.unlockEnemyPrice[playerNum];
		playerPriceLabel.text= ""+ playerPrice;
	}
	
	void updateLanguage(){
	}
	
	/// <summary>
	/// Adds a component of the original's runtime type to the destination and copies its public
	/// fields by reflection; properties are not copied. It also removes this object's own Animator.
	/// </summary>
	Component CopyComponent(Component original, GameObject destination){
		System.Type type = original.GetType();
		Destroy(gameObject.GetComponent<Animator>());
		Component copy = destination.AddComponent(type);
		var fields = type.GetFields();
		foreach (var field in fields){
			field.SetValue(copy, field.GetValue(original));
		}
		return copy;
	}

	private bool enemyinstantiated = false ;

	GameObject enemy;
	void playerEffects(){
		// Integer range 0–7; values 2–5 fold into 1, so HitEffect1 loads with a 5/8 chance and
		// HitEffect0, 6 and 7 with 1/8 each.
		int randomNumber=UnityEngine.Random.Range(0, 8);
		if(randomNumber > 1 && randomNumber<6)
		{
		randomNumber=1;
		}
		GameObject glitterObj= Instantiate(Resources.Load("Effects/HitEffect"+randomNumber)) as GameObject;
		
		glitterObj.layer=5;// to keep this object away from rendering with environment camera
		
		// The effect is placed 0.5 right, 0.5 up and 1 toward the camera from the change buttons.
		glitterObj.transform.position=new Vector3(PlayerChangeButtons.transform.position.x+0.5f,
		                                          PlayerChangeButtons.transform.position.y+0.5f, 
		                                          PlayerChangeButtons.transform.position.z-1f);
	}
}
