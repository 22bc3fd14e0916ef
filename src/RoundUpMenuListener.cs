using UnityEngine;

public class RoundUpMenuListener : MonoBehaviour
{
	public UILabel pTotHits;				//Player Total hits per round
	public UILabel pSuccessHits;			//Player success hits per round
	public UILabel pEffectivity;			//Player Effectivity per round
	public UILabel aiTotHits;				//AI Total hits per match
	public UILabel aiSuccessHits;			//AI success hits per match
	public UILabel aiEffectivity;			//AI Total effectivity %
	public UILabel ownTeamLabel;			//to show the team selection name (left side)
	public UILabel otherTeamLabel;			//to show Player Selected Team name(right side)
	public UISprite team1Flag;				//own team flag
	public UISprite team2Flag;				//other team flag
	public UILabel currentRoundLabel;		//to show current round playing/under going
	
	// Use this for initialization
	void Start()
	{
		GameConstants.isRoundOver = true;
		GameConstants.canPlay = false;
		currentRoundLabel.text = "" + GameConstants.currentRound;

		team1Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		ownTeamLabel.text = GameConstants.getPlayerName();
		otherTeamLabel.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
		
		otherTeamLabel.GetComponent<UILocalize>().key = otherTeamLabel.text;
		Localization.LoadAndSelect( Localization.language );

		//extracting details of player points
		pTotHits.text = "" + LevelManager.instance.plTotalHitsPerRound; // player to total hits
		pSuccessHits.text = "" + LevelManager.instance.plSuccessHitsPerRound;
		//effectivity => success hits*100/total hits
		if ( LevelManager.instance.plTotalHitsPerRound > 0)
		{
			LevelManager.instance.plEffectivityPerRound = ( LevelManager.instance.plSuccessHitsPerRound * 100 ) / LevelManager.instance.plTotalHitsPerRound;
		}
		pEffectivity.text = "" + LevelManager.instance.plEffectivityPerRound + "%";
		
		//extracting details of AI points
		aiTotHits.text = "" +  LevelManager.instance.aiTotalHitsPerRound; // ai total hits per round
		aiSuccessHits.text = "" +  LevelManager.instance.aiSuccessHitsPerRound;	
		//effectivity	
		if ( LevelManager.instance.aiTotalHitsPerRound > 0)
		{
			LevelManager.instance.aiEffectivityPerRound = ( LevelManager.instance.aiSuccessHitsPerRound * 100 ) / LevelManager.instance.aiTotalHitsPerRound;
		}
		aiEffectivity.text = "" + LevelManager.instance.aiEffectivityPerRound + "%";

		SoundEffectManager.instance.playBellSoundClip();
		SoundEffectManager.instance.stopCrowdSoundBG();
		BackgroundMusicController.instance.play();
	}

	//Called on resume button clicked 
	public void resumeButtonClicked()
	{
		GameConstants.isRoundOver = false;
		GameConstants.canPlay = true;

		LevelManager.instance.plTotalHitsPerRound = 0;
		LevelManager.instance.plSuccessHitsPerRound = 0;
		LevelManager.instance.plEffectivityPerRound = 0;

		LevelManager.instance.aiTotalHitsPerRound = 0;
		LevelManager.instance.aiSuccessHitsPerRound = 0;
		LevelManager.instance.aiEffectivityPerRound = 0;
		
		if (GameConstants.winStatus == GameConstants.WinStatus.TIMEOUT || GameConstants.winStatus == GameConstants.WinStatus.KO)
		{
			GameConstants.isGameEnded = true;
			Instantiate(Resources.Load("SubMenus/MatchSummary"));
		}
		else
		{
			LevelManager.cameraState = LevelManager.GameCameraState.PLAYING;
			playerCombat.playerCurrentState = playerCombat.playerState.idle;
			AiScript.enemyCurrentState = AiScript.enemyState.idle;
			GameConstants.resumeRecording();
			SoundEffectManager.instance.playCrowdSoundBG();
			BackgroundMusicController.instance.stop();
			AiAnimation.Share.stopAnimation("impact");
			playerAnimation.Share.stopAnimation("impact");
		}

		Destroy(transform.root.gameObject);
	}

	public void startRecording()
	{
		
	}
}
