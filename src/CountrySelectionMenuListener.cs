/*
 * Builds the country grid. It asks LevelSelectionManager for the teams of the selected map and
 * reskins the child buttons in order, naming each one after its team so the button listener can
 * read the choice from the name. Any surplus buttons are removed.
 */
using UnityEngine;

public class CountrySelectionMenuListener : MonoBehaviour {

	public GameObject countryButtonsParent;
	// Use this for initialization
	void Start () {

		string[] arrayOfTeams = LevelSelectionManager.instance.teamsForContinent (LevelSelectionManager.instance.selectedMapNumber);
		// Destroy takes effect only after the current frame, so childCount and the child indices
		// stay stable for the whole loop. With 5 teams and 8 buttons, children 0 to 4 are
		// reskinned and children 5 to 7 are destroyed.
		for (int i = 0; i < countryButtonsParent.transform.childCount; ++i) {
			if(i < arrayOfTeams.Length){
				Debug.Log(arrayOfTeams[i]);

				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = arrayOfTeams[i];
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().normalSprite = arrayOfTeams[i];
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().hoverSprite = arrayOfTeams[i];
				countryButtonsParent.transform.GetChild(i).gameObject.GetComponent<UIButton>().pressedSprite = arrayOfTeams[i];
				countryButtonsParent.transform.GetChild(i).gameObject.name = arrayOfTeams[i];
			} else {
				Destroy(countryButtonsParent.transform.GetChild(i).gameObject);
			}
			
		}
	
	}


	public void backButtonClicked(){
		Instantiate (Resources.Load ("Menus/MapSelectionMenu"));
		Destroy (transform.root.gameObject);
	}

	public void countryFlagButtonClicked(GameObject countryFlag){

	}
}
