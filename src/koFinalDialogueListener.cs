/*
 * Shows the final knockout-tournament result. Awake, which runs before Start, copies the static
 * description into the label and pops the dialog body in from zero scale. Start then replaces that
 * text with the win or loss message, credits the tournament prize on a win and localises the
 * label. Both buttons save the tournament and set the sudden-death menu state before destroying
 * the dialog's root object.
 */
using UnityEngine;

public class koFinalDialogueListener : MonoBehaviour
{
				public static string descriptionText;
				public  UILabel descriptionLabel;
				public UILabel coinLabel;
				public static bool enableCloseButton;
				
				public GameObject closeButton;
				public GameObject alertBoxBody;
				
				public delegate void OnClickEvent ();
				
				public static event OnClickEvent AlertDialogConfirmButtonClicked;
				public static event OnClickEvent AlertDialogCancelButtonClicked;
				
				void Start ()
				{
			// A value of 1 marks a win. The coin label counts up to the prize, which is also added
			// to the balance here, so the prize is credited each time this dialog starts on a win.
			if (GameConstants.isSuddenMatchWinner == 1) {
									descriptionLabel.text = "congratulations!!! you win the knockout tournament";
				coinLabel.text =string.Empty +  GameConstants.coinsToWinSuddenDeathTournament;
				coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue=GameConstants.coinsToWinSuddenDeathTournament  ;
				GameConstants.updateCoins(GameConstants.getCoins () + GameConstants.coinsToWinSuddenDeathTournament);
						} else {
									descriptionLabel.text = "you are knocked out !!!";
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue=0;
			coinLabel.text="0";
						}
				descriptionLabel.GetComponent<UILocalize>().key=descriptionLabel.text;
				Localization.LoadAndSelect(Localization.language);
		}
				
				void Awake ()
				{
								descriptionLabel.text = descriptionText;
								
			iTween.ScaleFrom (alertBoxBody, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", .6f, "ignoretimescale", true));
				}
				
				public void closeButtonClicked ()
				{
								Debug.Log ("cancel button click");
				GameConstants.saveSuddenDeathTournament();
				MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
				// Unlike okButtonClicked, this also loads the main-menu scene.
				ControllerScript.LoadMainMenuScene();
				Destroy(transform.root.gameObject);
				}
				
				public void okButtonClicked ()
				{
								Debug.Log ("ok button taped on alertbox");
				GameConstants.saveSuddenDeathTournament();
				MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
								Destroy (transform.root.gameObject);
				}

	public void destory()
	{
		
		Destroy (transform.root.gameObject);
	}
}
