/*
 * Edits the player's profile: name, an age bracket chosen by three toggles, and a team picked by
 * cycling logo sprites. Start fills the form from saved values, the arrow handlers change
 * indexOfTeam1 and ControllerScript.team1, and okBtnClicked validates, saves to PlayerPrefs and
 * GameConstants, then opens the next menu. An empty saved name blocks leaving the form through the
 * close and back buttons.
 */
using UnityEngine;

public class UserProfileData : MonoBehaviour {

	public UILabel nameLabel;
	public UILabel ageLabel;
	public UILabel status;
	public UIToggle option1;
	public UIToggle option2;
	public UIToggle option3;

	private string name;
	private int age;

	/* team logo UpDown Logic */ 
	public GameObject closeBtn;
	public UISprite team1Logo;
	private string[] arrayOfTeamLogo;
	/// <summary>
	/// Team index into ControllerScript's team list; the arrows keep it in 1..Length-1, so entry 0
	/// is never chosen.
	/// </summary>
	private int indexOfTeam1 = 1;
	/* team logo UpDown Logic */ 

	void Start() {
		GameConstants.loadMySelectedTeam();
	        ControllerScript.team1 = GameConstants.mySelectedTeam;


		arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();


		indexOfTeam1 = GameConstants.mySelectedTeam;

		if (ControllerScript.team1 == 1)
		{
			ControllerScript.team1 = 1;
		}

		 team1Logo.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team1);

                // With no saved name the close button is removed, so the form must be completed
                // first.
                if (GameConstants.getPlayerName() == string.Empty) {
                        Destroy(closeBtn);
                } else {
                        nameLabel.text = GameConstants.getPlayerName();
                        // Saved age 1 checks option1, 2 checks option2, any other value falls to
                        // option3.
                        if (GameConstants.getPlayerAge() == 1) {
                                option1.value = true;
                        } else if (GameConstants.getPlayerAge() == 2) {
                                option2.value = true;
                        } else {
                                option3.value = true;
                        }
                }

	}

	void Update() {

	}

	public void downArrowClicked() {

		// With 5 teams, stepping down from 4 gives 5, which is not below Length, so it wraps to 1.
		if (++indexOfTeam1 >= arrayOfTeamLogo.Length)
			indexOfTeam1 = 1;

		team1Logo.spriteName = ControllerScript.getTeamNameInt(indexOfTeam1);
        	ControllerScript.team1 = indexOfTeam1;

		// Collapsing to zero scale and tweening back to 1 over 0.05 seconds makes the new logo pop
		// in.
		team1Logo.gameObject.transform.localScale = new Vector3(0,0,0);

		iTween.ScaleTo(team1Logo.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.05f));

	}


	public void upArrowClicked() {

		// Stepping up from 1 gives 0, below the first valid index, so with 5 teams it wraps to 4.
		if (--indexOfTeam1 < 1)
			indexOfTeam1 = arrayOfTeamLogo.Length - 1;

		team1Logo.spriteName = ControllerScript.getTeamNameInt(indexOfTeam1);
        	ControllerScript.team1 = indexOfTeam1;	

		team1Logo.gameObject.transform.localScale = new Vector3(0,0,0);

		iTween.ScaleTo(team1Logo.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.05f, "EaseType", "easeOutBounce"));
		
	}


	public void backButtonClicked(){

		// Checks the saved name, not the label, so the player can only go back once a profile has
		// been saved.
		if( GameConstants.getPlayerName() == string.Empty)
		{
		    status.text = "Enter all fields";
		    
		}
		else{
		 	Instantiate (Resources.Load("Menus/PlayerCustomizationMenu"));
                	Destroy (transform.root.gameObject);
		}
	}

	public void countryClicked(){
        
		Instantiate (Resources.Load("Menus/TeamSelectMenu"));
		Destroy (transform.root.gameObject);
	}
		

	public void infoUpdateClicked() {
		Debug.Log("Your Info Updated :)");
	}

	public void okBtnClicked() {
		// Age is the first checked toggle in order; with none checked it is 0 and the save is
		// refused.
		if (option1.value) {
			age = 1;
		} else if (option2.value) {
			age = 2;
		} else if (option3.value) {
			age = 3;
		} else {
			age = 0;
		}
		if (nameLabel.text != string.Empty && age != 0) {
			name = nameLabel.text;

			// A team or name change from the saved profile resets both static progress sets before
			// saving.
			if (indexOfTeam1 != GameConstants.mySelectedTeam || name != GameConstants.getPlayerName())
			{
				GameConstants.wcQuitAndResetStaticVariables();
				GameConstants.SuddenDeathQuitAndResetStaticVariables();
			}
			
			PlayerPrefs.SetString("playerName", name);
			PlayerPrefs.SetInt("playerAge", age);
			

			PlayerPrefs.Save();
			GameConstants.mySelectedTeam = indexOfTeam1;
			GameConstants.saveMySelectedTeam();
			status.text = "updated";
			if (GameObject.FindGameObjectWithTag ("Header") != null) {
				GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
			}
			// Until the tutorial is unlocked a save always leads to the customization menu;
			// afterwards the target depends on MenuManager.state.
			if (GameConstants.isItemUnlocked ("Tutorial")) {
				if (MenuManager.state == MenuManager.MenuState.READY) {
					Instantiate (PrefabsContainer.instance.MainMenuPrefab);
					Destroy (transform.root.gameObject);
				} else if (MenuManager.state == MenuManager.MenuState.PLAYER_CUSTOM_MENU) {
					Instantiate (Resources.Load ("Menus/PlayerCustomizationMenu"));
					Destroy (transform.root.gameObject);
				} else {
					// By the time backButtonClicked runs the name is saved, so it opens the
					// customization menu.
					Invoke ("backButtonClicked", 2.0f);
				}
			} 
			else {
				Destroy (transform.root.gameObject);
				Instantiate (Resources.Load ("Menus/PlayerCustomizationMenu"));
			}
		} else {
			status.text = "enter all fields";
		}
		//hack
		status.GetComponent<UILocalize>().key=status.text;
		// Localizes status for both the "updated" and "enter all fields" outcomes.
		Localization.LoadAndSelect(Localization.language);
	}
}
