using System;
using UnityEngine;

/// <summary>
/// Worldcup group stage screen. Draws the player's group when no cup is under way, shows the group
/// table and starts the next group match.
/// </summary>
public class wcGroupStageMenu : MonoBehaviour {

	//group table rows: team name, points, won, drawn and lost matches
	public UILabel[] teamNameLabels;
	public UILabel[] pointsLabels;
	public UILabel[] winLabels;
	public UILabel[] drawLabels;
	public UILabel[] loseLabels;

	//name of the next group opponent
	public UILabel nextOpponentLabel;

	//play button, hidden once the group matches are played
	public GameObject playButton;

	void Start () {
		if(GameConstants.wcPlayingTeams.Count == 0) {
			drawGroup();
		}

		for(int i = 0; i < GameConstants.wcPlayingTeams.Count; i++) {
			tournamentTeam WorldcupTeam = (tournamentTeam)GameConstants.wcPlayingTeams[i];
			teamNameLabels[i].text = WorldcupTeam.name;
			pointsLabels[i].text = "" + WorldcupTeam.pointss;
			winLabels[i].text = "" + WorldcupTeam.win;
			drawLabels[i].text = "" + WorldcupTeam.draw;
			loseLabels[i].text = "" + WorldcupTeam.lose;
		}

		if(GameConstants.wcMatchNumber < GameConstants.wcTotalMatches) {
			nextOpponentLabel.text = nextOpponent().name;
		} else {
			playButton.SetActive(false);
		}
	}

	//the player's team first, then three other teams at random
	private void drawGroup() {
		addTeam(ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam));
		foreach(string team in GameModeManager.drawTeams(3)) {
			addTeam(team);
		}
		GameConstants.wcSavetournamentStaticVariablesValue();
	}

	private void addTeam(string name) {
		tournamentTeam WorldcupTeam = new tournamentTeam();
		WorldcupTeam.name = name;
		GameConstants.wcPlayingTeams.Add(WorldcupTeam);
	}

	//wcMatchNumber counts the group matches played, the player's team is row 0
	private tournamentTeam nextOpponent() {
		return (tournamentTeam)GameConstants.wcPlayingTeams[GameConstants.wcMatchNumber + 1];
	}

	//call it when play button is clicked
	public void playButtonClicked() {
		GameConstants.tournamentOppenentTeam = nextOpponent().name;
		ControllerScript.team2 = Array.IndexOf(ControllerScript.getArrayOfTeams(), GameConstants.tournamentOppenentTeam) + 1;
		Instantiate(PrefabsContainer.instance.VersusMenuPrefab);
		Destroy(transform.root.gameObject);
	}

	//call it when back button is clicked
	public void backButtonClicked() {
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}
}
