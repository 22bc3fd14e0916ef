/*
 * Static helpers shared by the menu and match scripts. The static fields carry the chosen teams,
 * mode flags and match outcome from one scene to the next, while PlayerPrefs holds settings and
 * counters that outlive the session. Scene changes go through the Load methods, which reset the
 * time scale and show a loading overlay before an asynchronous load. Team and player numbers kept
 * in team1 and team2 become display and sprite names through the numeric lookup switches, and the
 * counter kept by recordAMatchComplete feeds the rate-us check.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour
{
	//variables
	public static int team1, team2;
	public static string winningTeam;
	public static bool matchDraw;
	public static string myPlayerName = string.Empty;
	public static string tournamentPlaayingTeam = string.Empty;
	public static bool isTorunament;
	public static bool isRatesUS;
	public static int rateCount=1;
	public static bool isGameEnd = false;
	public static bool sprintEnabled;
	//---------------------------------------

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	//load gameplay scene
	public static void LoadGamePlayScene()
	{
		// Time.timeScale is global and survives scene changes, so resetting it here undoes a pause
		// left by the calling menu and keeps the new scene from starting frozen.
		Time.timeScale = 1;
		// The loading overlay is spawned before the asynchronous load begins so that it is on
		// screen while the scene streams in.
		Instantiate(PrefabsContainer.instance.LoadingMenu);
		Application.LoadLevelAsync("Wrestling_Match");
	}

	//load main menu scene
	public static void LoadMainMenuScene()
	{
		Time.timeScale = 1;
		Instantiate(PrefabsContainer.instance.LoadingMenu);
		Application.LoadLevelAsync("MainMenuScene");
	}
	//load victory scene
	public static void LoadVictoryMenuScene()
	{
		Time.timeScale = 1;
		Instantiate(PrefabsContainer.instance.LoadingMenu);
		Application.LoadLevelAsync("Victory Scene");
	}
	//tutorial
	public static void displayTutorial()
	{	
		// Opponent number 1 is fixed for the tutorial before the mode is switched and the match
		// scene loaded; team1 keeps whatever value it already holds.
		team2 = 1;
		GameConstants.mode = GameConstants.GameMode.TUTORIAL;
		LoadGamePlayScene();
	}

	public static void displayRateUsDialog()
	{
		// The test passes only when the stored match count is nonzero and even. After 2 or 4
		// recorded matches it goes on to check the rated flag; after 0 or 3 it does not. The count
		// is read from PlayerPrefs on each call.
		if( ControllerScript.totalNumberOfMatchesPlayed() != 0 && ControllerScript.totalNumberOfMatchesPlayed()%2==0 ){
			if (!hasUserRatedApp()) {
			}
		} else {
		}
	}
	
	public static string[] getArrayOfTeams(){
		
		// These 30 names are in the same order as the getTeamNameInt switch, so index i here
		// matches team number i + 1 (index 0 is team 1, USA).
		return new string[]{"USA","Mexico","Japan","Russia","Kazakistan","Cuba","Argentina","Germany",
			"Ukraine","Philippines","China","England","South Africa","Azerbaijan","Poland","Thailand",
			"Italy","Panama","Venezuela","Ireland","Dominican","South Korea","Uruguay","North Korea","Pakistan",
			"India","France","Indonesia","Spain","Nicaragua"};	
	}

	public static string[] getArrayOfPlayingTeams(){
		return new string[]{"France","USA","Mexico","Japan","Russia","Kazakistan","Cuba","Argentina","Germany"};
		
	}
	
	public static string[] getArrayOfPlayerNames(){
		return new string[]{"Francious","Ali","Jack","Shang","George","Ahmed","Angelo","Bruce","Craig"};		
	}

	public static bool isFacebookSharingEnabled()
	{
		// A missing key defaults to 1, so sharing counts as enabled until
		// toggleFacebookSharingOnOff stores another value. Any stored value other than 1 reads as
		// disabled.
		return PlayerPrefs.GetInt("FacebookSharing",1) == 1;
	}
	
	public static void toggleFacebookSharingOnOff(int flag)
	{
		PlayerPrefs.SetInt("FacebookSharing",flag);
		PlayerPrefs.Save();
	}

	public static bool isSoundOn()
	{
		// The same default-on rule applies here: sound is on until toggleSoundOnOff stores 0.
		return PlayerPrefs.GetInt("soundEnabled", 1) == 1;
		
	}
	public static void toggleSoundOnOff(bool shouldSoundEnabled)
	{

		// The stored flag and the shared music controller are changed in the same branch, so the
		// preference and what is heard stay in step. Save then writes the preferences to disk
		// immediately.
		if (shouldSoundEnabled) {
			PlayerPrefs.SetInt("soundEnabled",1);
			BackgroundMusicController.instance.play();
		} else {
			PlayerPrefs.SetInt("soundEnabled",0);
			BackgroundMusicController.instance.stop();
		}
		PlayerPrefs.Save();
	}

	public static BackgroundMusicController getBGMController()
	{
		// This finds the controller by tag on every call rather than using the static instance. It
		// needs an active object tagged BGMController that carries that component in the loaded
		// scene.
		return GameObject.FindGameObjectWithTag("BGMController").GetComponent<BackgroundMusicController>();
	}
	
	public static void userHasRatedApp()
	{
		PlayerPrefs.SetInt("isRatesUS",1);
		PlayerPrefs.Save();
	}
	
	public static bool hasUserRatedApp()
	{
		// Reads the isRatesUS key that userHasRatedApp sets; an absent key means not rated.
		return PlayerPrefs.GetInt("isRatesUS",0) == 1;
	}

	public static void submitScoreToLeaderBoard(int score, string leaderboard_key) {
	}
	
	public static void displayLeaderBoard(string leaderboard_key) {
	}
	
	
	public static int totalNumberOfMatchesPlayed(){
		// The MatchedPlayed key is shared with recordAMatchComplete, and the count is 0 before any
		// match is recorded.
		return PlayerPrefs.GetInt("MatchedPlayed",0);
	}
	
	public static void recordAMatchComplete() {
		
		// The count is read, incremented and written back. For example, 3 becomes 4, which then
		// passes the even-count test in displayRateUsDialog.
		int matchesPlayed = totalNumberOfMatchesPlayed();
		matchesPlayed++;		
		PlayerPrefs.SetInt("MatchedPlayed",matchesPlayed);
		PlayerPrefs.Save();
	}



	//Strings for social sharing
	public static string getSocialSharingMessage()
	{
		return "wow";
	}
	


	public static string getTeamNameInt(int TeamNumber)
	{
		// Numbers outside 1 to 30 match no case and return the empty string, so an unset team of 0
		// yields an empty sprite name.
		string TeamName = string.Empty;
		switch(TeamNumber)
		{
		case 1:
			TeamName = "USA";
			break;
		case 2:
			TeamName = "Mexico";
			break;
		case 3:
			TeamName = "Japan";
			break;
		case 4:
			TeamName = "Russia";
			break;
		case 5:
			TeamName = "Kazakistan";
			break;
		case 6:
			TeamName = "Cuba";
			break;
		case 7:
			TeamName = "Argentina";
			break;
		case 8:
			TeamName = "Germany";
			break;
		case 9:
			TeamName = "Ukraine";
			break;
		case 10:
			TeamName = "Philippines";
			break;
		case 11:
			TeamName = "China";
			break;
		case 12:
			TeamName = "England";
			break;
		case 13:
			TeamName = "South Africa";
			break;
		case 14:
			TeamName = "Azerbaijan";
			break;
		case 15:
			TeamName = "Poland";
			break;
		case 16:
			TeamName = "Thailand";
			break;
		case 17:
			TeamName = "Italy";
			break;
		case 18:
			TeamName = "Panama";
			break;
		case 19:
			TeamName = "Venezuela";
			break;
		case 20:
			TeamName = "Ireland";
			break;
		case 21:
			TeamName = "Dominican";
			break;
		case 22:
			TeamName = "South Korea";
			break;
		case 23:
			TeamName = "Uruguay";
			break;
		case 24:
			TeamName = "North Korea";
			break;
		case 25:
			TeamName = "Pakistan";
			break;
		case 26:
			TeamName = "India";
			break;
		case 27:
			TeamName = "France";
			break;
		case 28:
			TeamName = "Indonesia";
			break;
		case 29:
			TeamName = "Spain";
			break;
		case 30:
			TeamName = "Nicaragua";
			break;
		}

		return TeamName;
	}

	public static string getPlayerNameInt(int PlayerNumber)
	{
		// Covers 1 to 31; any other number, including 0, returns the empty string.
		string playerName = string.Empty;
		switch(PlayerNumber)
		{
		case 1:
			playerName = "Ali";
			break;
		case 2:
			playerName = "Jack";
			break;
		case 3:
			playerName = "Shang";
			break;
		case 4:
			playerName = "George";
			break;
		case 5:
			playerName = "Ahmed";
			break;
		case 6:
			playerName = "Ibrahim";
			break;
		case 7:
			playerName = "Bruce";
			break;
		case 8:
			playerName = "Craig";
			break;
		case 9:
			playerName = "Leo";
			break;
		case 10:
			playerName = "Xavi";
			break;
		case 11:
			playerName = "Angelo";
			break;
		case 12:
			playerName = "Shin";
			break;
		case 13:
			playerName = "Gabreil";
			break;
		case 14:
			playerName = "Marshal";
			break;
		case 15:
			playerName = "Rock";
			break;
		case 16:
			playerName = "Lehman";
			break;
		case 17:
			playerName = "Wills";
			break;
		case 18:
			playerName = "Shamaz";
			break;
		case 19:
			playerName = "Shah";
			break;
		case 20:
			playerName = "Brad";
			break;
		case 21:
			playerName = "Best";
			break;
		case 22:
			playerName = "Wesse";
			break;
		case 23:
			playerName = "Alok";
			break;
		case 24:
			playerName = "Bird";
			break;
		case 25:
			playerName = "Jackson";
			break;
		case 26:
			playerName = "Umaga";
			break;
		case 27:
			playerName = "Finch";
			break;	
		case 28:
			playerName = "Desai";
			break;	
		case 29:
			playerName = "Marsh";
			break;	
		case 30:
			playerName = "Amir";
			break;	
		case 31:
			playerName = "Shamaz";
			break;	
		}
		return playerName;
	}

	public static string getPlayerName()
	{
		// Falls back to the literal "Name" when no name has been saved.
		return PlayerPrefs.GetString("playerName", "Name");
	}



}
