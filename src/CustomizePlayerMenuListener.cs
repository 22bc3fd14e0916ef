/*
 * Lets the player cycle the gloves and body textures. Both selections start from the values saved
 * in GameConstants and wrap within 1 to 5. Each press loads a numbered texture from Resources and
 * puts it on the assigned material. Only the back and next buttons write the selections back, just
 * before the next menu prefab replaces this one.
 */
using UnityEngine;

public class CustomizePlayerMenuListener : MonoBehaviour {

	private int indexOfTeam1;

	private string[] arrayOfTeamLogo;
	
	public Material glovesMaterial;
	public Material bodyMaterial;

	private int selectedGlovesNumber=1;
	private int selectedBodyNumber=1;

	private int totalNumberOfGlovesTexture=5;
	private int totalNumberOfBodyTexture=5;

	// Use this for initialization
	void Start () {
		selectedGlovesNumber = GameConstants.getSelectedGloves();
		selectedBodyNumber = GameConstants.getSelectedBody();


		arrayOfTeamLogo = ControllerScript.getArrayOfTeams();

		BackgroundMusicController.instance.play();

		// An unset team number of 0 has no team name, so team 1 is assigned as the default.
		if (ControllerScript.team1 == 0) {
			ControllerScript.team1 = 1;

		}

	}

	public void downArrowClicked(){
		++indexOfTeam1;
		// Past the last of the 30 entries the index wraps back to 0, and the up arrow wraps from 0
		// to the last index.
		if (indexOfTeam1 >= arrayOfTeamLogo.Length) {

			indexOfTeam1 = 0;
		}
	}
	
	public void upArrowClicked(){
		--indexOfTeam1;
		if (indexOfTeam1 < 0) {
			indexOfTeam1 = arrayOfTeamLogo.Length-1;
		}
	}


	public void nextGlovesArrowClicked(){
		++selectedGlovesNumber;
		// Pressing next on 5 gives 1, and the matching back button turns 1 into 5. The number is
		// appended to the asset path, as in gloves_3.
		if(selectedGlovesNumber > totalNumberOfGlovesTexture){
			selectedGlovesNumber = 1;
		}

		glovesMaterial.mainTexture =  Resources.Load("Textures/Gloves/gloves_"+selectedGlovesNumber) as Texture2D;
	}

	public void backGlovesArrowClicked(){
		--selectedGlovesNumber;
		if(selectedGlovesNumber < 1){
			selectedGlovesNumber = totalNumberOfGlovesTexture;
		}
		
		glovesMaterial.mainTexture =  Resources.Load("Textures/Gloves/gloves_"+selectedGlovesNumber) as Texture2D;
	}

	public void nextBodyArrowClicked(){
		++selectedBodyNumber;
		if(selectedBodyNumber > totalNumberOfBodyTexture){
			selectedBodyNumber = 1;
		}
		
		bodyMaterial.mainTexture =  Resources.Load("Textures/Body/Body_"+selectedBodyNumber) as Texture2D;
	}
	
	public void backBodyArrowClicked(){
		--selectedBodyNumber;
		if(selectedBodyNumber < 1){
			selectedBodyNumber = totalNumberOfBodyTexture;
		}
		
		
		bodyMaterial.mainTexture =  Resources.Load("Textures/Body/Body_"+selectedBodyNumber) as Texture2D;
	}
	
	public void backButtonClicked(){
		GameConstants.setSelectedBody (selectedBodyNumber);
		GameConstants.setSelectedGloves (selectedGlovesNumber);
		Instantiate (Resources.Load ("Menus/TeamSelectMenu"));
		Destroy (transform.root.gameObject);

	}

	/// <summary>
	/// Returns to the main menu without storing the current gloves or body selections.
	/// </summary>
	public void customizePlayerButtonClicked(){
		Instantiate (Resources.Load ("Menus/MainMenu"));
		Destroy (transform.root.gameObject);		
	}


	public void nextButtonClicked(){
		GameConstants.setSelectedBody (selectedBodyNumber);
		GameConstants.setSelectedGloves (selectedGlovesNumber);
		// Only quick match and sudden death open a follow-up menu. In any other mode the root is
		// still destroyed and nothing is shown in its place.
		if (GameConstants.mode == GameConstants.GameMode.QUICK_MATCH) {
			Instantiate(Resources.Load("Menus/VersusMenu"));
		}else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH){
			Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
		}
		Destroy(transform.root.gameObject);
	}


}
