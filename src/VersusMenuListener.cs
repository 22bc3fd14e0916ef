/*
 * Shows the two teams before a match. For a quick match it runs a short shuffle that keeps picking
 * a random opponent, plays a swipe sound, pops the flag and finally reveals the next button. Other
 * modes show the opponent already held in ControllerScript.team2. Back opens the menu for the
 * current game mode. Start applies the opponent's shorts texture and loads gameplay.
 */
using UnityEngine;
using System;

public class VersusMenuListener : MonoBehaviour
{	
	
	public UILabel team1Name;
	public UILabel team2Name;
	public UISprite team1Flag;
	public UISprite team2Flag;
	private  int randonmAnimationCount = 0;
	public AudioClip swipeSound;
	
	public GameObject nextButton;
	
	public Material	opponentsShortsMaterial;
	void Awake()
	{		
		// The next button stays hidden until the quick-match shuffle finishes.
		if(GameConstants.mode == GameConstants.GameMode.QUICK_MATCH)
		{
			nextButton.SetActive(false);
			selectRandomnTeamForQuickMatch();
		}else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH ){
			team2Name.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
			team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		}else if(GameConstants.mode == GameConstants.GameMode.WORLDCUP ){
			team2Name.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
			team2Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		}
		team1Name.text = ControllerScript.getTeamNameInt(ControllerScript.team1);
		team1Flag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		
	
	}
	
	public void backButtonClicked(){
		if(GameConstants.mode == GameConstants.GameMode.QUICK_MATCH)
		{	
			Instantiate(PrefabsContainer.instance.MainMenuPrefab);
		}
		else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH ){
			Instantiate(Resources.Load("Menus/TorunamentLevelsMenu"));
		}else if(GameConstants.mode == GameConstants.GameMode.LEAGUE ){
			Instantiate(Resources.Load("Menus/CountrySelectionMenu"));
		}else if(GameConstants.mode == GameConstants.GameMode.WORLDCUP ){	
			Instantiate(Resources.Load("Menus/wcGroupStage"));
		}
		Destroy(transform.root.gameObject);
		
	}
	
	public void startMatchButtonClicked(){
		// The texture is loaded by team index, so a team2 of 4 loads Textures/Shorts/Shorts_4. The
		// material is shared, so the change affects everything that uses it.
		opponentsShortsMaterial.mainTexture = Resources.Load("Textures/Shorts/Shorts_"+ControllerScript.team2) as Texture2D;
		ControllerScript.LoadGamePlayScene();
		Destroy(transform.root.gameObject);
	}
	
	private void selectRandomnTeamForQuickMatch(){
		
		// The shuffle counts at most 30 steps, rerolls included. Each shown pick waits 0.08
		// seconds, about 2.4 seconds in all, and the last pick stays in team2.
		if(randonmAnimationCount < 30){
			randonmAnimationCount ++;
			
			string[] _teams = ControllerScript.getArrayOfPlayingTeams();
			
			// Index 0 is never drawn, because the int range runs from 1 to length minus 1.
			int rndNum = UnityEngine.Random.Range(1,_teams.Length);
			ControllerScript.team2 = rndNum;
			// A draw that names the player's own team is redrawn at once and still counts as a
			// step.
			if(ControllerScript.getTeamNameInt(rndNum).Equals(ControllerScript.getTeamNameInt(ControllerScript.team1))){
				selectRandomnTeamForQuickMatch();
			}else{
			
			team2Flag.spriteName = ControllerScript.getTeamNameInt(rndNum);
			GameConstants.	OpponentPlayerName =	ControllerScript.getPlayerNameInt(rndNum);
			team2Name.text = ControllerScript.getTeamNameInt(rndNum);
			// The flag is set to zero scale and grown back to full in 0.05 seconds, giving a pop
			// on each pick.
			team2Flag.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
			iTween.  ScaleTo(team2Flag.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f));		
			
			GetComponent<AudioSource>().PlayOneShot(swipeSound);
			Invoke("selectRandomnTeamForQuickMatch",0.08f);
			}
					
		}else{
			
			nextButton.SetActive(true);
			iTween.  ScaleFrom(team2Name.gameObject,iTween.Hash("x",2,"y",2,"z",2,"Time",1,"EaseType","easeOutBounce"));	
		}
		
		
		
	}
}
