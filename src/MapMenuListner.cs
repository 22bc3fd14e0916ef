/*
 * Reacts to level map events. While enabled it subscribes to the map's static selection and
 * reached events. On the first reached level it sets map-match mode and the level numbers in
 * GameConstants, logs an analytics event and loads scene 1.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class MapMenuListner : MonoBehaviour {

	public int SelectedLevelNumber;

	

	private bool isLevelReached;
	// Use this for initialization
	
	void Start () {
		isLevelReached = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void OnEnable()
	{
		// The events are static, so the handlers are removed again in OnDisable; otherwise a
		// disabled or destroyed listener would still be called.
		LevelsMap.LevelSelected += OnLevelSelected;
		LevelsMap.LevelReached  += OnLevelReached;
	}
	
	public void OnDisable()
	{
		LevelsMap.LevelSelected -= OnLevelSelected;
        LevelsMap. LevelReached -= OnLevelReached;
	}
	private void OnLevelSelected(object sender, LevelReachedEventArgs e)
	{
		
		if(LevelsMap.GetIsConfirmationEnabled())
		{
			SelectedLevelNumber = e.Number;
			 Debug.Log ("Level Selected");
		}
	}
	
	private void OnLevelReached(object sender, LevelReachedEventArgs e)
	{
		// The flag lets only the first reached event start a load during the lifetime of this
		// component.
		if(!isLevelReached){
			isLevelReached = true;
			Instantiate (PrefabsContainer.instance.LoadingMenu);
			Debug.Log ("Level Reached");
			GameConstants.MapLevelStar = e.Number;
			GameConstants.mode = GameConstants.GameMode.MAP_MATCH;
			GameConstants.MapLevelNo=e.Number;
			// Levels above 30 are logged under a separate key: level 31 logs levelHigh, while
			// level 30 logs level.
			if(GameConstants.MapLevelNo>30){
				UnityEngine.Analytics.Analytics.CustomEvent("LevelNumber", new Dictionary<string, object>
				                                      
				                                      {
					{ "levelHigh", e.Number}
				});
			}else{
				UnityEngine.Analytics.Analytics.CustomEvent("LevelNumber", new Dictionary<string, object>
				                                      
				                                      {
					{ "level", e.Number}
				});
			}
			Application.LoadLevelAsync(1);
		}

		
	}
	public void Back(){
		
		GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;
		Application.LoadLevel(1);
		
		
	}


}
