/*
 * Fills the end-of-match screen from shared state. The player's name, the opponent's name and both
 * flags come from the team numbers in ControllerScript, and the result text comes from
 * LevelManager. It also signals the ad manager, stops recording, and marks the map level complete
 * after a won map match. The quit button picks the follow-up menu by game mode and then clears the
 * shared values.
 */
using UnityEngine;


public class KOMatchEndMenuListener : MonoBehaviour {
	public UILabel ownTeamLabel;
	public UILabel otherTeamLabel;
	public UISprite ownTeamSprite;
	public UISprite otherTeamSprite;
	public UILabel results;
	// Use this for initialization
	void Start () {
		print ("Winner is: "+GameConstants.winner);
		ownTeamLabel.text = GameConstants.getPlayerName();
		otherTeamLabel.text = ControllerScript.getPlayerNameInt (ControllerScript.team2);
		// The displayed text doubles as the localization key. Reloading the current language makes
		// UILocalize replace it with the translated string.
		otherTeamLabel.GetComponent<UILocalize> ().key = otherTeamLabel.text;
		Localization.LoadAndSelect (Localization.language);
		ownTeamSprite.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team1);
		otherTeamSprite.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team2);
		results.text = "result: "+LevelManager.instance.matchResults.ToLower();

		results.GetComponent<UILocalize> ().key = results.text;
		Localization.LoadAndSelect (Localization.language);


		GameObject adManager= GameObject.FindGameObjectWithTag("UI");

		if (null != adManager) {
			AdConstants.currentState = AdConstants.States.OnGameOver;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}

		GameConstants.stopRecording ();

		// When stars are enabled, a win always records 3 stars for the level number that was set
		// when the map level was reached.
		if(GameConstants.winner == GameConstants.Winner.PLAYER && (GameConstants.mode == GameConstants.GameMode.MAP_MATCH))
		{
			if(Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.IsStarsEnabled())
			{
				Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(GameConstants.MapLevelStar, 3);
			}else{
				Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(GameConstants.MapLevelStar);
			}
		}

	}

	public void restartButtonClicked(){
		Time.timeScale = 1;
		ControllerScript.LoadGamePlayScene ();
	}

	public void tellFriendButtonClicked(){

	}

	public void QuitMatchButtonClicked(){
		Time.timeScale = 1;

		// Quick match and map match share one end menu. Any other mode spawns nothing, but the
		// values are still cleared and this screen destroyed.
		if (GameConstants.mode == GameConstants.GameMode.QUICK_MATCH) {
			Instantiate(PrefabsContainer.instance.QuickMatchEndMenuManager);
		} else if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH){
			Instantiate(PrefabsContainer.instance.QuickMatchEndMenuManager);
		}else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH){
			Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
		}else if(GameConstants.mode == GameConstants.GameMode.WORLDCUP){
			Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));
		}

		GameConstants.clearAllValues ();
		Destroy (transform.root.gameObject);
	}
}
