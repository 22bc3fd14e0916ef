/*
 * Drives the player selection and customization menu. At start it reads the saved player and team,
 * fills in the name and flag, disables the header buttons and spawns a spinning preview model. The
 * next and previous buttons cycle playerIndex around the Players array. SelectThisPlayer stores
 * the choice and shows either the done button or the buy button, depending on whether that player
 * is unlocked. Buying deducts the price from the coins and unlocks the player, and most other
 * buttons load a menu prefab from Resources and then destroy this menu's root.
 */
using System;
using UnityEngine;

public class playerCustomizationSelectionmenu : MonoBehaviour {
	
	public UILabel playerName;
	public UISprite playerNationality;
	public GameObject[] Players;
	/// <summary>
	/// Zero-based, while GameConstants numbers players from 1, hence the +1 and -1 conversions
	/// throughout.
	/// </summary>
	private int playerIndex;
	private GameObject myPlayer;
	public GameObject doneButton;
	public GameObject buyButton;
	public UILabel buyPriceLabel;

	
	/// <summary>
	/// Team saved when the menu opened; doneButtonClicked compares it with the current team to
	/// decide whether to reset mode state.
	/// </summary>
	private int indexOfTeam;
	/// <summary>
	/// Player selected when the menu opened, so BackButtonClicked can restore it.
	/// </summary>
	private int realSelectedPlayer;
	
	void Start () {
		playerIndex = GameConstants.GetSelectedPlayer() - 1;
		realSelectedPlayer = playerIndex;
		myPlayer = GameObject.FindGameObjectWithTag("MyPlayer");
		GameConstants.loadMySelectedTeam();
		playerNationality.spriteName = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);

		ControllerScript.team1 = GameConstants.mySelectedTeam;

		MenuManager.state = MenuManager.MenuState.PLAYER_CUSTOM_MENU;
		playerName.text = "" + GameConstants.getPlayerName();
		indexOfTeam = GameConstants.mySelectedTeam;
		GameConstants.UserPlayed();
		GameObject Header = GameObject.FindGameObjectWithTag("Header");

		if(Header != null)

		{
			Header.GetComponent<HeaderMenuListener>().disableHomeButton();
			Header.GetComponent<HeaderMenuListener>().disableSettingButton();
		}
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.MAIN_CUSTOMMENU_STATE;

		doneButton.SetActive(true);
		buyButton.SetActive(false);

		// Removes any preview model left from an earlier menu before a fresh one is spawned.
		Destroy(GameObject.FindGameObjectWithTag("MenuPlayer"));
		instantiatePlayer();
	}


	public void BackButtonClicked()
	{
		// Restores the starting player only if it is unlocked; otherwise the selection falls back
		// to player 1.
		if (GameConstants.IsPlayerUnlocked(realSelectedPlayer + 1))

		{
			Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber = realSelectedPlayer + 1;
			GameConstants.SetSelectedPlayer(realSelectedPlayer + 1);
		}
		else
		{
			GameConstants.SetSelectedPlayer(1);
		}
		Destroy(GameObject.FindGameObjectWithTag("MenuPlayer"));
		instantiatePlayer();
		DoneButton();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	//---------------------------------------------------------------------------------------Edit Avatar Methods--------------------------------------------------
	
	public void selectGlovesMenu()
	{
		// Each select...Menu method sets the static customMenuState and then calls
		// OpenPlayerEditMenu, which replaces this menu with the PostCustomizationMenu prefab.
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU;
		OpenPlayerEditMenu();
	}
	
	public void selectBeardMenu()
	{
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.BEARD_MENU;
		OpenPlayerEditMenu();
	}
	
	public void selectMoustacheMenu()
	{
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU;
		OpenPlayerEditMenu();
	}
	
	public void selectHairStyleMenu()
	{
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.HAIR_MENU;
		OpenPlayerEditMenu();
	}
	
	public void selectBodyStyleMenu()
	{
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.SKIN_MENU;
		OpenPlayerEditMenu();
	}
	
	public void selectShortsStyleMenu()
	{
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU;
		OpenPlayerEditMenu();
	}
	
	public void selectShoesStyleMenu()
	{
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.SHOES_MENU;
		OpenPlayerEditMenu();
	}
	
	public void selectTattooStyleMenu()
	{
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU;
		OpenPlayerEditMenu();
	}
	
	public void OpenPlayerEditMenu()
	{
		// Destroying transform.root removes the whole menu hierarchy, not only the object holding
		// this script.
		Instantiate(Resources.Load("Menus/PostCustomizationMenu"));
		Destroy(transform.root.gameObject);
	}
	
	public void PlayerNameEditMenu()
	{
		Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
		Destroy(transform.root.gameObject);
	}
	
	public void DoneButton()
	{
		Debug.Log("New Done Method is Called");
		Instantiate(Resources.Load("Menus/MainMenu"));
		Destroy(transform.root.gameObject);
	}
	
	//------------------------------------------------------------------------------------------------------------------------------------------------------------
	
	public void doneButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
		GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;
		if(GameConstants.isItemUnlocked("Tutorial"))
		{
			if(MenuManager.subState == MenuManager.SubMenuState.SELECT_MODE_MENU)
			{
				Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
				Destroy(transform.root.gameObject);
			}
			else
			{
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				Instantiate(Resources.Load("Menus/MainMenu"));
				Destroy(transform.root.gameObject);
			}
		}
		else
		{
			GameConstants.getSystemLanguage();

			if(MenuManager.subState == MenuManager.SubMenuState.SELECT_MODE_MENU)
			{
				Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
				Destroy(transform.root.gameObject);
			}
			else
			{
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
				Instantiate(Resources.Load("Menus/MainMenu"));
				Destroy(transform.root.gameObject);
			}
		}

		// This still runs after the menu swap above, because Unity's Destroy takes effect only at
		// the end of the frame.
		GameConstants.saveMySelectedTeam();
		
		// If the team changed while in the menu, the wc and SuddenDeath reset methods clear those
		// modes' static state.
		if(indexOfTeam != GameConstants.mySelectedTeam)
		{
			GameConstants.wcQuitAndResetStaticVariables ();
			GameConstants.SuddenDeathQuitAndResetStaticVariables();
		}
		
		GameObject Header = GameObject.FindGameObjectWithTag("Header");
		if(Header!= null)
		{
			HeaderMenuListener headerListener = Header.GetComponent<HeaderMenuListener>();
			headerListener.updateCoins();
			headerListener.enableHomeButton();
			headerListener.enableSettingButton();
		}
	}
	
	void OnClick () 
	{
		if( gameObject.name.Equals("buttonName") )
		{
			// this is called whenever the button is clicked...
		}
	}
	public void Player1()
	{
		// Player1 to Player4 write a 1-based number to PlayerPrefs under "SelectedPlayer" and then
		// rebuild the preview.
		PlayerPrefs.SetInt("SelectedPlayer", 1);
		reInstantiatePlayer();
	}
	public void Player2()
	{
		PlayerPrefs.SetInt("SelectedPlayer", 2);
		reInstantiatePlayer();
	}
	public void Player3()
	{
		PlayerPrefs.SetInt("SelectedPlayer", 3);
		reInstantiatePlayer();
	}
	public void Player4()
	{
		PlayerPrefs.SetInt("SelectedPlayer", 4);
		reInstantiatePlayer();
	}

	private void reInstantiatePlayer()
	{
		Destroy (GameObject.FindGameObjectWithTag ("MenuPlayer"));
		// Spawning is delayed by 0.1 seconds, by which time the destroyed model has been removed
		// at the end of the frame.
		Invoke ("instantiatePlayer", 0.1f);

	}

	private void instantiatePlayer ()
	{
		GameObject Player = Instantiate (PrefabsContainer.instance.Player_MenuPrefab);
		// Adds a full 360 degree turn around the y axis to the new preview model.
		iTween.RotateAdd( Player, iTween.Hash( "y", 360, "Time", 4f) );
		// Cancels any other pending delayed calls, so several clicks within 0.1 seconds spawn only
		// one model.
		CancelInvoke ("instantiatePlayer");
	}
	public void BuyButtonClicked()
	{
		// Example: with 500 coins and a price of 300, the coins drop to 200 and the player is
		// unlocked. With 200 coins, neededCoins becomes 100 and the insufficient-amount dialog
		// opens.
		if (GameConstants.getCoins() >= GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer() - 1])

		{
			int coins = GameConstants.getCoins();
			int price = GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer() - 1];
			coins -= price;
			GameConstants.updateCoins(coins);
			GameConstants.UnlockPlayer(GameConstants.GetSelectedPlayer());
			// SelectThisPlayer checks the unlock state again, so the done button now replaces the
			// buy button.
			SelectThisPlayer();

		}
		else
		{
			GameConstants.neededCoins = GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer() - 1] - GameConstants.getCoins();
			Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);
		}
	}
	public void SelectThisPlayer()
	{
		reInstantiatePlayer();
		// The selection is stored even when the player is locked; the buttons below decide whether
		// it can be confirmed or must first be bought.
		GameConstants.SetSelectedPlayer(playerIndex + 1);
		if (GameConstants.IsPlayerUnlocked(playerIndex + 1))
		{
			Assets.Plugins.SmartLevelsMap.Scripts.PlayerPrefsMapProgressManager.PlayerNumber = GameConstants.GetSelectedPlayer();
			doneButton.SetActive(true);
			buyButton.SetActive(false);
		}
		else
		{
			doneButton.SetActive(false);
			buyButton.SetActive(true);
			buyPriceLabel.text = GameConstants.PlayerPrice[GameConstants.GetSelectedPlayer() - 1].ToString();
		}
		SetupMyPlayerValues.share.LoadGymValues();
	}
	public void NextPlayerButton()
	{
		// Wraps around: with four players, index 3 goes back to 0.
		if (playerIndex < Players.Length - 1)
		{
			playerIndex ++;
		}
		else
		{
			playerIndex = 0;
		}
		SelectThisPlayer();
	}
	public void PreviousPlayerButton()
	{
		Debug.Log("Previous Button Clicked");
		// Wraps the other way: index 0 moves to the last player, Players.Length - 1.
		if (playerIndex > 0)
		{
			playerIndex --;
		}
		else
		{
			playerIndex = Players.Length - 1;
		}
		SelectThisPlayer();
	}
	
	
}
