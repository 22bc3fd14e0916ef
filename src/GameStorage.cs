/*
 * Each list is stored under its own key. The key itself holds the row count, and key + index +
 * field suffix holds each field, so "wcSFTeams1_win" is the second row's wins. Saving only sets
 * PlayerPrefs values. Loading clears the target list first and then adds one new team per stored
 * row.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps the world cup's team lists in PlayerPrefs: each team's name, points, wins, draws and
/// losses, and loads them back into the lists of GameConstants.
/// </summary>
public class GameStorage
{
	public static void wcSave(ArrayList teams) { save("wcPlayingTeams", teams); }
	public static void wcSFSave(ArrayList teams) { save("wcSFTeams", teams); }
	public static void wcFinalSave(ArrayList teams) { save("wcFinalTeams", teams); }

	public static void wcLoad() { load("wcPlayingTeams", GameConstants.wcPlayingTeams); }
	public static void wcSFLoad() { load("wcSFTeams", GameConstants.wcSFTeams); }
	public static void wcFinalLoad() { load("wcFinalTeams", GameConstants.wcFinalTeams); }

	static void save(string key, ArrayList teams)
	{
		// Rows left over from an earlier, longer save stay in PlayerPrefs, but load stops at this
		// count and never reads them.
		PlayerPrefs.SetInt(key, teams.Count);
		for (int i = 0; i < teams.Count; i++)
		{
			// The cast throws if the list holds anything other than a tournamentTeam.
			tournamentTeam team = (tournamentTeam)teams[i];
			PlayerPrefs.SetString(key + i + "_name", team.name);
			PlayerPrefs.SetInt(key + i + "_points", team.pointss);
			PlayerPrefs.SetInt(key + i + "_win", team.win);
			PlayerPrefs.SetInt(key + i + "_draw", team.draw);
			PlayerPrefs.SetInt(key + i + "_lose", team.lose);
		}
	}

	static void load(string key, ArrayList teams)
	{
		teams.Clear();
		// With no count stored, the default of 0 leaves the list empty.
		int count = PlayerPrefs.GetInt(key, 0);
		for (int i = 0; i < count; i++)
		{
			tournamentTeam team = new tournamentTeam();
			team.name = PlayerPrefs.GetString(key + i + "_name");
			team.pointss = PlayerPrefs.GetInt(key + i + "_points");
			team.win = PlayerPrefs.GetInt(key + i + "_win");
			team.draw = PlayerPrefs.GetInt(key + i + "_draw");
			team.lose = PlayerPrefs.GetInt(key + i + "_lose");
			teams.Add(team);
		}
	}
}
