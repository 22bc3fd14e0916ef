using System;
using UnityEngine;

/// <summary>
/// Worldcup final dialogue. Show the confirmation dialog box. Show the respective coins count - won or lost alert.
/// </summary>
public class wcFinalDialogue : MonoBehaviour {

	//On alert dialog confirm ok button clicked
	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	//On alert dialog cancel button clicked
	public static event OnClickEvent AlertDialogCancelButtonClicked;
	//Instance variable description text
	public static string descriptionText;
	//enable close botton
	public static bool enableCloseButton;
	//diaolog description label
	public UILabel descriptionLabel;
	//display earn coins
	public UILabel coinLabel;
	//quit/close button 
	public GameObject closeButton;
	//dialog alert box body
	public GameObject alertBoxBody;

	/// <summary>
	/// Check the match result(won or lose) and display the message relatively
	/// </summary>
	void Start()
	{
		if(ControllerScript.winningTeam.Equals(ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam))) {
			descriptionLabel.text="congratulations!!! you win the worldcup";
			coinLabel.text=""+GameConstants.coinsToWinCup;
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsToWinCup;
			GameConstants.updateCoins(GameConstants.getCoins()+GameConstants.coinsToWinCup);
		} else {
			descriptionLabel.text="you are knocked out !!!";
			coinLabel.text=""+GameConstants.coinsToLooseCup;
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsToLooseCup;
			GameConstants.updateCoins(GameConstants.getCoins()+GameConstants.coinsToLooseCup);
		}
		descriptionLabel.GetComponent<UILocalize>().key = descriptionLabel.text;
		Localization.LoadAndSelect(Localization.language);
	}

	/// <summary>
	/// apply animation, set dialog description 
	/// </summary>
	void Awake()
	{	
		descriptionLabel.text=descriptionText;
		iTween.ScaleFrom(alertBoxBody,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"ignoretimescale",true));
	}
	/// <summary>
	/// Close button triggered, closed the dialog, move the user to previous screen
	/// </summary>
	public void closeButtonClicked()
	{
		Debug.Log("cancel button click");
		GameConstants.wcSavetournamentStaticVariablesValue();
		MenuManager.state = MenuManager.MenuState.WCKNOCKOUTS;
		ControllerScript.LoadMainMenuScene();
		Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// ok button clicked
	/// </summary>
	public void okButtonClicked()
	{
		GameConstants.wcSavetournamentStaticVariablesValue();
		MenuManager.state = MenuManager.MenuState.WCKNOCKOUTS;
		Destroy(transform.root.gameObject);
		Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// destory the dialog window
	/// </summary>
	public void destory()
	{
		Destroy(transform.root.gameObject);
	}
}
