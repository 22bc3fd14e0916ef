using UnityEngine;

/// <summary>
/// The pause menu of a match: time stands still while it is open, and the pause ad is asked for.
/// </summary>
public class PauseMenuListener : MonoBehaviour {

	void Start () {
		Time.timeScale = 0;

		GameObject adManager = GameObject.FindGameObjectWithTag("UI");
		if (adManager != null) {
			AdConstants.currentState = AdConstants.States.OnPause;
			adManager.GetComponent<AdManager>().ChangeState();
		}
	}

	//call it when resume button is clicked
	public void resumeButtonClicked () {
		Time.timeScale = 1;
		HUDMenu.Share.ShowJoystick();
		Destroy(transform.root.gameObject);
	}

	//call it when main menu button is clicked
	public void mainMenuButtonClicked () {
		ControllerScript.LoadMainMenuScene();
	}
}
