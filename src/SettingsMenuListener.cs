/*
 * Drives a settings popup that scales in when created, cycles the interface language through
 * GameConstants.lang and saves the chosen index on close, and keeps the sound button's sprite in
 * step with the sound setting. The same script also serves standalone buttons, where OnClick picks
 * an action from the GameObject's name, and a RemoveAds instance removes itself when ads are off.
 * The tutorial prompt subscribes to AlertDialogManager's static confirm event and drops that
 * subscription once the confirm arrives.
 */
using System;
using UnityEngine;

public class SettingsMenuListener : MonoBehaviour
{

	public UILabel languageLabel;
	public GameObject 	settingBody;	//this is the body of setting menu on which soundbutton is appended
	public GameObject 	soundButton;	//this is the gamesound button	

	private GameObject musicTitle;
	/// <summary>
	/// Position in GameConstants.lang; Start overwrites it with the saved value, and
	/// closeButtonClicked writes it back.
	/// </summary>
	int languageIndex=0;

	public void  langUp (){
	
		// Steps forward and wraps: with three languages, index 2 goes back to 0.
		if (languageIndex < GameConstants.lang.Length -1) {
			languageIndex++;
			Localization.language = GameConstants.lang[languageIndex];
		} else {
			languageIndex = 0;		Localization.language = GameConstants.lang[languageIndex];
			
		}
		
	}



	public void  langDown (){
	
		// Steps backward and wraps: with three languages, index 0 goes to 2.
		if (languageIndex > 0) {
			languageIndex--;
			Localization.language = GameConstants.lang[languageIndex];
		} else {
			languageIndex = GameConstants.lang.Length-1;		Localization.language = GameConstants.lang[languageIndex];
			
		}
		
	}

	void Awake()
	{
		// ignoretimescale lets the scale-in play even while Time.timeScale is 0.
		iTween.ScaleFrom(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f,"ignoretimescale",true, "EaseType", "easeOutBounce"));
		
	}
	
	// Use this for initialization
	void Start()
	{
		languageIndex = GameConstants.loadMyLanguage();
		
		if ((ControllerScript.isSoundOn()))
		{
			soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
			soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
		}
		else
		{
			soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
			soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
		}
		
		musicTitle = GameObject.FindGameObjectWithTag("music");
		// A RemoveAds button has no use when ads are not shown, so its whole object is destroyed.
		if (gameObject.name.Equals("RemoveAds"))
		{
		if (GameConstants.shouldDisplayAds() == false)
			{
				Destroy(gameObject);
			}
		}
	}

	public void gameSoundOnOff()
	{
		// The sprite name, set in Start from ControllerScript.isSoundOn, serves as the toggle's
		// state; normalSprite is changed along with it so the button's idle image matches.
		if (soundButton.GetComponent<UISprite>().spriteName == "Btn_ON")
		{
			soundButton.GetComponent<UISprite>().spriteName = "Btn_OFF";
			soundButton.GetComponent<UIButton>().normalSprite = "Btn_OFF";
			ControllerScript.toggleSoundOnOff(false);
		}
		else
		{
			soundButton.GetComponent<UISprite>().spriteName = "Btn_ON";
			soundButton.GetComponent<UIButton>().normalSprite = "Btn_ON";
			ControllerScript.toggleSoundOnOff(true);
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
	public void closeButtonClicked()
	{
		
		GameConstants.saveMyLanguage(languageIndex);
		
		Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// One handler for several buttons: the GameObject's name picks the action, and any other name
	/// does nothing.
	/// </summary>
	void OnClick()
	{
		if (gameObject.name.Equals("FacebookButton"))
		{
			Application.OpenURL(GameConstants.shareFacebook);
		}
		else if (gameObject.name.Equals("RateUsButton"))
		{
			Application.OpenURL(GameConstants.ratepopubUrl); 		// ABOUT RATE US POP-UP
		}
		else if (gameObject.name.Equals("MusicButton"))
		{
			if (gameObject.GetComponent<UISprite>().spriteName == "Btn_ON")
			{
				gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
				ControllerScript.toggleSoundOnOff(false);
			}
			else
			{
				gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
				ControllerScript.toggleSoundOnOff(true);
			}
		}
		else if (gameObject.name.Equals("FacebookShareButton"))
		{
			if (gameObject.GetComponent<UISprite>().spriteName == "Btn_ON")
			{
				gameObject.GetComponent<UISprite>().spriteName = "Btn_OFF";
				ControllerScript.toggleFacebookSharingOnOff(0);
			}
			else
			{
				gameObject.GetComponent<UISprite>().spriteName = "Btn_ON";
				ControllerScript.toggleFacebookSharingOnOff(1);
			}
		}
	}

	public void showTutorialButton()
	{
		// The handler removes itself in AlertDialogConfirmButtonClicked; removal with a new
		// delegate works because delegates compare equal by target and method.
		AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.descriptionText = "need more training?";
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager.shouldShowCoinWidget = false;
		Instantiate(PrefabsContainer.instance.AlertDialogue);
	}
	
	public void moreGamesButtonClicked()
	{
		GameObject uiObj = GameObject.FindGameObjectWithTag("UI");
		if(uiObj != null)
		{
			// The state is set before ChangeState so AdManager acts on the more-games state.
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
	}
	
	private void AlertDialogConfirmButtonClicked()
	{
		ControllerScript.displayTutorial();
		
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	}
}
