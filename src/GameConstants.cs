/*
 * Holds the game's shared state as static fields, along with tuning numbers and price tables, and
 * wraps Unity PlayerPrefs so that chosen options and progress survive restarts. Most getters read
 * a key with a fallback default. The gym getters write into the PLAYER_* fields instead of
 * returning a value. The per-player keys (gym stats, levels, stars) are built from
 * GetSelectedPlayer, so SetSelectedPlayer must run first, or the suffix is 0. World cup saving
 * combines PlayerPrefs with GameStorage and ControllerScript.winningTeam. Some setters call
 * PlayerPrefs.Save and some do not, so those values reach disk only when a later Save runs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every member is static and shared across scenes, so a value set in one scene is still there in
/// the next until something resets it.
/// </summary>
public class GameConstants
{
    #region vars

    public static int TOTAL_NUMBER_OF_TEAMS = 5;
    public static int totalPunchesDefendable = 1;
    public static int totalEnemyStates = 5;

    public static bool isEveryPlayVideoSupported = false;

    /// <summary>
    /// These have no initializer, so they are 0 until other code assigns them.
    /// </summary>
    public static float enemyLife;
    public static float playerLife;

    public static float enemyStamina;
    public static float playerStamina;

    public static float playerComboStamina;

    /// <summary>
    /// Filled by the getStrength, getDefence and getStamina overloads and written back by the
    /// matching setters; they stay 0 until one of the getters runs.
    /// </summary>
    public static float PLAYER_STRENGTH_VALUE;
    public static float PLAYER_DEFENCE_VALUE;
    public static float PLAYER_STAMINA_VALUE;
    public static float ENEMY_STRENGTH_VALUE = 60;
    public static float ENEMY_DEFENCE_VALUE = 60;
    public static float ENEMY_STAMINA_VALUE = 50;
    public static float ENEMY_QUICKNESS_VALUE = 90;

    /// <summary>
    /// Initialise_PlayersValues reads entry i-1 for player i, so the ten entries cover players 1 to
    /// 10; for example, player 3 starts with strength 50, defence 40 and stamina 60.
    /// </summary>
    public static float[] Initial_StrengthValue = { 40, 40, 50, 45, 50, 55, 58, 60, 62, 65 };
    public static float[] Initial_DefenceValue = { 45, 45, 40, 48, 50, 57, 52, 57, 60, 65 };
    public static float[] Initial_StaminaValue = { 65, 65, 60, 65, 67, 68, 64, 70, 68, 72 };

    //quick match....
    public static int totRounds = 3;
    public static int totTime = 1000000000;
    public static int currentRound = 1;

    /// <summary>
    /// Per-round scores for the player and the AI; clearAllValues empties both lists.
    /// </summary>
    public static List<float> plRoundPoints = new List<float>();
    public static List<float> aiRoundPoints = new List<float>();

    public static bool isGameStarted = false;
    public static float totalPlayerPoints;
    public static float totalAIPoints;

    /// <summary>
    /// Values rise from 1 to 12 with repeats, 31 entries in all.
    /// </summary>
    public static int[] totRoundMap = {
                                          1,1,2,2,3,3,4,4,
                                          5,5,6,6,7,7,8,8,
                                          9,9,9,9,
                                          10,10,10,10,10,
                                          11,11,
                                          12,12,12,12
                                      };


    public static int MapLevelNo;
    public static int MapLevelStar;
    public static GameMode mode;
    public static float playerAttackRatio = 1.17f;
    public static int getPlayerEnergy = 20;
    public static int getPlayerStamina = 40;
    public static bool canGetEnergy = false;
    public static bool canGetStamina = false;
    public static bool weaponEnabled = false;
    public static bool attackingWithWeapon = false;
    public static bool canAttackWithWeapon = false;
    public static bool isWeaponTable = false;
    public static bool isRoundOver = false;
    public static bool canPlay = true;
    public static bool isGameEnded = false;
    public static bool ComboCheck = false;
    public static bool EnemyComboStatus = false;
    public static bool ComboButtonClicked = false;
    public static bool OtherPunchAttack = false;
    public static Winner winner;
    public static WinStatus winStatus;
    public static int neededCoins;

    public static string beardName;
    public static string moustacheName;
    public static string hairName;
    public static string gloveName;
    public static string skinName;

    //rematch
    public static string OpponentPlayerName;
    public static string OpponentTeamName;
    public static int OpponentNumber;
    public static int isSuddenMatchWinner;

    /// <summary>
    /// Ten entries, the first two free.
    /// </summary>
    public static int[] PlayerPrice = { 0, 0, 200, 300, 400, 500, 600, 700, 800, 900 };

    public enum GameMode
    {
        QUICK_MATCH,
        TOURNAMENT,
        SUDDEN_DEATH,
        WORLDCUP,
        LEAGUE,
        TUTORIAL,
        MAP_MATCH,
    }
    public enum Winner
    {
        PLAYER,
        AI,
        DRAW
    }

    public enum WinStatus
    {
        KO,
        POINTS,
        FORFIET,
        TIMEOUT,
        NONE
    }

    public static string[] Combos = { "Combo_1", "Combo_2", "Combo_3", "Combo_4", "Combo_5", "Combo_6", "Combo_7" };

    #endregion

    #region INAPPS KEYS

    /// <summary>
    /// These are const, so their values are compiled into every caller.
    /// </summary>
    public const string INAPPKEY_PILE_OF_COINS = "com.zalbevel.playboxing.pileofcoins";
    public const string INAPPKEY_BAG_OF_COINS = "com.zalbevel.playboxing.bagofcoins";
    public const string INAPPKEY_SACK_OF_COINS = "com.zalbevel.playboxing.sackofcoins";
    public const string INAPPKEY_PITCHER_OF_COINS = "com.zalbevel.playboxing.pitcherofcoins";
    public const string INAPPKEY_TRUNK_OF_COINS = "com.zalbevel.playboxing.trunkofcoins";

    #endregion

    #region languages

    /// <summary>
    /// getSystemLanguage stores the matching index as MyLanguage, so the order of this array is
    /// part of the saved data: reordering it changes what existing saved indexes mean.
    /// </summary>
    public static string[] lang = { "ENGLISH",
                                     "FRENCH",
                                     "CHINESE",
                                    "ARABIC",
                                    "SPANISH",
                                    "GERMAN",
                                    "JAPANESE",
                                    "RUSSIAN",
                                    "ITALIAN",
                                    "PORTUGUESE",
                                    "KOREAN"
                                   };

    #endregion

    #region local notification permissions.......

    public static string comeBackTitle;
    public static string[] comeBackMessages;

    #endregion

    #region INAPPS

    public static int neededCoinsToBuyEnergy = 100;
    public static int neededCoinsToBuyStamina = 20;

    #endregion

    #region suddendeath tournament

    public static int suddenDeathTournamentEntryFees = 100;
    public static int suddenDeathMatchNumber = 1;
    public static int suddenDeathTotalMatches = 8;
    public static int coinsToRestartSuddenDeathMatch = 100;
    public static int coinsToWinSuddenDeathMatch = 20;
    public static int totalCoinEarnKOMatchWin = 350;
    public static int coinsToLooseSuddenDeathMatch = 10;
    public static int coinsToWinSuddenDeathTournament = 100;

    /// <summary>
    /// Writes match number 1 and relocks KO_Unlock in PlayerPrefs but leaves the static
    /// suddenDeathMatchNumber as it is; it is reset only when LoadSuddenDeathTournament runs next.
    /// There is no Save call here.
    /// </summary>
    public static void SuddenDeathQuitAndResetStaticVariables()
    {

        PlayerPrefs.SetInt("SuddenDeathMatchNumber", 1);
        PlayerPrefs.SetInt("KO_Unlock", 0);
        isSuddenMatchWinner = 1;
        PlayerPrefs.SetInt("isSuddenMatchWinner", isSuddenMatchWinner);
    }



    /// <summary>
    /// Pairs with LoadSuddenDeathTournament through the SuddenDeathMatchNumber key; it does not
    /// call Save itself.
    /// </summary>
    public static void saveSuddenDeathTournament()
    {
        PlayerPrefs.SetInt("SuddenDeathMatchNumber", suddenDeathMatchNumber);
    }



    public static void LoadSuddenDeathTournament()
    {
        // Falls back to match 1 when nothing has been saved.
        suddenDeathMatchNumber = PlayerPrefs.GetInt("SuddenDeathMatchNumber", 1);
    }


    #endregion

    public static string INAPPKEY_REMOVEADS = "com.zalbevel.playboxing.disableads";
    public static string INAPPKEY_GERMANY_STADIUM = "ZalbeVel.PlayFootballMatch.GermanyStadium";
    public static string INAPPKEY_BRAZIL_STADIUM = "ZalbeVel.PlayFootballMatch.BrazilStadium";

    public static string FACEBOOK_SHARING_MESSAGE = "Street Fighter Boxing 3D. Love it https://itunes.apple.com/app/id";

    // surprise page
    public static string REMOVE_ADS_KEY = "REMOVE_ADS_KEY";

    public static bool isDev = true;

    void Start()
    {

    }

    #region Methods

    #region AD
    /// <summary>
    /// Ads are shown unless ADS_KEY holds exactly 0; the default of 1 means a fresh install shows
    /// ads. shouldDisplayAds reads the same key, and disableAds or turnOffAds switches both off.
    /// </summary>
    public static bool shoudDisplayAds()
    {
        if (1 == PlayerPrefs.GetInt("ADS_KEY", 1))
        {
            return true;
        }
        return false;
    }

    public static void disableAds()
    {
        PlayerPrefs.SetInt("ADS_KEY", 0);
        PlayerPrefs.Save();
    }
    #endregion

    #region knockout/tournament
    /// <summary>
    /// Only a stored value of exactly 1 counts as unlocked, and a missing key reads as 0. KNOCKOUT
    /// is a different key from KO_Unlock, which koUnlock sets.
    /// </summary>
    public static bool isKnockoutUnlocked()
    {
        if (1 == PlayerPrefs.GetInt("KNOCKOUT", 0))
        {
            return true;
        }
        return false;
    }

    public static void unlockKnockout()
    {
        PlayerPrefs.SetInt("KNOCKOUT", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Same rule as isKnockoutUnlocked, using the TOURNAMENT key.
    /// </summary>
    public static bool isTournamentUnlock()
    {
        if (1 == PlayerPrefs.GetInt("TOURNAMENT", 0))
        {
            return true;
        }
        return false;
    }

    public static void unLockTournament()
    {
        PlayerPrefs.SetInt("TOURNAMENT", 1);
        PlayerPrefs.Save();
    }

    public static bool isHalfTimeAnimationRunning = false;
    #endregion

    #region coins
    /// <summary>
    /// Stores the absolute balance, not a change, so callers work out the new total, for example
    /// getCoins() + 40. The header refresh runs only when a Header-tagged object is in the scene,
    /// and that object must carry HeaderMenuListener.
    /// </summary>
    public static void updateCoins(int coins)
    {
        PlayerPrefs.SetInt("COINS_KEY", coins);
        if (GameObject.FindGameObjectWithTag("Header") != null)
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns 0 coins when nothing has been saved yet.
    /// </summary>
    public static int getCoins()
    {
        return PlayerPrefs.GetInt("COINS_KEY", 0);
    }
    #endregion

    #region my selected team
    /// <summary>
    /// Saved under mySelectedTeam with a default of 1; saveMySelectedTeam does not call Save.
    /// </summary>
    public static int mySelectedTeam;

    public static void saveMySelectedTeam()
    {
        PlayerPrefs.SetInt("mySelectedTeam", mySelectedTeam);
    }

    public static void loadMySelectedTeam()
    {
        mySelectedTeam = PlayerPrefs.GetInt("mySelectedTeam", 1);
    }
    #endregion

    #region Choose Character
    public static int shirtIndex;
    public static int hairsIndex;

    /// <summary>
    /// Each cosmetic setter saves at once. The getters have different defaults: Beard, Hairs and
    /// Moustache give an empty string, Tattoo gives "0", and the rest give "1".
    /// </summary>
    public static void setBeard(string itemName)
    {
        PlayerPrefs.SetString("Beard", itemName);
        PlayerPrefs.Save();
    }

    public static string getBeard()
    {
        return PlayerPrefs.GetString("Beard", string.Empty);
    }

    public static void setHair(string itemName)
    {
        PlayerPrefs.SetString("Hairs", itemName);
        PlayerPrefs.Save();
    }

    public static string getHair()
    {
        return PlayerPrefs.GetString("Hairs", string.Empty);
    }

    public static void setMoustache(string itemName)
    {
        PlayerPrefs.SetString("Moustache", itemName);
        PlayerPrefs.Save();
    }

    public static string getMoustache()
    {
        return PlayerPrefs.GetString("Moustache", string.Empty);
    }

    public static void setSkin(string itemName)
    {
        PlayerPrefs.SetString("Skin", itemName);
        PlayerPrefs.Save();
    }

    public static string getSkin()
    {
        return PlayerPrefs.GetString("Skin", "1");
    }

    public static void setTattoo(string itemName)
    {
        PlayerPrefs.SetString("Tattoo", itemName);
        PlayerPrefs.Save();
    }

    public static string getTattoo()
    {
        return PlayerPrefs.GetString("Tattoo", "0");
    }

    public static void setShoes(string itemName)
    {
        PlayerPrefs.SetString("Shoes", itemName);
        PlayerPrefs.Save();
    }

    public static string getShoes()
    {
        return PlayerPrefs.GetString("Shoes", "1");
    }

    public static void setGloves(string itemName)
    {
        PlayerPrefs.SetString("Gloves", itemName);
        PlayerPrefs.Save();
    }

    public static string getGloves()
    {
        return PlayerPrefs.GetString("Gloves", "1");
    }

    public static void setShorts(string itemName)
    {
        PlayerPrefs.SetString("Shorts", itemName);
        PlayerPrefs.Save();
    }

    public static string getShorts()
    {
        return PlayerPrefs.GetString("Shorts", "1");
    }

    public static void setShirt(string itemName)
    {
        PlayerPrefs.SetString("Shirt", itemName);
        PlayerPrefs.Save();
    }

    public static string getShirt()
    {
        return PlayerPrefs.GetString("Shirt", "1");
    }

    /// <summary>
    /// Int key gloves_, separate from the string Gloves key that setGloves and getGloves use.
    /// </summary>
    public static int getSelectedGloves()
    {
        return PlayerPrefs.GetInt("gloves_", 1);
    }

    public static void setSelectedGloves(int glovesNumber)
    {
        PlayerPrefs.SetInt("gloves_", glovesNumber);
        PlayerPrefs.Save();
    }

    public static int getSelectedBody()
    {
        return PlayerPrefs.GetInt("Body_", 1);
    }

    public static void setSelectedBody(int bodyNumber)
    {
        PlayerPrefs.SetInt("Body_", bodyNumber);
        PlayerPrefs.Save();
    }
    #endregion

    #region user playing first time
    /// <summary>
    /// Returns an int, not a bool: 0 until UserPlayed writes 1. UserPlayed does not call Save.
    /// </summary>
    public static int isUserPlayingFirstTime()
    {
        return PlayerPrefs.GetInt("Welcome", 0);
    }

    public static void UserPlayed()
    {
        PlayerPrefs.SetInt("Welcome", 1);
    }

    #endregion

    #region Player details

    /// <summary>
    /// Falls back to "You" and age 1 when no profile has been stored.
    /// </summary>
    public static string getPlayerName()
    {
        return PlayerPrefs.GetString("playerName", "You");
    }

    public static int getPlayerAge()
    {
        return PlayerPrefs.GetInt("playerAge", 1);
    }

    public static int signupGooglePlayServices = 0;
    public static int getEmail = 0;
    public static bool isfirstTime = true;
    public static int perfectSnatchAvailableCount = 2;

    #endregion

    #region MATCHES PLAYED AND WON

    public static int totalNumberOfMatchesPlayed()
    {
        return PlayerPrefs.GetInt("MatchedPlayed", 0);
    }

    /// <summary>
    /// Read, increment, write, then save; for example, a stored 4 becomes 5. recordAMatchWon does
    /// the same with MatchedWon.
    /// </summary>
    public static void recordAMatchComplete()
    {
        int matchesPlayed = totalNumberOfMatchesPlayed();
        matchesPlayed++;
        PlayerPrefs.SetInt("MatchedPlayed", matchesPlayed);
        PlayerPrefs.Save();
    }

    public static int totalNumberOfMatchesWon()
    {
        return PlayerPrefs.GetInt("MatchedWon", 0);
    }

    public static void recordAMatchWon()
    {
        int matchesWon = totalNumberOfMatchesWon();
        matchesWon++;
        PlayerPrefs.SetInt("MatchedWon", matchesWon);
        PlayerPrefs.Save();
    }

    #endregion

    #region ShareValue

    public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
    public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

    #endregion






    #endregion

    #region world Cup

    public static string storeAppID = string.Empty;

    public static int ratepopubRateMeAfter = 3;
    public static string ratepopubTitle = "a";
    public static string ratepopubMessage = "a";
    public static string ratepopubOkButtonText = "a";
    public static string ratepopubLaterButtonText = "a";
    public static string ratepopubMoreGamesButtonText = "a";

    public static string ratepopubUrl = "YOUR_APP_STORE_ID";
    public static string ratepopubMoreGamesUrl = string.Empty;

    public static string shareFacebook = string.Empty;
    public static string shareTwitter = string.Empty;
    public static string shareGooglePlus = string.Empty;
    public static string shareWebsite = string.Empty;
    public static string GoogleAnalyticsV4Key = string.Empty;

    /// <summary>
    /// const, so callers get the value of 3 compiled in.
    /// </summary>
    public const int wcTotalMatches = 3;

    public static int wcTournamentEntryFees = 150;

    /// <summary>
    /// League points per world cup result: 2 for a win, 1 for a draw, 0 for a loss.
    /// </summary>
    public static int wcMatchWinPoints = 2;
    public static int wcMatchLosePoints = 0;
    public static int wcMatchDrawPoints = 1;

    public static int coinsEarnWCMatchWin = 20;
    public static int coinsEarnWCMatchLose = 0;
    public static int coinsEarnWCMatchDraw = 40;

    public static int totalCoinEarnWCMatchWin = 100;
    public static int coinsToRestartwcMatch = 100;

    public static int coinsToWinCup = 300;
    public static int coinsToLooseCup = 100;


    public static int wcMatchNumber = 0; // 0 no tournament is started, 1 - ----
    public static int wcknockoutMatch = 0;//0-league match,1.. knockout match

    public static int wctournamentSave = 0;

    public static string tournamentOppenentTeam;

    /// <summary>
    /// Untyped ArrayLists; GameStorage saves and loads them, so elements must stay the type
    /// GameStorage expects.
    /// </summary>
    public static ArrayList wcPlayingTeams = new ArrayList();
    public static ArrayList wcKOTeams = new ArrayList();
    public static ArrayList wcSFTeams = new ArrayList();
    public static ArrayList wcFinalTeams = new ArrayList();


    /// <summary>
    /// Copies ControllerScript.winningTeam into PlayerPrefs without calling Save;
    /// wcSavetournamentStaticVariablesValue saves afterwards.
    /// </summary>
    public static void wcSaveWinningTeam()
    {
        PlayerPrefs.SetString("WinningTeam", ControllerScript.winningTeam);
    }

    public static void wcLoadWinningTeam()
    {
        ControllerScript.winningTeam = PlayerPrefs.GetString("WinningTeam", string.Empty);
    }



    /// <summary>
    /// Writes nothing unless more than one team is in wcPlayingTeams, so any earlier save stays.
    /// When it writes, it sets the wcSave flag, both counters, the playing, semi-final and final
    /// lists and the winning team, then calls Save once. wcKOTeams is not among them.
    /// </summary>
    public static void wcSavetournamentStaticVariablesValue()
    {
        if (wcPlayingTeams.Count > 1)
        {
            PlayerPrefs.SetInt("wcSave", 1);
            PlayerPrefs.SetInt("wcMatchNumber", wcMatchNumber);
            PlayerPrefs.SetInt("wcKOMatchNumber", wcknockoutMatch);
            Debug.Log("WC_STATUS_wcMatchNumber_" + wcMatchNumber + "_wcKOMatchNumber_" + wcknockoutMatch);
            GameStorage.wcSave(wcPlayingTeams);
            GameStorage.wcSFSave(wcSFTeams);
            GameStorage.wcFinalSave(wcFinalTeams);
            wcSaveWinningTeam();
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Restores only when the wcSave flag is 1. wcPlayingTeams is cleared before the GameStorage
    /// loads, but wcSFTeams and wcFinalTeams are not cleared here.
    /// </summary>
    public static void wcLoadtournamentStaticVariablesValue()
    {
        wctournamentSave = PlayerPrefs.GetInt("wcSave", 0);
        if (wctournamentSave == 1)
        {
            wcPlayingTeams.Clear();
            wcMatchNumber = PlayerPrefs.GetInt("wcMatchNumber", 0);
            wcknockoutMatch = PlayerPrefs.GetInt("wcKOMatchNumber", 0);
            GameStorage.wcLoad();
            GameStorage.wcSFLoad();
            GameStorage.wcFinalLoad();
            wcLoadWinningTeam();
        }
    }

    /// <summary>
    /// Clears all four team lists, zeroes the counters and their keys, blanks WinningTeam and
    /// relocks WorldCupUnlock. There is no Save call, so the PlayerPrefs changes reach disk only
    /// when a later Save runs.
    /// </summary>
    public static void wcQuitAndResetStaticVariables()
    {
        wcPlayingTeams.Clear();
        wcSFTeams.Clear();
        wcKOTeams.Clear();
        wcFinalTeams.Clear();

        wcMatchNumber = 0;
        wctournamentSave = 0;
        wcknockoutMatch = 0;
        PlayerPrefs.SetInt("wcSave", 0);
        PlayerPrefs.SetInt("wcMatchNumber", 0);
        PlayerPrefs.SetInt("wcKOMatchNumber", 0);
        PlayerPrefs.SetString("WinningTeam", string.Empty);
        PlayerPrefs.SetInt("WorldCupUnlock", 0);
    }
    #endregion


    #region gym

    /// <summary>
    /// The parameterless gym methods use the global keys Stamina, Defence and Strength, with read
    /// defaults of 50, 45 and 30; these setters do not save. The int overloads below use per-player
    /// keys and call Save.
    /// </summary>
    public static void setStamina()
    {
        PlayerPrefs.SetFloat("Stamina", PLAYER_STAMINA_VALUE);
    }

    public static void getStamina()
    {
        PLAYER_STAMINA_VALUE = PlayerPrefs.GetFloat("Stamina", 50);
    }

    public static void setDefence()
    {
        PlayerPrefs.SetFloat("Defence", PLAYER_DEFENCE_VALUE);
    }

    public static void getDefence()
    {
        PLAYER_DEFENCE_VALUE = PlayerPrefs.GetFloat("Defence", 45);
    }

    public static void setStrength()
    {
        PlayerPrefs.SetFloat("Strength", PLAYER_STRENGTH_VALUE);
    }

    public static void getStrength()
    {
        PLAYER_STRENGTH_VALUE = PlayerPrefs.GetFloat("Strength", 30);
    }

    /// <summary>
    /// Overwrites every stored per-player stat for players 1 to 10 with the starting tables, for
    /// example keys Stamina_1 to Stamina_10. It does not call Save.
    /// </summary>
    public static void Initialise_PlayersValues()
    {
        Debug.Log("Initialising Stamina, Defence, Strength for all the players");

        for (int i = 1; i <= 10; i++)
        {
            PlayerPrefs.SetFloat("Stamina_" + i.ToString(), Initial_StaminaValue[i - 1]);
            PlayerPrefs.SetFloat("Defence_" + i.ToString(), Initial_DefenceValue[i - 1]);
            PlayerPrefs.SetFloat("Strength_" + i.ToString(), Initial_StrengthValue[i - 1]);
        }
    }

    public static void setStamina(int player)
    {
        PlayerPrefs.SetFloat("Stamina_" + player.ToString(), PLAYER_STAMINA_VALUE);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Per-player defaults are 50 stamina, 45 defence and 40 strength, which differ from the global
    /// strength default of 30.
    /// </summary>
    public static void getStamina(int player)
    {
        PLAYER_STAMINA_VALUE = PlayerPrefs.GetFloat("Stamina_" + player.ToString(), 50);
    }

    public static void setDefence(int player)
    {
        PlayerPrefs.SetFloat("Defence_" + player.ToString(), PLAYER_DEFENCE_VALUE);
        PlayerPrefs.Save();
    }

    public static void getDefence(int player)
    {
        PLAYER_DEFENCE_VALUE = PlayerPrefs.GetFloat("Defence_" + player.ToString(), 45);
    }

    public static void setStrength(int player)
    {
        PlayerPrefs.SetFloat("Strength_" + player.ToString(), PLAYER_STRENGTH_VALUE);
        PlayerPrefs.Save();
    }

    public static void getStrength(int player)
    {
        PLAYER_STRENGTH_VALUE = PlayerPrefs.GetFloat("Strength_" + player.ToString(), 40);
    }

    /// <summary>
    /// Loads the global, non-per-player gym keys into the PLAYER_* fields.
    /// </summary>
    public static void loadAllPlayerGymValues()
    {
        getStamina();
        getDefence();
        getStrength();
    }

    /// <summary>
    /// Loads the selected player's stats; GetSelectedPlayer returns 0 before any SetSelectedPlayer
    /// call, so the keys then end in _0 and the defaults apply.
    /// </summary>
    public static void LoadAllGymValues()
    {
        getStamina(GetSelectedPlayer());
        getDefence(GetSelectedPlayer());
        getStrength(GetSelectedPlayer());
    }

    /// <summary>
    /// The key is Player_ followed by the index, so index 3 writes Player_3 = 1.
    /// </summary>
    public static void UnlockPlayer(int playerIndex)
    {
        PlayerPrefs.SetInt("Player_" + playerIndex, 1);
        PlayerPrefs.Save();
    }

    public static bool IsPlayerUnlocked(int playerIndex)
    {
        return PlayerPrefs.GetInt("Player_" + playerIndex, 0) == 1;
    }

    /// <summary>
    /// Any key works; an item counts as unlocked only when its stored value is exactly 1.
    /// </summary>
    public static void unlockItem(string key)
    {
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
    }

    public static bool isItemUnlocked(string key)
    {
        if (PlayerPrefs.GetInt(key, 0) == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stores the given int as is. isWC_Unlocked returns that raw int, 0 by default, not a bool;
    /// koUnlock and isKO_Unlocked work the same way.
    /// </summary>
    public static void wcUnlock(int unlock)
    {
        PlayerPrefs.SetInt("WorldCupUnlock", unlock);
    }

    public static int isWC_Unlocked()
    {
        return PlayerPrefs.GetInt("WorldCupUnlock", 0);
    }

    public static void koUnlock(int unlock)
    {
        PlayerPrefs.SetInt("KO_Unlock", unlock);
    }

    public static int isKO_Unlocked()
    {
        return PlayerPrefs.GetInt("KO_Unlock", 0);
    }
    #endregion

    #region gui related to language

    /// <summary>
    /// Compares the system language name with each lang entry, ignoring case. On a match it selects
    /// the upper-case name in Localization and stores the index, so French gives "FRENCH" and
    /// MyLanguage 1. If nothing matches, the language and MyLanguage are left unchanged.
    /// </summary>
    public static void getSystemLanguage()
    {
        Debug.Log(Application.systemLanguage);
        for (int i = 0; i < lang.Length; i++)
        {
            if (Application.systemLanguage.ToString().ToLower() == lang[i].ToLower())
            {
                Localization.language = Application.systemLanguage.ToString().ToUpper();
                Localization.LoadAndSelect(Localization.language);
                PlayerPrefs.SetInt("MyLanguage", i);
                Debug.Log("matched...: " + Localization.language);
            }
        }
    }

    /// <summary>
    /// Takes an index into lang, the same form getSystemLanguage stores.
    /// </summary>
    public static void saveMyLanguage(int myLanguage)
    {
        PlayerPrefs.SetInt("MyLanguage", myLanguage);
    }

    public static int loadMyLanguage()
    {
        return PlayerPrefs.GetInt("MyLanguage", 0);
    }

    #endregion

    /// <summary>
    /// Empties both per-round point lists and sets both totals to the same fixed value.
    /// </summary>
    public static void clearAllValues()
    {
        plRoundPoints.Clear();
        aiRoundPoints.Clear();
        totalPlayerPoints = 9696969;
        totalAIPoints = 9696969;
    }

    /// <summary>
    /// Sound counts as on unless soundEnabled holds a value other than 1; a missing key means on.
    /// </summary>
    public static bool isSoundOn()
    {
        return 1 == PlayerPrefs.GetInt("soundEnabled", 1);
    }

    public static void SetSelectedPlayer(int player)
    {
        PlayerPrefs.SetInt("SelectedPlayer", player);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// No default is passed, so PlayerPrefs returns 0 when no player has been selected.
    /// </summary>
    public static int GetSelectedPlayer()
    {
        return PlayerPrefs.GetInt("SelectedPlayer");
    }

    /// <summary>
    /// Keyed per selected player, for example LevelCompletedByPlayer_3; there is no Save call here.
    /// </summary>
    public static void SetLevels_ForSelectedPlayer(int level)
    {
        PlayerPrefs.SetInt("LevelCompletedByPlayer_" + GameConstants.GetSelectedPlayer(), level);
    }

    public static int GetLevels_ForSelectedPlayer()
    {
        return PlayerPrefs.GetInt("LevelCompletedByPlayer_" + GameConstants.GetSelectedPlayer());
    }

    /// <summary>
    /// Builds the key from level and player, so 2 stars for level 4 with player 3 go under
    /// StarsOfLevel_4SelectedPlayer3.
    /// </summary>
    public static void SetStarsOfLevel_ForSelectedPlayer(int stars, int level)
    {
        PlayerPrefs.SetInt("StarsOfLevel_" + level.ToString() + "SelectedPlayer" + GetSelectedPlayer(), stars);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns 0 for a level whose stars were never set.
    /// </summary>
    public static int GetStarsOfLevel_ForSelectedPlayer(int level)
    {
        return PlayerPrefs.GetInt("StarsOfLevel_" + level.ToString() + "SelectedPlayer" + GetSelectedPlayer());
    }

    public static int matchesNeedToUpgradeLevel = 5;

    public static int coinsToUnlockStadium3 = 200;
    public static int coinsToUnlockStadium2 = 250;

    public static int CoinsEarnQuickMatchWin = 40;
    public static int CoinsEarnQuickMatchLose = 20;

    public static int coinsEarnKnockoutWin = 50;
    public static int coinsEarnKnockoutLose = 20;
    public static int coinsToRestartKnockoutMatch = 99;

    public static int coinsEarntournamentMatchWin = 50;
    public static int coinsEarntournamentMatchLose = 20;
    public static int coinsEarntournamentMatchDraw = 30;

    /// <summary>
    /// Same ADS_KEY check as shoudDisplayAds; turnOffAds and disableAds write the same 0.
    /// </summary>
    public static bool shouldDisplayAds()
    {
        if (1 == PlayerPrefs.GetInt("ADS_KEY", 1))
        {
            return true;
        }
        return false;
    }

    public static void turnOffAds()
    {
        PlayerPrefs.SetInt("ADS_KEY", 0);
        PlayerPrefs.Save();
    }

    public static void startRecording()
    {

    }

    public static void pauseRecording()
    {

    }

    public static void resumeRecording()
    {

    }

    public static void stopRecording()
    {

    }

    public static void showRecording()
    {

    }

    public static void thumbnailRecording()
    {

    }
    #region Contact Developer

    /// <summary>
    /// 86400 seconds is 24 × 60 × 60, one day.
    /// </summary>
    public static int comeBackMessageAfterSeconds = 86400;
    public static int comeBackMessagesArraySize = 0;
    #endregion
}
