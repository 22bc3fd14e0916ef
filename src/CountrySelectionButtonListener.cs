/*
 * On a flag tap, stores the button object's name as the opponent country and loads the match
 * scene.
 */
using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	void OnClick(){
		LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;
		Debug.Log ("--->>>> "+LevelSelectionManager.instance.selectedOponentCountry);
		ControllerScript.LoadGamePlayScene ();
	}
}
