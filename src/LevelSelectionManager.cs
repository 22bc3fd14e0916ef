/// <summary>
/// The map and the opponent country chosen for a match.
/// </summary>
public class LevelSelectionManager
{
	public static readonly LevelSelectionManager instance = new LevelSelectionManager();

	public int selectedMapNumber;
	public string selectedOponentCountry;

	/// <summary>
	/// Map n (from 0) holds the next GameConstants.TOTAL_NUMBER_OF_TEAMS teams of the game's list.
	/// </summary>
	public string[] teamsForContinent(int mapNumber)
	{
		string[] teams = ControllerScript.getArrayOfTeams();
		int first = mapNumber * GameConstants.TOTAL_NUMBER_OF_TEAMS;
		int count = System.Math.Max(0, System.Math.Min(GameConstants.TOTAL_NUMBER_OF_TEAMS, teams.Length - first));
		string[] mapTeams = new string[count];
		System.Array.Copy(teams, first, mapTeams, 0, count);
		return mapTeams;
	}
}
