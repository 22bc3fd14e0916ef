using System;
using UnityEngine;

public class SummaryMenuManager : MonoBehaviour
{
	public UILabel title;		//contain either summary labels or half time
	public UILabel name_team1;	//to display name of team 1
	public UILabel name_team2;	//to display name of team 2
	public UILabel goals_team1;	//to display goal's label of team 1
	public UILabel goals_team2;	//to display goal's label of team 2
	public UISprite flag_team1;	//to display flag of team 1
	public UISprite flag_team2; //to display flag of team 2
	public GameObject content;	//Content Game Object which is to be enabled after some delay after appearing this menu
	public GameObject background;	//background image of this prefab

	private bool isHalfTime;

	void Awakes()
	{
		content.SetActive(false);
		title.text = "SUMMARY";
		GameObject uiObj = GameObject.FindGameObjectWithTag("UI");
		if(uiObj != null)
		{
			AdConstants.currentState = AdConstants.States.OnGameOver;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
	}

	// Use this for initialization
	void Start()
	{
		updateData();		//dislays the team names to the content
		
		iTween.ScaleFrom(background, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1, "EaseType", "easeOutBounce"));
		Invoke("showContent", 2);	//content game object is displayed after waiting for 2 seconds
		
		Debug.Log("////////////////////////////////////////////Name"+gameObject.name);
		content.SetActive(false);
		title.text = "SUMMARY";
		GameObject uiObj = GameObject.FindGameObjectWithTag("UI");
		if(uiObj != null)
		{
			AdConstants.currentState = AdConstants.States.OnGameOver;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
	}

	//call it to update data fro  team  names
	private void updateData()
	{

		name_team1.text = ControllerScript.getTeamNameInt(ControllerScript.team1);
		name_team2.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
		flag_team1.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team1);
		flag_team2.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		goals_team1.text = "" + GameStatsScript.ownTeamGoals;
		goals_team2.text = "" + GameStatsScript.otherTeamGoals;
	}

	//shows the content and the rate us dialog
	private void showContent()
	{
		content.SetActive(true);
		ControllerScript.displayRateUsDialog();
	}

	//call it on continue button clicked
	public void continueButtonClicked()
	{
		if (isHalfTime)
		{
			Time.timeScale = 1;
			Destroy(gameObject.transform.root.gameObject);
		}
		else
		{
			if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH)
			{
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Quick"));
			}
			else if (GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT)
			{
				Instantiate(Resources.Load("SubMenus/MatchEndMenu_Tournament"));
			}
			Destroy(gameObject.transform.root.gameObject);
		}
	}
}
