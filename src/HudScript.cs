/*
 * Fills a UILabel with a team name when the object is named Team1Name or Team2Name. On the pause
 * button, it opens the pause menu and hides the joystick, but only while time is running.
 */
using UnityEngine;

public class HudScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(gameObject.name == "Team1Name"){
			gameObject.GetComponent<UILabel>().text = ControllerScript.getTeamNameInt (ControllerScript.team1);		
		}
		else if(gameObject.name == "Team2Name"){
			gameObject.GetComponent<UILabel>().text = ControllerScript.getTeamNameInt (ControllerScript.team2);		
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick () {
		if(gameObject.name.Equals("PauseButton") && Time.timeScale > 0f){
			Instantiate<GameObject>(PrefabsContainer.instance.PauseMenu);
			HUDMenu.Share.HideJoystick();
		}
	}
}
