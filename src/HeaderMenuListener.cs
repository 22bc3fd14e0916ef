/*
 * Drives the menu header bar, showing coins, player name and team flag from GameConstants, and
 * handling the header's buttons. Start loads the selected team into ControllerScript.team1 before
 * the flag sprite is chosen from it. The buttons open settings, store or profile prefabs from
 * PrefabsContainer, return to the main menu scene, or switch the AdManager on the "UI"-tagged
 * object to its more-games state. The enable and disable methods are called from outside to lock
 * or unlock the home and settings buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderMenuListener : MonoBehaviour {

	public  UILabel coinsLabel;
	public UILabel playerName;
    public UISprite flag;
	public GameObject homeButton;
	public GameObject settingButon;
	

	// Use this for initialization
	void Start () {
        // The team has to be loaded first, because team1 and the flag sprite below and in
        // updateCoins both read mySelectedTeam.
        GameConstants.loadMySelectedTeam();
        ControllerScript.team1 = GameConstants.mySelectedTeam;
		updateCoins ();
		coinsLabel.text = "" + GameConstants.getCoins ();
		playerName.text = "" + GameConstants.getPlayerName();
        flag.spriteName = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);

	}
	
	public void SubmitMyName() {
		Debug.Log ("name updated");
		// Copies the label text into this GameObject's name, and that name is then saved under the
		// "playerName" key.
		this.name = playerName.text;
		PlayerPrefs.SetString ("playerName", name);
		
	}
	public void changeMyName(){
		Debug.Log ("name changed");
	}
	public void updateCoins(){
		// The label bounces up from zero over 0.6 seconds and gets a second bounce to full size
		// after a one-second delay. ignoretimescale keeps both running while time scale is zero.
		iTween.ScaleFrom(coinsLabel.gameObject, iTween.Hash("x", 0.0f,
		                                           "y", 0.0f,
		                                           "z", 0,
		                                           "Time", 0.6f,
		                                           "ignoretimescale", true,
		                                           "EaseType", "easeOutBounce"));
		iTween.ScaleTo( coinsLabel.gameObject,iTween.Hash("x", 1,
		                                           "y", 1,
		                                           "z", 1,
		                                           "Time", 0.6f,
		                                           "ignoretimescale", true,
		                                           "EaseType","easeOutBounce",
		                                           "delay",1));
		coinsLabel.text = "" + GameConstants.getCoins ();
		playerName.text = "" + GameConstants.getPlayerName();
        flag.spriteName = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);
	}

	public void settingsButtonClicked(){
		Instantiate (PrefabsContainer.instance.SettingsMenu);
	}

	public void addCoinsButtonClicked(){
		// The tag check keeps a second store menu from opening while one is already open.
		if (GameObject.FindGameObjectWithTag ("StoreMenu") == null) {
			Instantiate (PrefabsContainer.instance.StoreMenu);
		}
	}
	public void updateProfileButtonClicked(){
		Instantiate (PrefabsContainer.instance.PlayerProfileMenu);

	}

	public void homeButtonClicked(){
		// Does nothing on the main menu or the post-custom menu, so those screens are not
		// reloaded.
		if ((MenuManager.state != MenuManager.MenuState.MAIN_MENU)&&(MenuManager.state !=MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)) {
			MenuManager.state=MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMainMenuScene ();
		}

	}
	public void enableHomeButton(){
		// The collider decides whether the button takes touches, and the default color shows its
		// state: white when enabled, grey when disabled.
		homeButton.GetComponent<BoxCollider> ().enabled=true;
		homeButton.GetComponent<UIButton> ().defaultColor=Color.white;

	}
	public void disableHomeButton(){
		homeButton.GetComponent<BoxCollider> ().enabled=false;
		homeButton.GetComponent<UIButton> ().defaultColor=Color.grey;
		
	}
	public void enableSettingButton(){
		settingButon.GetComponent<BoxCollider> ().enabled=true;
		// The settings button's rotation tween is switched on and off along with its collider.
		settingButon.GetComponent<TweenRotation>().enabled=true;
		settingButon.GetComponent<UIButton> ().defaultColor=Color.white;
		
	}
	public void disableSettingButton(){
		settingButon.GetComponent<BoxCollider> ().enabled=false;
		settingButon.GetComponent<TweenRotation>().enabled=false;
		settingButon.GetComponent<UIButton> ().defaultColor=Color.grey;
		
	}

    public void moreGamesButtonClicked()
    {
        GameObject ui = GameObject.FindGameObjectWithTag("UI");
        // With no "UI"-tagged object the ad state is left unchanged.
        if (ui != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
            
        }
    }
}
