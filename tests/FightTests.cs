/*
 * Plays quick matches, the tutorial and the victory scene through Game's typed commands, then
 * checks the fight's numbers: damage per hit, life bars, coins paid, round points and the end
 * screens. Each test boots a fresh game with Game.Start, so saved data and statics begin anew.
 * StartQuickMatch walks from the main menu into the ring, and the waits between taps give each
 * screen time to appear before the next command reaches it. Most tests then set GameConstants,
 * LevelManager counters or the AI's timer directly, which steers the fight to a known state before
 * they check it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
	/// <summary>
	/// Coins, round count and round length are set inside the before action, which Game.Boot runs
	/// before GameSetup.Start, so the game starts with them. The very long default round time keeps
	/// a round from ending on the clock while a test plays.
	/// </summary>
	static void StartQuickMatch(int coins = 500, int rounds = 3, int roundTime = 1000000000)
	{
		Game.Start(() =>
		{
			PlayerPrefs.SetInt("COINS_KEY", coins);
			GameConstants.totRounds = rounds;
			GameConstants.totTime = roundTime;
		});
		// Three taps, each followed by a wait, lead from quick start through the versus screen and
		// the warm-up into the match scene.
		Game.Run("tap MainMenuListener quickStartButtonClicked", "wait 3",
			"tap VersusMenuListener startMatchButtonClicked", "wait 2",
			"tap WarmUpPlayersMenuManager startMatchButtonClicked", "wait 3");
	}

	/// <summary>
	/// Jabs with the left button until the opponent's life reaches zero. The loop stops after at
	/// most forty jabs, so a fight that never empties the bar ends instead of hanging. The final
	/// wait gives the knockout end screen time to appear.
	/// </summary>
	static void KnockOutOpponent()
	{
		for (int i = 0; i < 40 && GameConstants.enemyLife > 0; i++)
			Game.Run("tap ActionSwipeListener leftButtonTapped", "wait 1");
		Game.Run("wait 8");
	}

	[Fact]
	public void QuickMatchWonByKnockoutPaysTheWinAndCountsIt()
	{
		StartQuickMatch();
		Assert.Equal("Wrestling_Match", Application.loadedLevelName);
		KnockOutOpponent();
		Assert.Equal("result: win", Game.Screen<KOMatchEndMenuListener>().results.text);
		Game.Run("tap KOMatchEndMenuListener QuitMatchButtonClicked", "wait 2");
		Assert.Equal("reward", Game.Screen<QuickMatchEndMenuManager>().winBonusLabel.text);
		// 500 starting coins plus the 40 this win pays; the main menu's label must show the same
		// 540 after resume.
		Assert.Equal(540, GameConstants.getCoins());
		Assert.Equal(1, GameConstants.totalNumberOfMatchesWon());
		Game.Run("tap QuickMatchEndMenuManager MoreGamesButtonCLicked");
		Assert.Equal(AdConstants.States.OnMoreGames, AdConstants.currentState);
		Game.Run("tap QuickMatchEndMenuManager ResumeButtonClicked", "wait 2");
		Assert.Equal("540", Game.Screen<MainMenuListener>().coinsLabel.text);
		// No error may be recorded anywhere along the whole path, from the fight to the main menu.
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void PlayerKnockedOutLosesTheMatchAndEarnsNothing()
	{
		StartQuickMatch();
		// Six hits of 16.666666 leave a hundred-thousandth of a point: the bar is empty, and it is a knockout.
		GameConstants.ENEMY_STRENGTH_VALUE = 75;
		// The player gives no input here, so only the AI's hits can empty the player's bar within
		// this wait.
		Game.Run("wait 60");
		Assert.Equal(0, GameConstants.playerLife);
		Assert.Equal(6, LevelManager.instance.aiSuccessHitsPerRound);
		Assert.Equal(GameConstants.Winner.AI, GameConstants.winner);
		Assert.Equal(GameConstants.WinStatus.KO, GameConstants.winStatus);
		Assert.Equal("result: loss", Game.Screen<KOMatchEndMenuListener>().results.text);
		Game.Run("tap KOMatchEndMenuListener QuitMatchButtonClicked", "wait 2");
		Assert.Equal("match loss", Game.Screen<QuickMatchEndMenuManager>().winBonusLabel.text);
		Assert.Equal(500, GameConstants.getCoins());
		Assert.Equal(1, GameConstants.totalNumberOfMatchesPlayed());
		Assert.Equal(0, GameConstants.totalNumberOfMatchesWon());

		// Restart from the end screen clears the win status and returns to the warm-up screen, not
		// to the main menu.
		Game.Run("tap QuickMatchEndMenuManager RestartButtonClicked", "wait 1");
		Assert.Null(Game.Screen<QuickMatchEndMenuManager>());
		Assert.Equal(GameConstants.WinStatus.NONE, GameConstants.winStatus);
		Assert.NotNull(Game.Screen<WarmUpPlayersMenuManager>());
	}

	[Fact]
	public void EveryActionIsThrownAndLandsOrIsBlocked()
	{
		StartQuickMatch();
		// A large attack delay keeps the AI from attacking, so only the player's seven actions
		// change the bars.
		AiScript.instance.timeForNextAttack = 1000;
		foreach (string action in new[] { "leftButtonTapped", "rightButtonTapped", "leftSwipedUp", "rightSwipedUp", "leftSwipedSideways", "rightSwipedSideways", "doubleTapped" })
			Game.Run("tap ActionSwipeListener " + action, "wait 1");
		LevelManager match = LevelManager.instance;
		Assert.Equal(7, match.plTotalHitsPerRound);
		Assert.True(match.plSuccessHitsPerRound > 0);
		// Each landed hit takes 40 * playerAttackRatio / 60 * 10 off a full bar of 100. Only
		// landed hits appear in the formula, so blocked actions must cost the opponent nothing.
		// Two decimal places of tolerance absorb float rounding.
		Assert.Equal(100 - match.plSuccessHitsPerRound * 40 * GameConstants.playerAttackRatio / 60 * 10, GameConstants.enemyLife, 2);
		Assert.True(Game.Screen<HUDMenu>().enemyLifeBar.value < 1);

		// Full combo stamina lets the combo fire. Its expected damage uses a factor of 20 where a
		// normal hit uses 10, so it counts as two hits, and it must use up some stamina.
		GameConstants.playerComboStamina = 1;
		float life = GameConstants.enemyLife;
		Game.Run("tap ActionSwipeListener comboButtonClicked", "wait 3");
		Assert.Equal(life - 40 * GameConstants.playerAttackRatio / 60 * 20, GameConstants.enemyLife, 2);
		Assert.True(GameConstants.playerComboStamina < 1);
	}

	[Fact]
	public void APunchAndTheOpponentsPunchThrownTogetherEachTakeTheirOwnDamage()
	{
		StartQuickMatch();
		// Per-hit damage for each side is computed from the live constants, so the checks follow
		// whatever values the game loaded. Only the player's side carries the attack ratio.
		float playerDamage = GameConstants.PLAYER_STRENGTH_VALUE * GameConstants.playerAttackRatio / GameConstants.ENEMY_DEFENCE_VALUE * 10;
		float opponentDamage = GameConstants.ENEMY_STRENGTH_VALUE / GameConstants.PLAYER_DEFENCE_VALUE * 10;
		LevelManager match = LevelManager.instance;
		for (int i = 0; i < 4; i++)
		{
			// The AI's timer is zeroed before every punch, so the AI attacks in the same exchange
			// and both sides can land a hit.
			AiScript.instance.timeForNextAttack = 0;
			Game.Run("tap ActionSwipeListener leftButtonTapped", "wait 1");
			Assert.Equal(100 - match.plSuccessHitsPerRound * playerDamage, GameConstants.enemyLife, 2);
			Assert.Equal(100 - match.aiSuccessHitsPerRound * opponentDamage, GameConstants.playerLife, 2);
		}
		Assert.True(match.plSuccessHitsPerRound > 0 && match.aiSuccessHitsPerRound > 0);
	}

	[Fact]
	public void APunchWithoutStaminaIsBlockedAndTheOpponentHitsBack()
	{
		StartQuickMatch();
		GameConstants.playerStamina = 0;
		Game.Run("tap ActionSwipeListener rightButtonTapped", "wait 1");
		Assert.Equal(100, GameConstants.enemyLife);
		Assert.Equal(0, LevelManager.instance.plSuccessHitsPerRound);

		Game.Run("wait 10");
		Assert.True(LevelManager.instance.aiSuccessHitsPerRound > 0);
		// Each opponent hit costs 60 / 45 * 10, about 13.33 points, so the life lost divided by
		// that must be a whole number of hits. For example, two hits leave 73.33 and give 2.000.
		float hitsTaken = (100 - GameConstants.playerLife) / (60f / 45 * 10);
		Assert.True(hitsTaken >= 1);
		Assert.Equal(System.Math.Round(hitsTaken), hitsTaken, 3);
	}

	[Fact]
	public void BoughtEnergyIsAddedOnceAndTooFewCoinsOpenTheDialog()
	{
		// 150 coins cover one energy buy of 100 and leave 50. The next energy buy then lacks 50,
		// which the dialog shows, while the stamina buy still fits and leaves 30.
		StartQuickMatch(150);
		GameConstants.playerLife = 20;
		Game.Run("tap HUDMenu energyGainButtonClicked", "wait 1");
		// Opening the energy offer pauses the fight with a time scale of zero.
		Assert.Equal(0, Time.timeScale);
		// Two short waits show that the 20 points of life are added on one frame and not again on
		// the next.
		Game.Run("tap HUDMenu energyBuyButton", "wait 0.04");
		Assert.Equal(40, GameConstants.playerLife, 0);
		Game.Run("wait 0.04");
		Assert.Equal(40, GameConstants.playerLife, 0);
		Assert.Equal(50, GameConstants.getCoins());

		GameConstants.playerStamina = 10;
		Game.Run("tap HUDMenu staminaGainButtonClicked", "tap HUDMenu energyBuyButton", "wait 1");
		Assert.Equal("50", Game.Screen<InsufficientAmountDialogListener>().neededCoinsLabel.text);
		Game.Run("tap InsufficientAmountDialogListener closeButtonClicked", "tap HUDMenu staminaBuyButton", "wait 1");
		Assert.Equal(30, GameConstants.getCoins());
		Assert.True(GameConstants.playerStamina >= 50);
	}

	[Fact]
	public void PauseStopsTheFightShowsThePauseAdAndResumesOrLeavesForTheMainMenu()
	{
		StartQuickMatch();
		HUDMenu hud = Game.Screen<HUDMenu>();
		(string, float, float) fight = (hud.RoundTime.text, GameConstants.playerLife, GameConstants.enemyLife);
		// Capture collects the game's console output during the pause, including the line the
		// interstitial ad prints.
		string printed = Game.Capture(() => Game.Run("tap PauseButton OnClick", "wait 5"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(AdConstants.States.OnPause, AdConstants.currentState);
		Assert.Contains("Chartboost interstitial shown: Default", printed);
		// Five seconds into the pause, the clock and both lives still match the values read just
		// before it.
		Assert.Equal(fight, (hud.RoundTime.text, GameConstants.playerLife, GameConstants.enemyLife));
		Assert.Null(GameObject.FindGameObjectWithTag("Joystick"));

		Game.Run("tap PauseMenuListener resumeButtonClicked", "wait 5");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Joystick"));
		Assert.Null(Game.Screen<PauseMenuListener>());
		// After resume the round clock has moved on, and the AI has thrown at least one hit.
		Assert.NotEqual(fight.Item1, hud.RoundTime.text);
		Assert.True(LevelManager.instance.aiTotalHitsPerRound > 0);

		// Leaving for the main menu from the pause must restore the time scale of 1 that the pause
		// set to zero.
		Game.Run("tap PauseButton OnClick", "wait 1", "tap PauseMenuListener mainMenuButtonClicked", "wait 2");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Game.Screen<MainMenuListener>());
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void RoundsAreScoredTenNineOrTenAllAndTheLastEndsOnPoints()
	{
		// Three-second rounds make each round end on the clock within the four-second waits below.
		// The AI is held back, so no hits change the counts the test writes.
		StartQuickMatch(rounds: 3, roundTime: 3);
		LevelManager match = LevelManager.instance;
		AiScript.instance.timeForNextAttack = 1000;
		GameConstants.totTime = 1000000000;
		int[][] hits = { new[] { 3, 1 }, new[] { 1, 3 }, new[] { 2, 2 } };
		foreach (int[] round in hits)
		{
			// Each round's landed-hit counts are written directly with both lives back at 100, so
			// only the counts decide the round: 3 to 1, then 1 to 3, then 2 to 2.
			match.plSuccessHitsPerRound = round[0];
			match.aiSuccessHitsPerRound = round[1];
			GameConstants.playerLife = GameConstants.enemyLife = 100;
			Game.Run("wait 4");
			Assert.NotNull(Game.Screen<RoundUpMenuListener>());
			// Only the first two rounds are resumed here, and each must leave the match undecided.
			// The third round's screen ends the match.
			if (round != hits[2])
			{
				Assert.Equal(GameConstants.WinStatus.NONE, GameConstants.winStatus);
				Game.Run("tap RoundUpMenuListener resumeButtonClicked", "wait 1");
				match.currentSecond = 1;
			}
		}
		// The round winner scores 10 and the loser 9, and a tied round gives 10 each. That makes
		// 29 against 29, a draw on points after the last round.
		Assert.Equal(new float[] { 10, 9, 10 }, GameConstants.plRoundPoints);
		Assert.Equal(new float[] { 9, 10, 10 }, GameConstants.aiRoundPoints);
		Assert.Equal(GameConstants.WinStatus.TIMEOUT, GameConstants.winStatus);
		Assert.Equal(GameConstants.Winner.DRAW, GameConstants.winner);
		Assert.True(ControllerScript.matchDraw);

		// Resuming from the last round's screen opens the match end screen showing the draw.
		// Quitting it must open exactly one quick-match end menu.
		Game.Run("tap RoundUpMenuListener resumeButtonClicked", "wait 1");
		Assert.Equal("result: draw", Game.Screen<MatchEndMenuManager>().results.text);
		Game.Run("tap MatchEndMenuManager QuitMatchButtonClicked", "wait 2");
		Assert.Single(Object.FindObjectsOfType<QuickMatchEndMenuManager>());
		Assert.Equal(1, GameConstants.totalNumberOfMatchesPlayed());
	}

	[Fact]
	public void TutorialAsksForEachMoveUntilItIsDone()
	{
		Game.Start();
		// The tutorial needs no saved data. Each move is followed by a four-second wait, long
		// enough for the next instruction to appear.
		Game.Run("tap MainMenuListener playTutorial", "wait 8");
		TutorialMenuManager lesson = Game.Screen<TutorialMenuManager>();
		Assert.Equal("Tap, To Perform Jab!", lesson.instructionLabel.text);
		foreach (string move in new[] { "leftButtonTapped", "rightButtonTapped", "leftSwipedUp", "rightSwipedUp", "rightSwipedSideways", "leftSwipedSideways", "doubleTapped" })
			Game.Run("tap ActionSwipeListener " + move, "wait 4");
		Assert.Equal("Tap this button to perform a Power hit !", lesson.instructionLabel.text);
		// The twelve-second wait comes before the power hit. The AI must not throw a single hit
		// during the whole lesson.
		Game.Run("wait 12", "tap ActionSwipeListener comboButtonClicked", "wait 4");
		Assert.Equal("Thats it for NOW !!!", lesson.instructionLabel.text);
		Assert.Equal(0, LevelManager.instance.aiTotalHitsPerRound);
		// Closing the lesson marks the tutorial unlocked and returns to the main menu.
		Game.Run("tap TutorialMenuManager closeButtonCliced", "wait 2");
		Assert.True(GameConstants.isItemUnlocked("Tutorial"));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void VictorySceneShowsTheTournamentsFinalDialogue()
	{
		// The sudden-death winner flag is set before boot and the menu state after it, both before
		// the victory scene loads. The saved coins must then equal the tournament's prize exactly.
		Game.Start(() => GameConstants.isSuddenMatchWinner = 1);
		MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
		ControllerScript.LoadVictoryMenuScene();
		Game.Run("wait 2");
		Assert.Equal("Victory Scene", Application.loadedLevelName);
		Assert.NotNull(Game.Screen<koFinalDialogueListener>());
		Assert.Equal(GameConstants.coinsToWinSuddenDeathTournament, GameConstants.getCoins());
		Game.Run("tap PlayerCelebrationMenuListener backButtonClicked", "wait 2");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}
}
