/*
 * Drives the main menu. On load it makes sure a usable player is selected and hands that player to
 * the level map's progress store. It then either jumps straight to the versus menu when returning
 * from a map match, or fills in the coins, name and flag and notifies the ad manager. Most button
 * handlers change the shared mode if needed, spawn another menu prefab and destroy this menu's
 * root. Opening Facebook checks the installed Android apps to choose between the app link and the
 * web page.
 */
using UnityEngine;

public class MainMenuListener : MonoBehaviour {
	
	//global variables
	public UILabel coinsLabel;
	public UILabel playerName;
	public UISprite flag;

	// Use this for initialization
	void Awake () {

			// Awake runs before Start, so a locked selection is replaced with player 1 before
			// Start passes the selected player to the map progress manager.
			if (GameConstants.IsPlayerUnlocked (GameConstants.GetSelectedPlayer ()) == false) {
					GameConstants.SetSelectedPlayer (1);
			}

	}

	void Start(){
		
		Time.timeScale = 1;
		Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.GetSelectedPlayer ();
		Debug.Log("Selected player from Map Menu is : " + Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber.ToString());
		BackgroundMusicController.instance.play ();

		// Returning from a map match skips the main menu entirely. The early return leaves the
		// labels and the ad state untouched.
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH) {
			ControllerScript.isTorunament = false;
			MenuManager.state = MenuManager.MenuState.FIGHT_MENU;
			Instantiate(PrefabsContainer.instance.VersusMenuPrefab);
			Destroy (transform.root.gameObject);
			return;
		}

		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
		// The saved team is loaded and copied into team1 so that later match scenes use it.
		GameConstants.loadMySelectedTeam ();
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		coinsLabel.text = "" + GameConstants.getCoins ();
		playerName.text = GameConstants.getPlayerName ();
		flag.spriteName = ControllerScript.getTeamNameInt (GameConstants.mySelectedTeam);

		GameObject adManager= GameObject.FindGameObjectWithTag("UI");

		if (null != adManager) {
			// isfirstTime flips on the first visit. Only the first main menu shown reports
			// OnBecomeActive; every later visit reports OnMainMenu.
			if(AdConstants.isfirstTime){
				AdConstants.isfirstTime = false;
				AdConstants.currentState = AdConstants.States.OnBecomeActive;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			}else{
				AdConstants.currentState = AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			}
				
		}

	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Instantiate(PrefabsContainer.instance.MoreGamesEndMenu);
		}
	}

	public void exitButton() {
		Application.Quit ();
	}

	public void ClearAllPlayerPreference(){
		// Wipes every stored preference, including the match count, settings and rated flag, then
		// restores a starting balance of 500 coins.
		PlayerPrefs.DeleteAll ();
		GameConstants.updateCoins (500);
	}

	public void AdsCoins() {
		GameConstants.updateCoins (GameConstants.getCoins () + 100);
	}

	public void playTutorial(){
		ControllerScript.displayTutorial ();
	}

	public void storeButtonClicked(){
		// The tag check stops a second store menu from being stacked on top of one that is already
		// open.
		if (GameObject.FindGameObjectWithTag ("StoreMenu") == null) {
			Instantiate (PrefabsContainer.instance.StoreMenu);
		}
	}


	public void tournamentButtonClicked(){
		GameConstants.mode = GameConstants.GameMode.SUDDEN_DEATH;
		Instantiate (Resources.Load ("Menus/CareerMenu"));
		Destroy (transform.root.gameObject);
	}	

	public void EditPlayerButtonClicked(){
		Instantiate (PrefabsContainer.instance.PlayerSelectionMenuPrefab);
		Destroy (transform.root.gameObject);
	}	

	public void quickStartButtonClicked(){
		ControllerScript.isTorunament = false;
		MenuManager.state = MenuManager.MenuState.FIGHT_MENU;
		GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;
		Instantiate (PrefabsContainer.instance.VersusMenuPrefab);
		Destroy (transform.root.gameObject);
	}
	
	public void settingsButtonClicked(){
		// This handler keeps the main menu alive, so settings open on top of it.
		Instantiate (PrefabsContainer.instance.SettingsMenu);

	}
	
	public void PlayerGymButtonClicked(){
		Instantiate (PrefabsContainer.instance.PlayerGymMenu);
		Destroy (transform.root.gameObject);

	}

	public void LevelsButtonClicked(){
		// Loads the scene by its build index rather than by name.
		Application.LoadLevel(5);
	}

	public void moreGamesButtonClicked(){
		Debug.Log("moreGamesButtonClicked");
		GameObject adManager= GameObject.FindGameObjectWithTag("UI");
		
		if (null != adManager) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			adManager.GetComponent<AdManager>().ChangeState();
		}
	}

	public void RateUsButtonClicked(){
		Application.OpenURL (GameConstants.ratepopubUrl);
	}

	public void MoreGamesButtonClicked(){
		GameObject adManager= GameObject.FindGameObjectWithTag("UI");
		
		if (null != adManager) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			adManager.GetComponent<AdManager>().ChangeState();
		}
	}

	public void FacebookButtonClicked(){
		OpenFacebookPage ();
	}

	public void LeaderboardButtonClicked(){
	}

	public void playerProgressButtonClicked(){
		Instantiate (PrefabsContainer.instance.PlayerAchievementsMenu);
		Destroy (transform.root.gameObject);
	}



	private static bool checkPackageAppIsPresent(string package)
	{
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
		// Calls the Android package manager through the Java bridge. It scans the installed
		// package list one entry at a time with size and get, and returns true on the first
		// package name that compares equal.
		AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
		int size = appList.Call<int>("size");
		for (int i = 0; i < size; i++)
		{
			AndroidJavaObject appInfo = appList.Call<AndroidJavaObject>("get", i);
			string packageNew = appInfo.Get<string>("packageName");
			if (packageNew.CompareTo(package) == 0)
			{
				return true;
			}
		}
		return false;
	}
	
	public static void OpenFacebookPage()
	{
		// The app link is used only when the Facebook app package is found; otherwise the web page
		// is opened.
		if (checkPackageAppIsPresent("com.facebook.katana")) {
			Application.OpenURL("fb://profile/000000000000000");
		}
		else {
			Application.OpenURL("https://www.facebook.com/example-game-studio/");
		}
		
	}

	public void languageButtonClicked(){
		Instantiate(PrefabsContainer.instance.LanguageSettings);
		Destroy (transform.root.gameObject);
	}


}
