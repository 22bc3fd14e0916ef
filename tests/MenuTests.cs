/*
 * Each test boots with StartWith or Game.Start, so saved data comes only from the lines the test
 * writes into the prefs file. It then presses buttons by name through Tap and reads back labels,
 * saved values and which screens are open. Game.Restart starts again on the same device between
 * steps: screens opened earlier are gone, and what was saved stays, which shows that choices
 * outlive a restart. Printed and Game.Capture read what the game writes to the console, such as an
 * address it opens.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The menu screens: the main menu and header, profile, shop, gym, achievements, settings, languages,
// dialogs, the move preview and the menu camera, played from the main menu with the example's typed
// commands.
public class MenuTests
{
	// The game started on a device whose saved data holds these lines ("i\tKEY\t5", "s\tKEY\ttext").
	static void StartWith(params string[] saved)
	{
		// Boot reloads the prefs, which Game.Start has just emptied, before it calls this action.
		// The file is therefore written and reloaded here, so that these lines become the game's
		// first saved data.
		Game.Start(() =>
		{
			File.WriteAllLines(PlayerPrefs.path, saved);
			PlayerPrefs.Reload();
		});
	}

	/// <summary>
	/// The integer line for COINS_KEY with the given count, in the same tab-separated form
	/// StartWith writes.
	/// </summary>
	static string Coins(int coins) { return "i\tCOINS_KEY\t" + coins; }

	// Presses each button ("Component method [arg]") and lets a second pass after each.
	static void Tap(params string[] buttons)
	{
		foreach (string button in buttons) Game.Run("tap " + button, "wait 1");
	}

	/// <summary>
	/// A screen counts as open when Commands.Find returns a component by that type name.
	/// </summary>
	static bool Open(string screen) { return Commands.Find(screen) != null; }

	static string ShownCoins() { return Game.Screen<HeaderMenuListener>().coinsLabel.text; }

	static string NeededCoins() { return Game.Screen<InsufficientAmountDialogListener>().neededCoinsLabel.text; }

	// What the game prints while it runs one command (an opened address, for instance).
	static string Printed(string command)
	{
		// Surrounding whitespace is trimmed, so an expected text must be trimmed in the same way,
		// as the Facebook address check does.
		return Game.Capture(() => Game.Run(command)).Trim();
	}

	[Fact]
	public void MainMenuShowsTheSavedPlayerAndEachButtonOpensItsScreen()
	{
		// The save holds 320 coins, the name Rocky, team 3 and 3 wins of 4 matches played. The
		// menus must show team 3 as the Japan flag, the win rate as 75% and the progress as
		// 2_star.
		StartWith(Coins(320), "s\tplayerName\tRocky", "i\tmySelectedTeam\t3", "i\tMatchedPlayed\t4", "i\tMatchedWon\t3");
		MainMenuListener menu = Game.Screen<MainMenuListener>();
		HeaderMenuListener header = Game.Screen<HeaderMenuListener>();
		PlayerProgressSubmenuManager progress = Game.Screen<PlayerProgressSubmenuManager>();
		Assert.Equal(new[] { "320", "Rocky", "Japan", "320", "Rocky", "Japan", "75%", "2_star" }, new[] { menu.coinsLabel.text, menu.playerName.text,
			menu.flag.spriteName, header.coinsLabel.text, header.playerName.text, header.flag.spriteName, progress.winPercentageLabel.text, progress.starsSprite.spriteName });

		// Each row pairs a button with the screen it must open.
		string[,] buttons = {
			{ "MainMenuListener quickStartButtonClicked", "SelectEnemyPlayerScript" }, { "MainMenuListener tournamentButtonClicked", "CareerMenuListener" },
			{ "MainMenuListener PlayerGymButtonClicked", "PlayerGymMenuScript" }, { "MainMenuListener EditPlayerButtonClicked", "playerCustomizationSelectionmenu" },
			{ "MainMenuListener settingsButtonClicked", "SettingsMenuListener" }, { "MainMenuListener languageButtonClicked", "LanguageMenuListeners" },
			{ "MainMenuListener playerProgressButtonClicked", "PlayerAchievementsMenu" }, { "MainMenuListener LevelsButtonClicked", "MapMenuListner" },
			{ "HeaderMenuListener settingsButtonClicked", "SettingsMenuListener" }, { "HeaderMenuListener updateProfileButtonClicked", "UserProfileData" },
			{ "PlayerProgressSubmenuManager PlayerchievementsButtonClicked", "PlayerAchievementsMenu" },
		};
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			// Each button is tried after a restart, so a screen opened by the previous button can
			// neither satisfy nor block the next check.
			Game.Restart();
			Tap(buttons[i, 0]);
			Assert.True(Open(buttons[i, 1]), buttons[i, 0] + " opens " + buttons[i, 1]);
		}

		Game.Restart();
		// Add coins opens the store. Pressing store and more games afterwards must leave a single
		// store, and more games still switches the ad state.
		Tap("HeaderMenuListener addCoinsButtonClicked");
		Assert.NotNull(GameObject.FindGameObjectWithTag("StoreMenu"));
		Tap("MainMenuListener storeButtonClicked", "HeaderMenuListener moreGamesButtonClicked");
		Assert.Single(GameObject.FindGameObjectsWithTag("StoreMenu"));
		Assert.Equal(AdConstants.States.OnMoreGames, AdConstants.currentState);

		// Home does nothing on the main menu, and brings it back from another screen.
		menu = Game.Screen<MainMenuListener>();
		Tap("HeaderMenuListener homeButtonClicked");
		Assert.Same(menu, Game.Screen<MainMenuListener>());
		Tap("MainMenuListener languageButtonClicked", "HeaderMenuListener homeButtonClicked");
		Assert.True(Open("MainMenuListener"));
		Assert.False(Open("LanguageMenuListeners"));

		// The tutorial button sets tutorial mode and loads the match scene directly.
		Tap("MainMenuListener playTutorial");
		Assert.Equal(GameConstants.GameMode.TUTORIAL, GameConstants.mode);
		Assert.Equal("Wrestling_Match", Application.loadedLevelName);
	}

	[Fact]
	public void ProfileSavesNameAgeAndTeamResetsTournamentsAndRefreshesTheHeader()
	{
		// Tournament progress is saved first, so the profile save can be seen to reset it: match
		// number 4 becomes 1 and wcSave 1 becomes 0.
		StartWith("i\tSuddenDeathMatchNumber\t4", "i\twcSave\t1");
		Tap("HeaderMenuListener updateProfileButtonClicked");
		UserProfileData profile = Game.Screen<UserProfileData>();
		// A fresh profile starts with the name You, the first age option and USA.
		Assert.Equal("You", profile.nameLabel.text);
		Assert.True(profile.option1.value);
		Assert.Equal("USA", profile.team1Logo.spriteName);

		// type sets a label's text or a toggle's value by name. Here the name becomes Rocky, and
		// the third age option replaces the first.
		Game.Run("type UserProfileData.nameLabel Rocky", "type UserProfileData.option1 false", "type UserProfileData.option3 true");
		// Down, down, up moves one step in all, from USA to Mexico, which is saved as team 2.
		Tap("UserProfileData downArrowClicked", "UserProfileData downArrowClicked", "UserProfileData upArrowClicked");
		Assert.Equal("Mexico", profile.team1Logo.spriteName);
		Tap("UserProfileData okBtnClicked");

		Assert.Equal("Rocky", PlayerPrefs.GetString("playerName"));
		Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { PlayerPrefs.GetInt("playerAge"), PlayerPrefs.GetInt("mySelectedTeam"),
			PlayerPrefs.GetInt("SuddenDeathMatchNumber"), PlayerPrefs.GetInt("wcSave") });
		HeaderMenuListener header = Game.Screen<HeaderMenuListener>();
		Assert.Equal("Rocky", header.playerName.text);
		Assert.Equal("Mexico", header.flag.spriteName);
		// After the save the game goes on to the fighter's customization.
		Assert.True(Open("playerCustomizationSelectionmenu"));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void ProfileWithAnEmptyFieldSaysEnterAllFieldsAndSavesNothing()
	{
		// An empty saved name makes the profile open without a close button and with the
		// capitalised prompt. Pressing ok shows the lower-case one.
		StartWith("s\tplayerName\t");
		Tap("HeaderMenuListener updateProfileButtonClicked", "UserProfileData backButtonClicked");
		UserProfileData profile = Game.Screen<UserProfileData>();
		Assert.True(profile.closeBtn == null);
		Assert.Equal("Enter all fields", profile.status.text);

		// Ok is refused with no age, with a name but no age, and with an age but an emptied name,
		// and it saves nothing in any of these cases.
		Tap("UserProfileData okBtnClicked");
		Assert.Equal("enter all fields", profile.status.text);
		Game.Run("type UserProfileData.nameLabel Rocky");
		Tap("UserProfileData okBtnClicked");
		Assert.Equal("enter all fields", profile.status.text);
		Game.Run("type UserProfileData.nameLabel ", "type UserProfileData.option2 true");
		Tap("UserProfileData okBtnClicked");
		Assert.Equal("enter all fields", profile.status.text);
		// The empty name written at start still reads back, and no age key has been created.
		Assert.Equal("", PlayerPrefs.GetString("playerName", "unset"));
		Assert.False(PlayerPrefs.HasKey("playerAge"));

		// A name together with the second age option is accepted, and it is saved as age 2.
		Game.Run("type UserProfileData.nameLabel Rocky");
		Tap("UserProfileData okBtnClicked");
		Assert.Equal("Rocky", PlayerPrefs.GetString("playerName"));
		Assert.Equal(2, PlayerPrefs.GetInt("playerAge"));
	}

	[Fact]
	public void FighterIsBoughtSelectedAndKeptAndAnOpponentIsUnlocked()
	{
		StartWith(Coins(500));
		Tap("MainMenuListener EditPlayerButtonClicked");
		playerCustomizationSelectionmenu menu = Game.Screen<playerCustomizationSelectionmenu>();
		// The header's home button is disabled while customization is open and enabled again after
		// done.
		Assert.False(Game.Screen<HeaderMenuListener>().homeButton.GetComponent<BoxCollider>().enabled);
		// Two steps forward reach fighter 3, which is locked and costs 200.
		Tap("playerCustomizationSelectionmenu NextPlayerButton", "playerCustomizationSelectionmenu NextPlayerButton");
		Assert.Equal("200", menu.buyPriceLabel.text);
		Assert.True(menu.buyButton.activeSelf);
		Assert.False(menu.doneButton.activeSelf);

		Tap("playerCustomizationSelectionmenu BuyButtonClicked");
		Assert.Equal("300", ShownCoins());
		Assert.True(GameConstants.IsPlayerUnlocked(3));
		Assert.True(menu.doneButton.activeSelf);
		// Buying also loads that fighter's starting strength, which is element 2 of
		// Initial_StrengthValue.
		Assert.Equal(GameConstants.Initial_StrengthValue[2], GameConstants.PLAYER_STRENGTH_VALUE);

		Tap("playerCustomizationSelectionmenu doneButtonClicked");
		Assert.True(Game.Screen<HeaderMenuListener>().homeButton.GetComponent<BoxCollider>().enabled);
		// After the restart, the bought fighter is still selected and the 300 coins left are still
		// saved.
		Game.Restart();
		Assert.Equal(3, GameConstants.GetSelectedPlayer());
		Assert.Equal(300, GameConstants.getCoins());

		// Opponents: rank 7 costs 200, rank 6 costs 300, which the 100 coins left do not cover.
		Tap("MainMenuListener quickStartButtonClicked", "SelectEnemyPlayerScript buttonUpClicked");
		SelectEnemyPlayerScript versus = Game.Screen<SelectEnemyPlayerScript>();
		Assert.Equal("200", versus.playerPriceLabel.text);
		Assert.True(versus.buyButtonWidget.activeSelf);
		Tap("SelectEnemyPlayerScript buyButtonClicked");
		Assert.Equal(100, GameConstants.getCoins());
		Assert.True(GameConstants.isItemUnlocked("Opponent_7"));
		Assert.False(versus.buyButtonWidget.activeSelf);
		// The next opponent up needs 300 against the 100 left, so the dialog shows the 200 missing
		// and nothing unlocks.
		Tap("SelectEnemyPlayerScript buttonUpClicked", "SelectEnemyPlayerScript buyButtonClicked");
		Assert.Equal("200", NeededCoins());
		Assert.False(GameConstants.isItemUnlocked("Opponent_6"));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void ShopBuysALockedItemAndEquipsOneOfEachKind()
	{
		StartWith(Coins(500));
		Tap("MainMenuListener EditPlayerButtonClicked", "playerCustomizationSelectionmenu selectGlovesMenu");
		editPlayerMenuListener shop = Game.Screen<editPlayerMenuListener>();
		// itemPrices[2] is null while itemPrices[3] shows 150, and choosing item 4 puts 150 on the
		// buy button.
		Assert.Equal("150", shop.itemPrices[3].text);
		Assert.True(shop.itemPrices[2] == null);
		Tap("editPlayerMenuListener ItemButtonClicked 4");
		Assert.Equal("150", shop.buyButtonPriceLabel.text);
		Assert.True(shop.buyButtonWidget.activeSelf);

		// The shop's equipment: the starting items are put on, the slot takes them off and back on.
		InvEquipment equipment = UnityEngine.Object.FindObjectOfType<InvEquipment>();
		InvGameItem gloves = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal("Gloves", gloves.baseItem.name);
		Assert.Equal("Shorts", equipment.GetItem(InvBaseItem.Slot.Body).baseItem.name);
		Tap("UIEquipmentSlot OnClick");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
		Tap("UIEquipmentSlot OnClick");
		Assert.Same(gloves, equipment.GetItem(InvBaseItem.Slot.Weapon));
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Body, InvBaseItem.Slot.Boots };
		// The worn items are noted first, so the random equip can be shown to change exactly one
		// of the three slots.
		InvGameItem[] worn = Array.ConvertAll(slots, s => equipment.GetItem(s));
		Tap("EquipRandomItem OnClick");
		Assert.Single(slots, s => equipment.GetItem(s) != worn[Array.IndexOf(slots, s)]);

		// Buying glove 4 takes 150 of the 500 coins. Going back saves it as the chosen gloves.
		Tap("editPlayerMenuListener buyButtonClicked");
		Assert.Equal(350, GameConstants.getCoins());
		Assert.Equal("350", ShownCoins());
		Assert.True(GameConstants.isItemUnlocked("Glove_4"));
		Assert.False(shop.buyButtonWidget.activeSelf);
		Tap("editPlayerMenuListener backButtonClicked");
		Assert.Equal("4", GameConstants.getGloves());

		// Each row gives the menu button, the saved key and the value that item 2 stores under it.
		// Item 2 of each kind needs no buy button, so the coins stay at 350 through the whole
		// loop.
		string[,] kinds = {
			{ "selectBeardMenu", "Beard", "Beard_2" }, { "selectMoustacheMenu", "Shirt", "2" }, { "selectHairStyleMenu", "Hairs", "Hair_2" },
			{ "selectShortsStyleMenu", "Shorts", "2" }, { "selectBodyStyleMenu", "Skin", "2" }, { "selectTattooStyleMenu", "Tattoo", "2" },
			{ "selectShoesStyleMenu", "Shoes", "2" },
		};
		for (int i = 0; i < kinds.GetLength(0); i++)
		{
			Tap("playerCustomizationSelectionmenu " + kinds[i, 0], "editPlayerMenuListener ItemButtonClicked 2");
			Assert.False(Game.Screen<editPlayerMenuListener>().buyButtonWidget.activeSelf);
			Tap("editPlayerMenuListener backButtonClicked");
			Assert.Equal(kinds[i, 2], PlayerPrefs.GetString(kinds[i, 1]));
		}
		Assert.Equal(350, GameConstants.getCoins());
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void GymRaisesAValueForTheNextLevelPriceAndKeepsItPerFighter()
	{
		// With 120 coins, the first strength level costs 100, leaves 20, and makes the next level
		// cost 120.
		StartWith(Coins(120));
		Tap("MainMenuListener PlayerGymButtonClicked");
		PlayerGymMenuScript gym = Game.Screen<PlayerGymMenuScript>();
		// Strength starts at 40 and one buy raises it by 10. The slider then shows 50 as 0.5.
		Assert.Equal("40", gym.player_current_strengthValue.text);
		Assert.Equal("100", gym.buyStrengthLabel.text);
		Tap("PlayerGymMenuScript increaseStrengthButton");
		Assert.Equal("50", gym.player_current_strengthValue.text);
		Assert.Equal(0.5f, gym.currentStrength.value, 3);
		Assert.Equal("120", gym.buyStrengthLabel.text);
		Assert.Equal("20", ShownCoins());
		Assert.Equal(50f, PlayerPrefs.GetFloat("Strength_1"));
		// The raise is saved under fighter 1's key only, and fighter 2 keeps its starting value.
		Assert.Equal(GameConstants.Initial_StrengthValue[1], PlayerPrefs.GetFloat("Strength_2"));

		Game.Restart();
		// After the restart, a defence buy costs 100 against the 20 left. The dialog asks for 80,
		// and defence stays at 45.
		Tap("MainMenuListener PlayerGymButtonClicked", "PlayerGymMenuScript increaseDefenceButton");
		Assert.Equal("50", Game.Screen<PlayerGymMenuScript>().player_current_strengthValue.text);
		Assert.Equal("80", NeededCoins());
		Assert.Equal(45f, PlayerPrefs.GetFloat("Defence_1"));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void GymStopsAtNinetyFromAValueOffTheTens()
	{
		// Stamina starts at 65. Three buys spend 480 of the 500 coins and end at 90, and at the
		// top the buy label is removed.
		StartWith(Coins(500));
		Tap("MainMenuListener PlayerGymButtonClicked");
		PlayerGymMenuScript gym = Game.Screen<PlayerGymMenuScript>();
		Assert.Equal("65", gym.player_current_staminaValue.text);
		for (int i = 0; i < 3; i++) Tap("PlayerGymMenuScript increaseStaminaButton");
		Assert.Equal(90f, PlayerPrefs.GetFloat("Stamina_1"));
		Assert.Equal("90", gym.player_current_staminaValue.text);
		Assert.Equal(20, GameConstants.getCoins());
		Assert.True(gym.buyStaminaLabel == null);

		Game.Restart();
		Tap("MainMenuListener PlayerGymButtonClicked");
		// The removed label stays gone after a restart, while strength keeps its own buy label.
		Assert.True(Game.Screen<PlayerGymMenuScript>().buyStaminaLabel == null);
		Assert.NotNull(Game.Screen<PlayerGymMenuScript>().buyStrengthLabel);
		// Back from the main menu's gym goes to the fighter's customization.
		Tap("PlayerGymMenuScript BackButtonClicked");
		Assert.True(Open("playerCustomizationSelectionmenu"));
		Assert.False(Open("SelectEnemyPlayerScript"));
	}

	[Fact]
	public void AchievementsShowTheSavedMatchesAndFillTheProgressBar()
	{
		// Three wins of four matches. The progress bar needs the six-second wait to fill before it
		// reads 0.75, and both labels show 75%.
		StartWith("i\tMatchedPlayed\t4", "i\tMatchedWon\t3");
		Tap("MainMenuListener playerProgressButtonClicked");
		PlayerAchievementsMenu achievements = Game.Screen<PlayerAchievementsMenu>();
		Assert.Equal("3", achievements.totalMatchesWonLabel.text);
		Assert.Equal("4", achievements.totalMatchesPlayedLabel.text);
		Game.Run("wait 6");
		Assert.Equal(0.75f, achievements.progressSlider.value, 1);
		Assert.Equal("75%", achievements.winRateLabel.text);
		Assert.Equal("75%", achievements.percentageSliderLabel.text);
		Tap("PlayerAchievementsMenu backButtonClicked");
		Assert.True(Open("MainMenuListener"));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void SettingsSwitchSoundSaveTheLanguageAndStartTheTutorial()
	{
		Game.Start();
		AudioSource music = GameObject.FindGameObjectWithTag("BGMController").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// Turning sound off must stop the background music and switch the button to its off
		// sprite; turning it on starts the music again.
		Tap("MainMenuListener settingsButtonClicked", "SettingsMenuListener gameSoundOnOff");
		Assert.False(ControllerScript.isSoundOn());
		Assert.False(music.isPlaying);
		Assert.Equal("Btn_OFF", Game.Screen<SettingsMenuListener>().soundButton.GetComponent<UISprite>().spriteName);
		Tap("SettingsMenuListener gameSoundOnOff");
		Assert.True(ControllerScript.isSoundOn());
		Assert.True(music.isPlaying);
		// The music button turns sound off once more, and the share button disables Facebook
		// sharing.
		Tap("MusicButton OnClick", "FacebookShareButton OnClick");
		Assert.False(ControllerScript.isSoundOn());
		Assert.False(music.isPlaying);
		Assert.False(ControllerScript.isFacebookSharingEnabled());
		// The rate and Facebook buttons print the address they open instead of leaving the game.
		Assert.Equal("OpenURL: " + GameConstants.ratepopubUrl, Printed("tap RateUsButton OnClick"));
		Assert.Equal(("OpenURL: " + GameConstants.shareFacebook).Trim(), Printed("tap FacebookButton OnClick"));

		// Up, up, down, up moves two steps from English to Chinese. Closing the settings saves
		// that as language 2.
		Tap("SettingsMenuListener langUp", "SettingsMenuListener langUp", "SettingsMenuListener langDown", "SettingsMenuListener langUp");
		Assert.Equal("CHINESE", Localization.language);
		Tap("SettingsMenuListener closeButtonClicked");
		Assert.Equal(2, GameConstants.loadMyLanguage());
		Assert.False(Open("SettingsMenuListener"));

		Tap("HeaderMenuListener settingsButtonClicked", "SettingsMenuListener moreGamesButtonClicked");
		Assert.Equal(AdConstants.States.OnMoreGames, AdConstants.currentState);
		// Show tutorial asks first. Ok then starts tutorial mode in the match scene.
		Tap("SettingsMenuListener showTutorialButton");
		Assert.Equal("need more training?", Game.Screen<AlertDialogManager>().descriptionLabel.text);
		Tap("AlertDialogManager okButtonClicked");
		Assert.Equal(GameConstants.GameMode.TUTORIAL, GameConstants.mode);
		Assert.Equal("Wrestling_Match", Application.loadedLevelName);
	}

	[Fact]
	public void LanguageButtonsSelectTheirLanguageAndTheSystemLanguageIsFound()
	{
		Game.Start();
		Tap("MainMenuListener languageButtonClicked", "LanguageMenuListeners germanBtn");
		Assert.Equal("GERMAN", Localization.language);
		Assert.Equal("Language", GameObject.Find("Title").GetComponent<TextMesh>().text);
		Tap("LanguageMenuListeners BackBtn");
		Assert.True(Open("MainMenuListener"));
		// The chosen language is still set after a restart.
		Game.Restart();
		Assert.Equal("GERMAN", Localization.language);

		// A first-time player's fighter choice picks the device language, the last of the list here.
		SystemLanguage device = Application.systemLanguage;
		// The device language is set only for these taps and restored in finally, so later tests
		// see the real value even if a tap throws.
		Application.systemLanguage = SystemLanguage.Korean;
		try { Tap("MainMenuListener EditPlayerButtonClicked", "playerCustomizationSelectionmenu doneButtonClicked"); }
		finally { Application.systemLanguage = device; }
		Assert.Equal("KOREAN", Localization.language);
		// Korean is saved as language 10, the last of the eleven.
		Assert.Equal(10, GameConstants.loadMyLanguage());
	}

	[Fact]
	public void LanguageListHoldsElevenLanguagesInTheButtonsOrder()
	{
		Game.Start();
		Tap("MainMenuListener languageButtonClicked");
		// Each button's name is the lower-case language plus Btn, and the language it selects is
		// the same name in upper case.
		foreach (string name in new[] { "english", "french", "chinese", "arabic", "spanish", "german", "japanese", "russian", "italian", "portuguese", "korean" })
		{
			Tap("LanguageMenuListeners " + name + "Btn");
			Assert.Equal(name.ToUpper(), Localization.language);
		}
		// The settings' arrows wrap around the same list.
		Tap("HeaderMenuListener settingsButtonClicked", "SettingsMenuListener langDown");
		Assert.Equal("KOREAN", Localization.language);
		Tap("SettingsMenuListener langUp");
		Assert.Equal("ENGLISH", Localization.language);
	}

	[Fact]
	public void DialogsShowTheirValuesRaiseTheirConfirmOnceAndClose()
	{
		StartWith(Coins(500));
		Tap("MainMenuListener tournamentButtonClicked", "CareerMenuListener KnockOutButtonClicked");
		MatchFeeDialogListener fee = Game.Screen<MatchFeeDialogListener>();
		// The knockout's fee dialog shows 100, 100 and 350 on its three labels.
		Assert.Equal(new[] { "100", "100", "350" }, new[] { fee.descriptionLabel.text, fee.winningPrizeLabel.text, fee.rewardLabel.text });
		Tap("MatchFeeDialogListener closeButtonClicked");
		Assert.False(Open("MatchFeeDialogListener"));
		// Closing dropped the knockout's handler: confirming the cup's fee pays only that fee, once.
		Tap("CareerMenuListener ChampionShipButtonClicked", "MatchFeeDialogListener okButtonClicked");
		// 350 left of 500 means the cup's fee of 150 was taken once, and only the cup was
		// unlocked.
		Assert.Equal(350, GameConstants.getCoins());
		Assert.Equal(1, GameConstants.isWC_Unlocked());
		Assert.Equal(0, GameConstants.isKO_Unlocked());
		Assert.False(Open("MatchFeeDialogListener"));

		int confirmed = 0;
		// A second boot with 30 coins. The progress help opens as an alert with a close button and
		// no coin widget.
		StartWith(Coins(30));
		Tap("MainMenuListener playerProgressButtonClicked", "PlayerAchievementsMenu progressBarHelpButton");
		AlertDialogManager alert = Game.Screen<AlertDialogManager>();
		Assert.StartsWith("Progress tracker", alert.descriptionLabel.text);
		Assert.True(alert.closeButton.activeSelf);
		Assert.False(alert.coinWidget.activeSelf);
		// The test's handler counts how many times ok raises the static confirm event.
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => confirmed++;
		Tap("AlertDialogManager okButtonClicked");
		Assert.Equal(1, confirmed);
		Assert.False(Open("AlertDialogManager"));

		// A handler left by an earlier dialog, however it was left, never fires from a later one.
		Tap("PlayerAchievementsMenu backButtonClicked", "MainMenuListener PlayerGymButtonClicked");
		// Each pass tries a strength buy that costs 100 against 30 coins, so the dialog asks for
		// 70. Ok appears twice to show that a second confirm still counts only once.
		foreach (string button in new[] { "closeButtonClicked", "storeMenuButtonClicked", "QuickBuyButtonClicked", "okButtonClicked", "okButtonClicked", "WatchVideoAdsClicked" })
		{
			Tap("PlayerGymMenuScript increaseStrengthButton");
			Assert.Equal("70", NeededCoins());
			confirmed = 0;
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += () => confirmed++;
			Tap("InsufficientAmountDialogListener " + button);
			Assert.Equal(button == "okButtonClicked" ? 1 : 0, confirmed);
			Assert.False(Open("InsufficientAmountDialogListener"));
		}
		// The passes leave two store menus open and credit 20 test coins.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("StoreMenu").Length);
		Assert.Equal(20, AdConstants.testCoins);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void MovePreviewPlaysMovePairsAndInputDrivesTheDebugTools()
	{
		Game.Start();
		// The preview plays a move pair: the punch shows at 0.2 s, the partner's hit at 0.7 s, and
		// both fighters are back to idle by 2.2 s.
		Game.Run("scene MovesPreview", "wait 1", "gui Punch 1", "wait 0.2");
		Assert.Contains("  Fighter: animation=Punch1\n", Commands.Screens());
		Game.Run("wait 0.5");
		Assert.Contains("  Sparring Partner: animation=GetHit1\n", Commands.Screens());
		Game.Run("wait 1.5");
		Assert.Contains("  Fighter: animation=Idle1\n  Sparring Partner: animation=Idle2\n", Commands.Screens());
		Game.Run("gui Submission", "wait 0.1");
		// Submission plays its camera animation on CameraRotate.
		Assert.Equal("CameraSubmission1", GameObject.Find("CameraRotate").GetComponent<Animation>().playing);

		// For one step, the Direction float follows the horizontal axis and both controlled
		// fighters enter Punching. The punch flag is cleared on the next step.
		Game.Run("axis Horizontal 1", "key Fire1", "wait 0.04");
		Animator controlled = GameObject.Find("ControlledFighter").GetComponent<Animator>();
		Assert.Equal(1f, controlled.GetFloat("Direction"));
		Assert.Contains("  ControlledFighter: animator=Punching (Punching)\n", Commands.Screens());
		Assert.Contains("  ControlledFighter1: animator=Punching (Punching)\n", Commands.Screens());
		Game.Run("wait 0.04");
		Assert.False(controlled.GetBool("Punching"));

		Game.Run("axis Mouse X 1", "key Mouse0", "wait 0.04");
		// Mouse X of 1 with the button held turns the turntable by 15 degrees, which eulerAngles
		// reads back as 345.
		Assert.Equal(345f, GameObject.Find("Turntable").transform.eulerAngles.y, 2);
		// A hue drag of 0.5 tints the item with that hue at full saturation and brightness.
		Game.Run("tap ColorHuePicker OnDrag 0.5");
		Assert.Equal(new HSBColor(0.5f, 1f, 1f).ToColor(), GameObject.Find("TintedItem").GetComponent<Renderer>().material.color);
		// The backdrop's x scale is the screen's 1280/720 aspect times 10, about 17.778.
		Assert.Equal(1280f / 720f * 10f, GameObject.Find("Backdrop").transform.localScale.x, 3);
		// A wide backdrop keeps its shape: one factor on both axes, filling the screen's height.
		GameObject.Find("Backdrop").GetComponent<SpriteRenderer>().sprite.bounds.size = new Vector3(2, 1, 0);
		Game.Run("wait 0.1");
		Assert.Equal(new Vector3(10, 10, 1), GameObject.Find("Backdrop").transform.localScale);
		Camera viewport = GameObject.Find("ViewportCamera").GetComponent<Camera>();
		// The viewport covers a 400 by 200 area centred on the 1280 by 720 screen, given as
		// fractions: (1280 - 400) / 2 = 440 and (720 - 200) / 2 = 260.
		Assert.Equal(new[] { 440f / 1280, 260f / 720, 400f / 1280, 200f / 720 }, new[] { viewport.rect.x, viewport.rect.y, viewport.rect.width, viewport.rect.height });
		Assert.Equal(200f / 720, viewport.orthographicSize, 4);
		Assert.Null(GameObject.Find("Spark"));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void MenuCameraFollowsTheShopAndTheMatchAudienceAndLightsAnimate()
	{
		Game.Start();
		Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		Vector3 start = camera.position;
		Tap("MainMenuListener EditPlayerButtonClicked", "playerCustomizationSelectionmenu selectGlovesMenu");
		Game.Run("wait 2");
		// Two seconds after the gloves shop opens, the camera is within 0.01 of its shop position.
		// Leaving the shop and customization returns it exactly to its start.
		Assert.True(Vector3.Distance(camera.position, new Vector3(0.53f, 2.24f, 2.92f)) < 0.01f);
		Tap("editPlayerMenuListener backButtonClicked", "playerCustomizationSelectionmenu doneButtonClicked");
		Assert.Equal(start, camera.position);

		// The versus screen's sparkle removes itself half a second after it appears.
		Game.Run("tap MainMenuListener quickStartButtonClicked", "wait 0.1");
		Assert.NotNull(GameObject.Find("HitEffect(Clone)"));
		Game.Run("wait 0.5");
		Assert.Null(GameObject.Find("HitEffect(Clone)"));

		// The match scene is loaded directly. After 1.5 s each spectator must be playing one of
		// the listed clips, and the first lights material must show the first texture.
		Application.LoadLevel("Wrestling_Match");
		Game.Run("wait 1.5");
		foreach (Animation spectator in GameObject.Find("Audience").GetComponentsInChildren<Animation>())
			Assert.Contains(spectator.playing, new[] { "Take 001", "SimpleMove", "Claping", "Strike", "LeftRightShaking", "LeftShaking", "RightHandShaknig" });
		FakeLightsManager lights = GameObject.Find("Lights").GetComponent<FakeLightsManager>();
		Assert.Same(lights.lightsTextures[0], lights.lightsMaterials[0].mainTexture);
	}
}
