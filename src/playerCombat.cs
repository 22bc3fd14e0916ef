/// <summary>
/// What the player's fighter is doing, shared by the fight's scripts.
/// </summary>
public class playerCombat
{
	public enum playerState
	{
		idle,
		Default_State,
		ROUND_VICTORY,
		ROUND_DEFEAT
	}

	public static playerState playerCurrentState;
}
