/*
 * Opens the end-of-tournament dialog on start, choosing the knockout prefab in sudden-death mode
 * and a resource-loaded dialog otherwise; back returns to the main menu.
 */
using UnityEngine;

public class PlayerCelebrationMenuListener : MonoBehaviour
{
 void Start ()
				{
			if(MenuManager.state==MenuManager.MenuState.SUDDEN_DEATH_MENU) {
				Instantiate (PrefabsContainer.instance.KoFinalDialogue);
			} else {
				Instantiate (Resources.Load ("SubMenus/wcFinalDialog"));
				}
}

 void Update ()
 {
 }
 public void backButtonClicked ()
 {                
					ControllerScript.LoadMainMenuScene();
 }
}
