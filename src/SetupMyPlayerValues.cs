using UnityEngine;

/// <summary>
/// Gives every fighter his starting gym values once, and loads the selected fighter's values.
/// </summary>
public class SetupMyPlayerValues : MonoBehaviour
{
	public static SetupMyPlayerValues share;

	void Awake()
	{
		share = this;
		if (!PlayerPrefs.HasKey("Strength_1"))
		{
			GameConstants.Initialise_PlayersValues();
			PlayerPrefs.Save();
		}
		LoadGymValues();
	}

	public void LoadGymValues()
	{
		GameConstants.LoadAllGymValues();
	}
}
