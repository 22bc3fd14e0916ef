/*
 * Shows the tournament bracket as a row of cards, one per match, unlocking each card up to the
 * current match and pointing a pulsing arrow at it. Team picks come from GameModeManager's static
 * tournament state, which is filled on the first visit when no match has been played and no teams
 * were chosen. Next sets the opponent and opens the versus screen. Back asks for confirmation
 * through AlertDialogManager's static event, and a confirm resets the tournament and returns to
 * team selection.
 */
using System;
using UnityEngine;

public class TorunamentLevelsMenuManager : MonoBehaviour
{
	public GameObject arrowPointingCurrentMatch;	//points to current match to be played next
	public UILabel matchTitleLabel;					//to show match label
	public GameObject tournamentTeamContainer;		//empty game object which contains all teams 

	// Use this for initialization
	void Start()
	{
		if (GameModeManager.tournamentMatchNumber == 0 && GameModeManager.tornamentPlayingTeams.Count <= 0)
		{
			GameModeManager.tournamentRandomTeamSelection();
		}
		matchTitleLabel.text = GameModeManager.tournamentMatchTitle(GameModeManager.tournamentMatchNumber);
		iTween.ScaleFrom(matchTitleLabel.gameObject, iTween.Hash("x", 2, "y", 2, "isLocal", true, "Time", 0.7f, "EaseType", "easeOutBounce"));
		
		// Each container child is one card: child 0 is the flag, 1 the title, 2 and 3 hold a label
		// at their child 1, and 4 is the lock icon. The container needs at least
		// tournamentTotalMatches children.
		for (int i = 0; i < GameModeManager.tournamentTotalMatches; i++)
		{
			Transform child_singleCardTeam = tournamentTeamContainer.transform.GetChild(i);
			child_singleCardTeam.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = GameModeManager.tornamentPlayingTeams[i].ToString();
			child_singleCardTeam.GetChild(1).gameObject.GetComponent<UILabel>().text = GameModeManager.tournamentMatchTitle(i);

			// Cards up to and including the current match show team and skill and lose their lock;
			// later ones show dashes.
			if (i <= GameModeManager.tournamentMatchNumber) //if the match is going to played
			{
				Destroy(child_singleCardTeam.gameObject.transform.GetChild(4).gameObject); //destroy the lock icon
				child_singleCardTeam.GetChild(2).GetChild(1).gameObject.GetComponent<UILabel>().text = GameModeManager.tornamentPlayingTeams[i].ToString();
				child_singleCardTeam.GetChild(3).GetChild(1).gameObject.GetComponent<UILabel>().text = GameModeManager.tournamentTeamsSkillLevelPercentage(i);
			}
			else
			{
				child_singleCardTeam.GetChild(2).GetChild(1).gameObject.GetComponent<UILabel>().text = "---";
				child_singleCardTeam.GetChild(3).GetChild(1).gameObject.GetComponent<UILabel>().text = "---";
			}
		}

		Vector3 currentCardPosition = tournamentTeamContainer.transform.GetChild(GameModeManager.tournamentMatchNumber).GetChild(0).position;
		// The arrow sits 0.28 units left of the current card's flag, and the looping ScaleFrom
		// makes it pulse.
		arrowPointingCurrentMatch.transform.position = new Vector3(currentCardPosition.x - 0.28f, currentCardPosition.y, currentCardPosition.z);
		iTween.ScaleFrom(arrowPointingCurrentMatch.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "z", 0.5f,"loopType","loop","isLocal",true,"Time",0.6f));
	}

	//call it on next button clicked
	public void nextButtonClicked()
	{
		// team2 is one-based: a team at index 4 of getArrayOfTeams gives 5, and a team missing
		// from the array gives 0.
		ControllerScript.team2 = Array.IndexOf(ControllerScript.getArrayOfTeams(), GameModeManager.tornamentPlayingTeams[GameModeManager.tournamentMatchNumber]) + 1;
		Instantiate(PrefabsContainer.instance.VersusMenuPrefab);
		Destroy(transform.root.gameObject);
	}

	//call it when back button is clicked
	public void backButtonClicked()
	{
		AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.descriptionText = "are you sure you want to quit tournament ?";
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager.shouldShowCoinWidget = false;
		Instantiate(PrefabsContainer.instance.AlertDialogue);
	}
	
	private void QuitTournament()
	{
		GameModeManager.tournamentQuitAndResetStaticVariables();
		Instantiate(Resources.Load("Menus/TeamSelectMenu"));
		Destroy(transform.root.gameObject);
	}
	
	private void AlertDialogConfirmButtonClicked()
	{
		Debug.Log("onclick Event recieved in button listener");
		QuitTournament();
	}
	
	void OnDestroy()
	{
		Debug.Log("Removed From Listener");
		// Unsubscribing here keeps the static event from calling into a destroyed menu; a new
		// delegate with the same target and method matches the one added in backButtonClicked.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	}
}
