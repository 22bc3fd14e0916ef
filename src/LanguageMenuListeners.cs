/*
 * Language menu. Start marks the MenuManager state as the language menu. Each language button sets
 * NGUI's Localization.language to a fixed index of GameConstants.lang. Back restores the main menu
 * state and loads that scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LanguageMenuListeners : MonoBehaviour {
	// Use this for initialization
	int langValue;
	public UILabel testText;
	void Start () {
		MenuManager.state = MenuManager.MenuState.LANGUAGE_MENU;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	/// <summary>
	/// Each button's index, 0 through 10, must match its language's position in GameConstants.lang.
	/// </summary>
	public void englishBtn(){
		Localization.language = GameConstants.lang[0];

	}
	public void  frenchBtn(){
		Localization.language = GameConstants.lang[1];
	}
	public void chineseBtn(){
		Localization.language = GameConstants.lang[2];
	}
	public void arabicBtn(){
		Localization.language = GameConstants.lang[3];
	}
	public void spanishBtn(){
		Localization.language = GameConstants.lang[4];
	}
	public void germanBtn(){
		Localization.language = GameConstants.lang[5];
	}
	public void japaneseBtn(){
		Localization.language = GameConstants.lang[6];
	}
	public void russianBtn(){
		Localization.language = GameConstants.lang[7];
	}
	public void italianBtn(){
		Localization.language = GameConstants.lang[8];
	}
	public void portugueseBtn(){
		Localization.language = GameConstants.lang[9];
	}
	public void koreanBtn(){
		Localization.language = GameConstants.lang[10];
	}
	public void BackBtn(){
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMainMenuScene ();
	}
	public void changeFont(){
	}
}
