using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mode being played and the state of a tournament: the teams drawn for it and the match
/// reached, counted from 0.
/// </summary>
public class GameModeManager
{
	public enum GameMode
	{
		QUICK_MATCH,
		TOURNAMENT,
		SUDDEN_DEATH,
		WORLDCUP
	}

	public static GameMode mode;

	public static ArrayList tornamentPlayingTeams = new ArrayList();
	public static int tournamentMatchNumber;

	public static int tournamentTotalMatches
	{
		get { return TorunametManagerScript.depthOfTournament; }
	}

	/// <summary>
	/// Draws one opponent for each match from the game's teams, leaving out the player's own.
	/// </summary>
	public static void tournamentRandomTeamSelection()
	{
		tornamentPlayingTeams.Clear();
		tornamentPlayingTeams.AddRange(drawTeams(tournamentTotalMatches));
	}

	/// <summary>
	/// Draws distinct teams at random from the game's teams, leaving out the player's own.
	/// </summary>
	public static List<string> drawTeams(int count)
	{
		List<string> teams = new List<string>(ControllerScript.getArrayOfTeams());
		teams.Remove(ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam));
		List<string> drawn = new List<string>();
		while (drawn.Count < count)
		{
			int index = Random.Range(0, teams.Count);
			drawn.Add(teams[index]);
			teams.RemoveAt(index);
		}
		return drawn;
	}

	public static string tournamentMatchTitle(int matchNumber)
	{
		int matchesLeft = tournamentTotalMatches - matchNumber;
		if (matchesLeft == 1)
			return "final";
		if (matchesLeft == 2)
			return "semi final";
		if (matchesLeft == 3)
			return "quarter final";
		return "round " + (matchNumber + 1);
	}

	/// <summary>
	/// Opponents get stronger match by match, up to 100% in the final.
	/// </summary>
	public static string tournamentTeamsSkillLevelPercentage(int matchNumber)
	{
		return "" + (50 + 50 * (matchNumber + 1) / tournamentTotalMatches) + "%";
	}

	public static void tournamentQuitAndResetStaticVariables()
	{
		tournamentMatchNumber = 0;
		tornamentPlayingTeams.Clear();
	}
}
