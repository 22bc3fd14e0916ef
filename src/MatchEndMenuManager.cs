using System;
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class MatchEndMenuManager : MonoBehaviour
{
	public UILabel[] playerPointsLabel;	//it contains all rounds points of player 
	public UILabel[] AIPointsLabel;		//it contains all rounds points of Ai Player
	public UILabel totalPlayerPointsLabel;			//to show total points of player
	public UILabel totalAIPointsLabel;				//to show total points of AI Player
	public UILabel ownTeamLabel;					//to Show Own Team Name 
	public UILabel otherTeamLabel;					//to show Other Team name
	public UISprite ownTeamSprite;					//to show own Team sprites 
	public UISprite otherTeamSprite;				//to show other Team Sprite / Flag
	public GameObject[] Hidelables;
	public UILabel results;	// to show the result of match, either win or loose

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
		{
			for (int i=0; i<Hidelables.Length; i++)
			{
				Hidelables[i].SetActive(false);
			}
		}
		else
		{
			for (int i=0; i<GameConstants.plRoundPoints.Count; i++)
			{
				playerPointsLabel[i].text = ""+ GameConstants.plRoundPoints[i].ToString("f1");
				AIPointsLabel[i].text = ""+ GameConstants.aiRoundPoints[i].ToString("f1");
				print("/////sRound points of player: "+GameConstants.plRoundPoints[i]);
			}
		}
		
		totalPlayerPointsLabel.text = GameConstants.totalPlayerPoints.ToString("f1");
		totalAIPointsLabel.text = GameConstants.totalAIPoints.ToString("f1");
		ownTeamLabel.text = GameConstants.getPlayerName();
		otherTeamLabel.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
		otherTeamLabel.GetComponent<UILocalize>().key = otherTeamLabel.text;
		
		Localization.LoadAndSelect(Localization.language);
		ownTeamSprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		otherTeamSprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		results.text = "result: "+LevelManager.instance.matchResults.ToLower();
		results.GetComponent<UILocalize>().key = results.text;
		Localization.LoadAndSelect(Localization.language);
		
		if (GameConstants.winner == GameConstants.Winner.PLAYER)
		{
			if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH){
				if(LevelsMap.IsStarsEnabled()){
					LevelsMap.CompleteLevel(GameConstants.MapLevelStar, 2);
				}
				else{
					LevelsMap.CompleteLevel(GameConstants.MapLevelStar);
				}
			}
			AiScript.enemyCurrentState = AiScript.enemyState.ROUND_DEFEAT;
			playerCombat.playerCurrentState = playerCombat.playerState.ROUND_VICTORY;
		}
		else if (GameConstants.winner == GameConstants.Winner.AI)
		{
			AiScript.enemyCurrentState = AiScript.enemyState.ROUND_VICTORY;
			playerCombat.playerCurrentState = playerCombat.playerState.ROUND_DEFEAT;
		}
		else
		{
			//DRAW CASE
		}

		GameConstants.stopRecording();
		ControllerScript.displayRateUsDialog();
	}

	//on restart button click 
	public void restartButtonClicked()
	{
		Time.timeScale = 1;
		ControllerScript.LoadGamePlayScene();
	}

	public void tellFriendButtonClicked()
	{

	}

	public void QuitMatchButtonClicked()    //Back
	{
		Time.timeScale = 1;
		if (GameConstants.mode == GameConstants.GameMode.QUICK_MATCH)
		{
			Instantiate(PrefabsContainer.instance.QuickMatchEndMenuManager);

		}
		if(GameConstants.mode == GameConstants.GameMode.MAP_MATCH){
			Instantiate(PrefabsContainer.instance.QuickMatchEndMenuManager);
		}
		else if (GameConstants.mode == GameConstants.GameMode.TOURNAMENT)
		{
			Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
		}
		else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP)
		{
			Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));
		}

		GameConstants.clearAllValues();
		Destroy(transform.root.gameObject);
	}
}
