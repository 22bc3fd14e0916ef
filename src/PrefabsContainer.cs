/*
 * Holds the inspector references to the wrestler and menu prefabs, shared through the static
 * instance that Awake sets. Other scripts read from it, such as the player spawner that indexes
 * Wrestlers and EntranceWrestlers by the selected player. Start keeps the surviving container
 * alive across scene loads, so the references stay reachable after the scene that created it
 * unloads.
 */
using UnityEngine;

public class PrefabsContainer : MonoBehaviour
{
    /// <summary>
    /// Stays null until the first container's Awake runs, so callers that run earlier cannot use
    /// it.
    /// </summary>
    public static PrefabsContainer instance;
    /// <summary>
    /// Wrestlers and EntranceWrestlers are read with the same index, so their entries must stay in
    /// the same order.
    /// </summary>
    public GameObject[] Wrestlers;
    public GameObject[] EntranceWrestlers;
    public GameObject MainMenuPrefab;
    public GameObject VersusMenuPrefab;
    public GameObject PlayerSelectionMenuPrefab;
    public GameObject TutorialMenuPrefab;
    public GameObject WarmUpPlayersMenuPrefab;
    public GameObject VictoryEffect;
    public GameObject KoMatchSummary;
    public GameObject RoundUpScoringMenu;
    public GameObject PauseMenu;
    public GameObject QuickMatchEndMenuManager;
    public GameObject MoreGamesEndMenu;
    public GameObject PlayerGymMenu;
    public GameObject PlayerAchievementsMenu;
    public GameObject LanguageSettings;
    public GameObject AlertDialogue;
    public GameObject RateUsDialogue;
    public GameObject Player_MenuPrefab;
    public GameObject LoadingMenu;
    public GameObject MoreGamesMenu;
    public GameObject AdController;
    public GameObject SettingsMenu;
    public GameObject StoreMenu;
    public GameObject PlayerProfileMenu;
    public GameObject InsufficientAmountDialogue;
    public GameObject KoFinalDialogue;
    public GameObject ParentBoxerPrefab;

    // Use this for initialization
    void Awake()
    {
        // The first container to wake becomes the shared instance. Later copies, built each time
        // its scene loads again, destroy themselves.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }
   
}
