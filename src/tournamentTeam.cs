/// <summary>
/// A team's line in a world cup group table.
/// </summary>
public class tournamentTeam
{
	public string name;
	public int pointss;
	public int win;
	public int draw;
	public int lose;
}
