using System;
using UnityEngine;

public class MoreGamesSlidingMenuManager : MonoBehaviour
{
	public UISprite knobArrowSprite;				//to play RotateTo animation when opening & closing sliding menu
	public GameObject slidingBackground;			//background for close menu/sliding menu
	public GameObject transparentBackgroudImage;		//To enablem disable transparent background layer
	public GameObject facebookButton;				//Facebook Spinner Menu
	public GameObject rateUsButton;					//Rate us Spinner Menu
	private bool	isMenuOpen;						//to know whether the closing menu is open or not
	GameObject joystick;
	// Use this for initialization
	void Awake()
	{
		Debug.Log("--->>> "+Application.loadedLevelName);
		if(Application.loadedLevelName.Equals("Football_Match"))
		{
			joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		}
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		closeSlidingMenu(true);			//boolean value is for animaiton true means yes
	}

	void Start()
	{

	}

	//Called when settings sprite is clicked
	public void knobArrowButtonClicked()
	{
		if (isMenuOpen == true)
		{
			closeSlidingMenu(true);
		}
		else
		{
			openSlidingMenu(true);
		}
	}

	//call it on facebook menu item clicked
	public void facebookButtonClicked()
	{
	}

	//call it on rat us menu item clicked
	public void rateusButtonClicked()
	{
		ControllerScript.hasUserRatedApp();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sportsgame"); 		// ABOUT RATE US POP-UP	
	}

	//animation => open the sliding menu ,,
	private void openSlidingMenu(bool animated)
	{
		Time.timeScale = 0;
		isMenuOpen = true;
		transparentBackgroudImage.SetActive(true);
		float animationTime = 0.7f;
		
		if (animated == false)
		{
			animationTime = 0;
		}

		iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0, "z", 180, "Time", 1, "isLocal", true,"ignoretimescale",true));
		iTween.MoveTo(slidingBackground, iTween.Hash("x", 28.18f, "y", 0, "z", 0, "Time", animationTime, "isLocal", true, "EaseType", "easeOutBounce", "oncomplete", "displayOtherButtons", "oncompletetarget", gameObject,"ignoretimescale",true));
		if(Application.loadedLevelName.Equals("Football_Match"))
		{
			joystick.SetActive(false);
		}
	}

	//animation => close the sliding menu
	private void closeSlidingMenu(bool animated)
	{
		Time.timeScale = 1;
		isMenuOpen = false;
		transparentBackgroudImage.SetActive(false);
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);

		float animationTime = 0.7f;
		
		if (animated == false)
		{
			animationTime = 0;
		}

		iTween.RotateTo(knobArrowSprite.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1, "isLocal", true,"ignoretimescale",true));
		iTween.MoveTo(slidingBackground, iTween.Hash("x",-334.9f , "y", 0, "z", 0, "Time", animationTime, "isLocal", true, "EaseType", "easeOutBounce","ignoretimescale",true));
		if(Application.loadedLevelName.Equals("Football_Match"))
		{
			joystick.SetActive(true);
		}
	}

	private void displayOtherButtons()
	{
		facebookButton.SetActive(true);
		rateUsButton.SetActive(true);

		//animation => displays the facebook and raate us buttons when slider menu is moved towards right side ,,
		iTween.ScaleFrom(facebookButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true,"ignoretimescale",true));
		iTween.ScaleFrom(rateUsButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true,"ignoretimescale",true));
	}
	void OnDestroy()
	{
		if(Application.loadedLevelName.Equals("Football_Match"))
		{
			joystick.SetActive(true);
		}
	}
}
