/*
 * Drives the knockout ladder, world cup and levels map end to end with scripted taps and waits,
 * then checks screens, saved progress and coin totals. Shared helpers seed saved ints through the
 * start hook, walk the menus, play a match to a fixed winner, or restart so that only saved data
 * carries over. Game state sits in static fields on GameConstants, GameModeManager and
 * ControllerScript. Tests read these fields and sometimes write them directly to stage a result or
 * skip a screen. Every test ends by checking that the engine loop logged no errors.
 */
using System.Collections;
using System.IO;
using System.Linq;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using Xunit;

public class TournamentTests
{
	/// <summary>
	/// The eight ladder flags in rung order, Germany first and USA last. A saved match number n
	/// makes rung n − 1 current: 1 gives Germany and 8 gives USA.
	/// </summary>
	static readonly string[] ladder = { "Germany", "Argentina", "Cuba", "Kazakistan", "Russia", "Japan", "Mexico", "USA" };

	// The game started on a device whose saved data holds these int values.
	static void StartWith(params (string key, int value)[] saved)
	{
		Game.Start(() =>
		{
			foreach ((string key, int value) s in saved) PlayerPrefs.SetInt(s.key, s.value);
		});
	}

	static void Tap(string component, string method)
	{
		// Each tap is followed by a one-second wait, so the screen it opens has appeared before
		// the next step looks it up with Game.Screen.
		Game.Run("tap " + component + " " + method, "wait 1");
	}

	static void OpenLadder()
	{
		Tap("MainMenuListener", "tournamentButtonClicked");
		Tap("CareerMenuListener", "KnockOutButtonClicked");
	}

	static void WarmUp()
	{
		// Waits out the warm-up screen, starts the match from it, then waits three seconds so play
		// is under way before any input is sent.
		Game.Run("wait 2", "tap WarmUpPlayersMenuManager startMatchButtonClicked", "wait 3");
	}

	// Punches until the opponent is down, then waits for the knockout summary.
	static void KnockOutOpponent()
	{
		WarmUp();
		// Bounded at 80 taps half a second apart, about 40 seconds. A match that never ends then
		// fails on the winner assertion instead of looping forever, and the loop stops as soon as
		// isGameEnded is set.
		for (int i = 0; i < 80 && !GameConstants.isGameEnded; i++)
			Game.Run("tap ActionSwipeListener leftButtonTapped", "wait 0.5");
		Assert.Equal(GameConstants.Winner.PLAYER, GameConstants.winner);
		Game.Run("wait 8");
	}

	// Stands still until the opponent knocks the player out (for speed, one hit from the end), then
	// waits for the knockout summary.
	static void GetKnockedOut()
	{
		WarmUp();
		// Set after the warm-up so it applies to the running match; with one life left, a single
		// opponent hit ends it.
		GameConstants.playerLife = 1;
		// Up to 60 idle seconds. The player sends no input, so only the opponent can end the
		// match.
		for (int i = 0; i < 60 && !GameConstants.isGameEnded; i++)
			Game.Run("wait 1");
		Assert.Equal(GameConstants.Winner.AI, GameConstants.winner);
		Game.Run("wait 8");
	}

	static void LeaveKnockoutSummary()
	{
		Game.Run("tap KOMatchEndMenuListener QuitMatchButtonClicked", "wait 2");
	}

	static void RestartTheProgram()
	{
		// After the restart, static state is gone (the world-cup rows are empty afterwards), so
		// anything seen later came back from saved data.
		Game.Run("quit");
		Game.Restart();
	}

	static bool Current(SuddenDeathTournamentScript screen, int index)
	{
		// The current rung is the one whose flag's first child sprite is tinted yellow.
		return screen.flags[index].transform.GetChild(0).GetComponent<UISprite>().color == Color.yellow;
	}

	// ---- the jobs ----

	[Fact]
	public void KnockoutIsUnlockedForItsFeeWonThroughTheLadderAndKeptAcrossARestart()
	{
		// Clearing and restarting gives 500 coins. The 100 fee leaves 400, and the first win's 20
		// makes 420.
		Game.Start();
		Game.Run("tap MainMenuListener ClearAllPlayerPreference", "wait 1");
		Game.Restart();
		Tap("MainMenuListener", "tournamentButtonClicked");
		CareerMenuListener career = Game.Screen<CareerMenuListener>();
		// With nothing won, the count reads 0/8 and the progress widget stays hidden.
		Assert.Equal("0/8", career.totalKOteamsLabel.text);
		Assert.False(career.KoProgressWidget.activeSelf);
		Tap("CareerMenuListener", "KnockOutButtonClicked");
		Assert.Equal("100", Game.Screen<MatchFeeDialogListener>().descriptionLabel.text);
		Tap("MatchFeeDialogListener", "okButtonClicked");
		Assert.Equal("400", Game.Screen<HeaderMenuListener>().coinsLabel.text);

		SuddenDeathTournamentScript screen = Game.Screen<SuddenDeathTournamentScript>();
		// Flags follow the ladder order, with rung 0 current and open and rung 1 locked.
		Assert.Equal(ladder, screen.flags.Select(f => f.spriteName));
		Assert.Equal("Craig", screen.playerNames[0].text);
		Assert.Equal("knockout all teams.", screen.message.text);
		Assert.True(Current(screen, 0));
		Assert.False(screen.locked[0].activeSelf);
		Assert.True(screen.locked[1].activeSelf);

		Tap("SuddenDeathTournamentScript", "nextButtonClicked");
		Assert.Equal("Germany", Game.Screen<VersusMenuListener>().team2Name.text);
		Game.Run("tap VersusMenuListener startMatchButtonClicked");
		KnockOutOpponent();
		LeaveKnockoutSummary();
		Assert.Equal("20", Game.Screen<TournamentPostMatchSummary>().coinLabel.text);
		Assert.Equal(420, GameConstants.getCoins());
		Game.Run("tap TournamentPostMatchSummary nextMatchButtonClicked", "wait 3");
		Assert.NotNull(Game.Screen<MainMenuListener>());

		// After the restart the one win is read back from saved data. It shows as 1/8, a bar at
		// 1/8 = 0.125, rung 1 current and unlocked, and Argentina as the next opponent.
		RestartTheProgram();
		Tap("MainMenuListener", "tournamentButtonClicked");
		career = Game.Screen<CareerMenuListener>();
		Assert.Equal("1/8", career.totalKOteamsLabel.text);
		Assert.Equal(0.125f, career.KOMatchProgress.value);
		Assert.True(career.KoProgressWidget.activeSelf);
		Tap("CareerMenuListener", "KnockOutButtonClicked");
		screen = Game.Screen<SuddenDeathTournamentScript>();
		Assert.Equal("1", screen.totalKOTeamsLabel.text);
		Assert.True(Current(screen, 1));
		Assert.False(screen.locked[1].activeSelf);
		Tap("SuddenDeathTournamentScript", "nextButtonClicked");
		Assert.Equal("Argentina", Game.Screen<VersusMenuListener>().team2Name.text);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void TournamentCardsShowTheDrawNextStartsItsMatchAndQuitResetsIt()
	{
		StartWith(("KO_Unlock", 1));
		OpenLadder();
		Tap("SuddenDeathTournamentScript", "nextButtonClicked");
		// Backing out of the versus screen lands on the cup cards, with three opponents already
		// drawn into tornamentPlayingTeams.
		Tap("VersusMenuListener", "backButtonClicked");

		TorunamentLevelsMenuManager cards = Game.Screen<TorunamentLevelsMenuManager>();
		string[] drawn = GameModeManager.tornamentPlayingTeams.Cast<string>().ToArray();
		// The draw holds three different teams, and it leaves out the player's own USA.
		Assert.Equal(3, drawn.Distinct().Count());
		Assert.DoesNotContain("USA", drawn);
		Assert.Equal("quarter final", cards.matchTitleLabel.text);
		string[] titles = { "quarter final", "semi final", "final" };
		for (int i = 0; i < 3; i++)
		{
			Transform card = cards.tournamentTeamContainer.transform.GetChild(i);
			Assert.Equal(drawn[i], card.GetChild(0).GetComponent<UISprite>().spriteName);
			Assert.Equal(titles[i], card.GetChild(1).GetComponent<UILabel>().text);
			// Only the first card, the quarter final in play, fills in the opponent name and 66%.
			// Later cards show --- and have five children against its four.
			Assert.Equal(i == 0 ? drawn[0] : "---", card.GetChild(2).GetChild(1).GetComponent<UILabel>().text);
			Assert.Equal(i == 0 ? "66%" : "---", card.GetChild(3).GetChild(1).GetComponent<UILabel>().text);
			Assert.Equal(i == 0 ? 4 : 5, card.childCount);
		}

		Tap("TorunamentLevelsMenuManager", "nextButtonClicked");
		Assert.Equal(drawn[0], Game.Screen<VersusMenuListener>().team2Name.text);
		Tap("VersusMenuListener", "backButtonClicked");
		// Opening the match and leaving it again keeps the same draw; the teams are not redrawn.
		Assert.Equal(drawn, GameModeManager.tornamentPlayingTeams.Cast<string>());
		Tap("TorunamentLevelsMenuManager", "backButtonClicked");
		Assert.Equal("are you sure you want to quit tournament ?", Game.Screen<AlertDialogManager>().descriptionLabel.text);
		// Confirming the quit opens player customizing, closes the cards, and clears both the
		// drawn teams and the match number.
		Tap("AlertDialogManager", "okButtonClicked");
		Assert.NotNull(Game.Screen<CustomizePlayerMenuListener>());
		Assert.Null(Game.Screen<TorunamentLevelsMenuManager>());
		Assert.Empty(GameModeManager.tornamentPlayingTeams);
		Assert.Equal(0, GameModeManager.tournamentMatchNumber);
		Assert.Empty(EngineLoop.errors);
	}

	static tournamentTeam Team(string name, int points = 0)
	{
		return new tournamentTeam { name = name, pointss = points };
	}

	static tournamentTeam Row(string name)
	{
		return GameConstants.wcPlayingTeams.Cast<tournamentTeam>().Single(t => t.name == name);
	}

	static (int, int, int, int) Line(tournamentTeam t)
	{
		return (t.pointss, t.win, t.draw, t.lose);
	}

	// The group stage's rows as shown: name, points, won, drawn, lost.
	static string[] Table(wcGroupStageMenu group)
	{
		return Enumerable.Range(0, 4).Select(i => string.Join(" ", group.teamNameLabels[i].text, group.pointsLabels[i].text, group.winLabels[i].text,
			group.drawLabels[i].text, group.loseLabels[i].text)).ToArray();
	}

	static void OpenWorldCup()
	{
		Tap("MainMenuListener", "tournamentButtonClicked");
		Tap("CareerMenuListener", "ChampionShipButtonClicked");
	}

	[Fact]
	public void WorldCupIsUnlockedForItsFeeItsGroupIsDrawnAndAWonGroupMatchIsScoredSavedAndRestored()
	{
		// 500 coins minus the 150 fee leaves 350. The won group match pays 20, giving 370.
		StartWith(("COINS_KEY", 500));
		OpenWorldCup();
		Assert.Equal("150", Game.Screen<MatchFeeDialogListener>().descriptionLabel.text);
		Tap("MatchFeeDialogListener", "okButtonClicked");
		Assert.Equal(350, GameConstants.getCoins());
		Assert.Equal(1, GameConstants.isWC_Unlocked());
		// Paying the fee opens the group stage directly and closes the career menu.
		Assert.Null(Game.Screen<CareerMenuListener>());

		wcGroupStageMenu group = Game.Screen<wcGroupStageMenu>();
		string[] drawn = group.teamNameLabels.Select(l => l.text).ToArray();
		// Row 0 is the player's USA. The other three are distinct teams from the game's team list,
		// in the same order as wcPlayingTeams.
		Assert.Equal("USA", drawn[0]);
		Assert.Equal(4, drawn.Distinct().Count());
		Assert.All(drawn, name => Assert.Contains(name, ControllerScript.getArrayOfTeams()));
		Assert.Equal(drawn, GameConstants.wcPlayingTeams.Cast<tournamentTeam>().Select(t => t.name));
		// The next opponent is the row after the player's. Tapping play closes the group screen
		// and opens versus against that team.
		Assert.Equal(drawn[1], group.nextOpponentLabel.text);
		Tap("wcGroupStageMenu", "playButtonClicked");
		Assert.Equal(drawn[1], Game.Screen<VersusMenuListener>().team2Name.text);
		Assert.Null(Game.Screen<wcGroupStageMenu>());

		Game.Run("tap VersusMenuListener startMatchButtonClicked");
		KnockOutOpponent();
		LeaveKnockoutSummary();
		Assert.Equal("20", Game.Screen<wcEndMatchSummary>().coinsEarn.text);
		Assert.Equal(370, GameConstants.getCoins());
		Assert.Equal(1, GameConstants.wcMatchNumber);
		Game.Run("tap wcEndMatchSummary nextMatchButtonClicked", "wait 3");

		OpenWorldCup();
		string[] table = Table(Game.Screen<wcGroupStageMenu>());
		// The win scores 2 points to the player and a loss to the opponent. The other two teams'
		// match is settled as well, adding 2 points between them.
		Assert.Equal(new[] { "USA 2 1 0 0", drawn[1] + " 0 0 0 1" }, table.Take(2));
		Assert.Equal(2, Row(drawn[2]).pointss + Row(drawn[3]).pointss);
		Assert.Equal(drawn[2], Game.Screen<wcGroupStageMenu>().nextOpponentLabel.text);

		RestartTheProgram();
		// Static rows are empty right after the restart; opening the world cup reads the table
		// back from saved data.
		Assert.Empty(GameConstants.wcPlayingTeams);
		Tap("MainMenuListener", "tournamentButtonClicked");
		CareerMenuListener career = Game.Screen<CareerMenuListener>();
		// 1/5 counts one played match out of five.
		Assert.Equal("1/5", career.wcTotalMatchesPlayedLabel.text);
		Assert.True(career.WcProgressWidget.activeSelf);
		Tap("CareerMenuListener", "ChampionShipButtonClicked");
		Assert.Equal(table, Table(Game.Screen<wcGroupStageMenu>()));
		Tap("wcGroupStageMenu", "backButtonClicked");
		Assert.NotNull(Game.Screen<MainMenuListener>());
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void LevelsMapStartsAReachedLevelAndItsKnockoutWinEarnsThreeStars()
	{
		Game.Start();
		Game.Run("tap MainMenuListener LevelsButtonClicked", "wait 1");
		Assert.Equal("LevelsMap", Application.loadedLevelName);
		// Level 2 is not reached on a fresh start, so asking for it leaves the map open; level 1
		// starts a match.
		Game.Run("level 2", "wait 1");
		Assert.Equal("LevelsMap", Application.loadedLevelName);
		Game.Run("level 1", "wait 3");
		Assert.Equal(GameConstants.GameMode.MAP_MATCH, GameConstants.mode);
		// The main menu hands a map level straight to the versus screen, without its own ad.
		Assert.NotEqual(AdConstants.States.OnMainMenu, AdConstants.currentState);
		Assert.Equal("1", Game.Screen<SelectEnemyPlayerScript>().RankLabel.text);
		Game.Run("tap SelectEnemyPlayerScript startMatchButtonClicked");
		KnockOutOpponent();
		// Map matches last a single round, and a knockout win stores three stars for the level.
		Assert.Equal(1, LevelManager.roundsPerGame);
		Assert.Equal(3, PlayerPrefsMapProgressManager.LoadLevelStarsCount(1));
		LeaveKnockoutSummary();
		Tap("QuickMatchEndMenuManager", "ResumeButtonClicked");
		Assert.Equal("LevelsMap", Application.loadedLevelName);
		Tap("MapMenuListner", "Back");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.NotNull(Game.Screen<MainMenuListener>());
		Assert.Empty(EngineLoop.errors);
	}

	// ---- the rules ----

	[Fact]
	public void EntryFeesAreTakenWhenTheCoinsCoverThemAndOtherwiseTheShortfallIsShown()
	{
		// With 50 coins, the ladder fee of 100 is 50 short and the world-cup fee of 150 is 100
		// short. Neither fee is taken and neither mode unlocks.
		StartWith(("COINS_KEY", 50));
		OpenLadder();
		Tap("MatchFeeDialogListener", "okButtonClicked");
		Assert.Equal("50", Game.Screen<InsufficientAmountDialogListener>().neededCoinsLabel.text);
		Tap("InsufficientAmountDialogListener", "closeButtonClicked");
		Tap("CareerMenuListener", "ChampionShipButtonClicked");
		Tap("MatchFeeDialogListener", "okButtonClicked");
		Assert.Equal("100", Game.Screen<InsufficientAmountDialogListener>().neededCoinsLabel.text);
		Tap("InsufficientAmountDialogListener", "closeButtonClicked");
		Assert.Equal(50, GameConstants.getCoins());
		Assert.Equal((0, 0), (GameConstants.isKO_Unlocked(), GameConstants.isWC_Unlocked()));
		Assert.NotNull(Game.Screen<CareerMenuListener>());

		Tap("CareerMenuListener", "BackButtonClicked");
		// The ad-coins reward lifts 50 to exactly 150 here: paying the 150 fee afterwards leaves 0
		// and shows no shortfall dialog.
		Tap("MainMenuListener", "AdsCoins");
		OpenWorldCup();
		Tap("MatchFeeDialogListener", "okButtonClicked");
		Assert.Equal(0, GameConstants.getCoins());
		Assert.Equal("0", Game.Screen<HeaderMenuListener>().coinsLabel.text);
		Assert.Equal(1, GameConstants.isWC_Unlocked());
		Assert.Null(Game.Screen<InsufficientAmountDialogListener>());
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void ALostLadderMatchPaysNothingCanBeReplayedForCoinsAndEndsTheRunUntilTheReset()
	{
		// Ladder match 3 with 150 coins. The loss pays nothing and hides next, and a replay costs
		// 100, leaving 50.
		StartWith(("KO_Unlock", 1), ("SuddenDeathMatchNumber", 3), ("COINS_KEY", 150));
		OpenLadder();
		Tap("SuddenDeathTournamentScript", "nextButtonClicked");
		Game.Run("tap VersusMenuListener startMatchButtonClicked");
		GetKnockedOut();
		LeaveKnockoutSummary();
		TournamentPostMatchSummary summary = Game.Screen<TournamentPostMatchSummary>();
		Assert.Equal(("0", "match loss"), (summary.coinLabel.text, summary.bonusLabel.text));
		Assert.False(summary.nextMatchButton.activeSelf);
		Assert.Equal(150, GameConstants.getCoins());

		Tap("TournamentPostMatchSummary", "restartButtonClicked");
		Assert.Equal("100", Game.Screen<AlertDialogManager>().coinLabel.text);
		Game.Run("tap AlertDialogManager okButtonClicked");
		Assert.Equal(50, GameConstants.getCoins());
		GetKnockedOut();
		LeaveKnockoutSummary();
		// Quitting after the second loss ends the run. The ladder then shows the knocked-out
		// message and 2, the wins before this match.
		Game.Run("tap TournamentPostMatchSummary QuitMatchButtonClicked", "wait 3");

		OpenLadder();
		SuddenDeathTournamentScript screen = Game.Screen<SuddenDeathTournamentScript>();
		Assert.Equal("you are knocked out !!!", screen.message.text);
		Assert.Equal("2", screen.totalKOTeamsLabel.text);
		// Next no longer starts a match but offers a reset. Confirming it clears the count to 0/8
		// and the unlock, so the fee is asked again.
		Tap("SuddenDeathTournamentScript", "nextButtonClicked");
		Assert.Null(Game.Screen<VersusMenuListener>());
		Assert.Equal("tournament lost. Reset current data?", Game.Screen<AlertDialogManager>().descriptionLabel.text);
		Game.Run("tap AlertDialogManager okButtonClicked", "wait 3");
		Tap("MainMenuListener", "tournamentButtonClicked");
		Assert.Equal("0/8", Game.Screen<CareerMenuListener>().totalKOteamsLabel.text);
		Tap("CareerMenuListener", "KnockOutButtonClicked");
		Assert.NotNull(Game.Screen<MatchFeeDialogListener>());
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void TheEighthLadderWinOpensTheVictoryWithThePrizeAndTheWonLadderResets()
	{
		// The last rung's win pays 90 and the cup prize adds 100. Starting from no coins that
		// gives 190, and no restart button is offered on this match.
		StartWith(("KO_Unlock", 1), ("SuddenDeathMatchNumber", 8));
		OpenLadder();
		Assert.True(Current(Game.Screen<SuddenDeathTournamentScript>(), 7));
		Tap("SuddenDeathTournamentScript", "nextButtonClicked");
		Assert.Equal("USA", Game.Screen<VersusMenuListener>().team2Name.text);
		Game.Run("tap VersusMenuListener startMatchButtonClicked");
		KnockOutOpponent();
		LeaveKnockoutSummary();
		TournamentPostMatchSummary summary = Game.Screen<TournamentPostMatchSummary>();
		Assert.Equal("90", summary.coinLabel.text);
		// Compared with == because UnityEngine.Object overloads it, so a destroyed button counts
		// as null even though the field still holds a reference.
		Assert.True(summary.restartButton == null);
		Game.Run("tap TournamentPostMatchSummary nextMatchButtonClicked", "wait 3");

		Assert.Equal("Victory Scene", Application.loadedLevelName);
		koFinalDialogueListener prize = Game.Screen<koFinalDialogueListener>();
		Assert.Equal(("congratulations!!! you win the knockout tournament", "100"), (prize.descriptionLabel.text, prize.coinLabel.text));
		Assert.Equal(190, GameConstants.getCoins());
		Tap("koFinalDialogueListener", "okButtonClicked");
		Game.Run("tap PlayerCelebrationMenuListener backButtonClicked", "wait 3");
		Tap("MainMenuListener", "tournamentButtonClicked");
		// The won ladder stays at 8/8, with the cup shown and every rung open. It resets only when
		// next confirms a reset, which clears the count and the unlock.
		Assert.Equal("8/8", Game.Screen<CareerMenuListener>().totalKOteamsLabel.text);
		Tap("CareerMenuListener", "KnockOutButtonClicked");
		SuddenDeathTournamentScript screen = Game.Screen<SuddenDeathTournamentScript>();
		Assert.Equal("congratulations!!! you win the tournament.", screen.message.text);
		Assert.True(screen.cup.activeSelf);
		Assert.All(screen.locked, l => Assert.False(l.activeSelf));
		Tap("SuddenDeathTournamentScript", "nextButtonClicked");
		Assert.Equal("current tournament will be reset?", Game.Screen<AlertDialogManager>().descriptionLabel.text);
		Game.Run("tap AlertDialogManager okButtonClicked", "wait 3");
		Tap("MainMenuListener", "tournamentButtonClicked");
		Assert.Equal("0/8", Game.Screen<CareerMenuListener>().totalKOteamsLabel.text);
		Assert.Equal(0, GameConstants.isKO_Unlocked());
		Assert.Empty(EngineLoop.errors);
	}

	// A world-cup match's end as the match hands it over: the result, then the summary screen.
	static void EndWorldCupMatch(GameConstants.Winner winner)
	{
		// Stages a match result without playing one. A draw is recorded as a time-out and any
		// other result as a knockout, then the world-cup end menu prefab is created to score it as
		// a finished match would.
		GameConstants.winner = winner;
		GameConstants.winStatus = winner == GameConstants.Winner.DRAW ? GameConstants.WinStatus.TIMEOUT : GameConstants.WinStatus.KO;
		ControllerScript.matchDraw = winner == GameConstants.Winner.DRAW;
		Object.Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));
		Game.Run("wait 1");
	}

	[Fact]
	public void WorldCupGroupMatchesScoreTwoPointsForAWinOneEachForADrawAndNoneForALossThenThePlayButtonGoes()
	{
		StartWith(("WorldCupUnlock", 1));
		// Three group matches in turn, against rows 1, 2 and 3: a win, a loss, then a draw. The
		// player's line accumulates (2,1,0,0), then (2,1,0,1), then (3,1,1,1).
		int[] coins = new int[3];
		GameConstants.Winner[] results = { GameConstants.Winner.PLAYER, GameConstants.Winner.AI, GameConstants.Winner.DRAW };
		(int, int, int, int)[] player = { (2, 1, 0, 0), (2, 1, 0, 1), (3, 1, 1, 1) };
		(int, int, int, int)[] opponentGains = { (0, 0, 0, 1), (2, 1, 0, 0), (1, 0, 1, 0) };
		for (int i = 0; i < 3; i++)
		{
			OpenWorldCup();
			tournamentTeam opponent = (tournamentTeam)GameConstants.wcPlayingTeams[i + 1];
			(int p, int w, int d, int l) before = Line(opponent);
			Tap("wcGroupStageMenu", "playButtonClicked");
			Assert.Equal(opponent.name, GameConstants.tournamentOppenentTeam);
			Assert.Equal(opponent.name, ControllerScript.getTeamNameInt(ControllerScript.team2));
			int coinsBefore = GameConstants.getCoins();
			EndWorldCupMatch(results[i]);
			coins[i] = GameConstants.getCoins() - coinsBefore;
			Assert.Equal(i + 1, GameConstants.wcMatchNumber);
			Game.Run("tap wcEndMatchSummary nextMatchButtonClicked", "wait 3");
			Assert.Equal(player[i], Line((tournamentTeam)GameConstants.wcPlayingTeams[0]));
			Assert.Equal(opponentGains[i], (opponent.pointss - before.p, opponent.win - before.w, opponent.draw - before.d, opponent.lose - before.l));
			// Each round adds 4 points across the group: 2 from the player's match and 2 from the
			// other pair's, split 2–0 or 1–1.
			Assert.Equal(4 * (i + 1), GameConstants.wcPlayingTeams.Cast<tournamentTeam>().Sum(t => t.pointss));
		}
		// Pay per result: 20 for a win, 0 for a loss, 40 for a draw.
		Assert.Equal(new[] { 20, 0, 40 }, coins);

		OpenWorldCup();
		wcGroupStageMenu group = Game.Screen<wcGroupStageMenu>();
		// After three group matches the play button is hidden.
		Assert.False(group.playButton.activeSelf);
		Assert.Equal("USA 3 1 1 1", Table(group)[0]);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void ASavedWorldCupFinalIsRestoredAndWinningItPaysTheCupPrize()
	{
		StartWith(("WorldCupUnlock", 1));
		OpenWorldCup();
		// Stages a finished group (USA on 5 points, 2 won, 1 drawn), the semi-final four and the
		// final pair, with 3 group and 2 knockout matches, then saves it.
		Row("USA").pointss = 5;
		Row("USA").win = 2;
		Row("USA").draw = 1;
		GameConstants.wcSFTeams.AddRange(new[] { Team("USA"), Team("Japan"), Team("Germany"), Team("Mexico") });
		GameConstants.wcFinalTeams.AddRange(new[] { Team("USA"), Team("Germany") });
		GameConstants.wcMatchNumber = 3;
		GameConstants.wcknockoutMatch = 2;
		GameConstants.wcSavetournamentStaticVariablesValue();

		RestartTheProgram();
		Tap("MainMenuListener", "tournamentButtonClicked");
		// 3 group plus 2 knockout matches show as 5/5, and every staged row comes back from saved
		// data. With the cup unlocked, no fee dialog appears.
		Assert.Equal("5/5", Game.Screen<CareerMenuListener>().wcTotalMatchesPlayedLabel.text);
		Assert.Equal((5, 2, 1, 0), Line(Row("USA")));
		Assert.Equal(new[] { "USA", "Japan", "Germany", "Mexico" }, GameConstants.wcSFTeams.Cast<tournamentTeam>().Select(t => t.name));
		Assert.Equal(new[] { "USA", "Germany" }, GameConstants.wcFinalTeams.Cast<tournamentTeam>().Select(t => t.name));
		Tap("CareerMenuListener", "ChampionShipButtonClicked");
		Assert.Null(Game.Screen<MatchFeeDialogListener>());
		Assert.Null(Game.Screen<CareerMenuListener>());

		// Sets the final's opponent and team index directly and loads gameplay, bypassing the
		// versus screen.
		GameConstants.tournamentOppenentTeam = "Germany";
		ControllerScript.team2 = 8;
		ControllerScript.LoadGamePlayScene();
		KnockOutOpponent();
		LeaveKnockoutSummary();
		Assert.True(Game.Screen<wcEndMatchSummary>().restartButton == null);
		Game.Run("tap wcEndMatchSummary nextMatchButtonClicked", "wait 3");
		Assert.Equal("Victory Scene", Application.loadedLevelName);
		wcFinalDialogue prize = Game.Screen<wcFinalDialogue>();
		// The final pays 20 and the cup prize 300, so 320 from no coins; no restart is offered.
		Assert.Equal(("congratulations!!! you win the worldcup", "300"), (prize.descriptionLabel.text, prize.coinLabel.text));
		Assert.Equal(320, GameConstants.getCoins());
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void AMapLevelLostEarnsNoStarsAndWonOnPointsEarnsTwo()
	{
		// Three stars on level 1 make level 2 reachable, and losing level 2 stores no stars.
		StartWith(("Player1_Level1_Stars", 3));
		Game.Run("tap MainMenuListener LevelsButtonClicked", "wait 1", "level 2", "wait 3");
		Game.Run("tap SelectEnemyPlayerScript startMatchButtonClicked");
		GetKnockedOut();
		Assert.Equal(0, PlayerPrefsMapProgressManager.LoadLevelStarsCount(2));

		// Ten seconds of match clock lets four hits build a lead before time runs out, so the
		// player wins on time rather than by knockout.
		GameConstants.totTime = 10;
		Game.Run("tap KOMatchEndMenuListener restartButtonClicked");
		WarmUp();
		for (int i = 0; i < 4; i++)
			Game.Run("tap ActionSwipeListener leftButtonTapped", "wait 1");
		Game.Run("wait 8");
		Assert.Equal(1, LevelManager.roundsPerGame);
		Assert.Equal((GameConstants.Winner.PLAYER, GameConstants.WinStatus.TIMEOUT), (GameConstants.winner, GameConstants.winStatus));
		Tap("RoundUpMenuListener", "resumeButtonClicked");
		Assert.NotNull(Game.Screen<MatchEndMenuManager>());
		// A win on time stores two stars, against three for a knockout.
		Assert.Equal(2, PlayerPrefsMapProgressManager.LoadLevelStarsCount(2));
		Tap("MatchEndMenuManager", "QuitMatchButtonClicked");
		Game.Run("tap QuickMatchEndMenuManager ResumeButtonClicked", "wait 1");
		Assert.Equal("LevelsMap", Application.loadedLevelName);
		Assert.Empty(EngineLoop.errors);
	}
}
