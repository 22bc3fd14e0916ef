/// <summary>
/// The menu the player is on, kept across scenes so screens can tell where they were opened from.
/// </summary>
public class MenuManager
{
	public enum MenuState
	{
		READY,
		MAIN_MENU,
		FIGHT_MENU,
		CAREER_MENU,
		CUSTOMIZE_MENU,
		PLAYER_CUSTOM_MENU,
		PLAYER_POSTCUSTOM_MENU,
		PLAYER_GYM_MENU,
		LANGUAGE_MENU,
		VERSUS_MENU,
		SUDDEN_DEATH_MENU,
		WORLDCUP_MENU,
		WCKNOCKOUTS
	}

	public enum SubMenuState
	{
		MAIN_MENU,
		HOME,
		CUSTOM_PLAYER,
		SELECT_MODE_MENU
	}

	public static MenuState state;
	public static SubMenuState subState;
}
