/*
 * Starts the game and checks the first screen: the ad settings read at start, the main menu scene
 * with an AdManager on the UI-tagged object, and the default player profile. A second test checks
 * the coins after a data clear.
 */
using UnityEngine;
using Xunit;

public class StartUpTests
{
	[Fact]
	public void FirstStartReadsTheAdPlistAndShowsTheMainMenu()
	{
		Game.Start();
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Studio", AdConstants.developerAccountLink);
		Assert.Equal("1+2+3", AdConstants.rewardVideoPref);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.NotNull(GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>());
		MainMenuListener menu = Game.Screen<MainMenuListener>();
		Assert.Equal("0", menu.coinsLabel.text);
		Assert.Equal("You", menu.playerName.text);
		Assert.Equal("USA", menu.flag.spriteName);
		Assert.Equal("You", Game.Screen<HeaderMenuListener>().playerName.text);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void ClearedDataStartsAgainWithFiveHundredCoins()
	{
		Game.Start();
		// A first start shows 0 coins, but restarting after this clear shows 500 on both the menu
		// and the header, so clearing the data grants the starting coins.
		Game.Run("tap MainMenuListener ClearAllPlayerPreference", "wait 1");
		Game.Restart();
		Assert.Equal("500", Game.Screen<MainMenuListener>().coinsLabel.text);
		Assert.Equal("500", Game.Screen<HeaderMenuListener>().coinsLabel.text);
	}
}
