using System;
using UnityEngine;

public class PlayerAchievementsMenu : MonoBehaviour
{
	public UILabel totalMatchesWonLabel;		//to show total matches won label
	public UILabel totalMatchesPlayedLabel;		//to show total matches played label
	public UILabel winRateLabel;				//to show win rate of player
	public UILabel percentageSliderLabel;		//to show percentage on slider
	public UISlider progressSlider;				//progress slider 
	public AudioClip progressIncreaseSound;		//sound when slider progress is increasing
	
	private float winPercentage;
	private bool isSoundEnabled;
	
	// Use this for initialization
	void Start()
	{
		isSoundEnabled = ControllerScript.isSoundOn();
		progressSlider.value = 0;

		float totalWons = GameConstants.totalNumberOfMatchesWon();
		float allPlayedMatches = GameConstants.totalNumberOfMatchesPlayed();
		if (allPlayedMatches <= 0)
		{
			winPercentage = 0;
			totalMatchesWonLabel.text = "0";
			totalMatchesPlayedLabel.text = "0";
			winRateLabel.text = winPercentage + "%";
		}
		else
		{
			winPercentage = (totalWons / allPlayedMatches) * 100;
			totalMatchesWonLabel.text = "" + totalWons;
			totalMatchesPlayedLabel.text = "" + allPlayedMatches;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (progressSlider.value < (winPercentage / 100) )
		{
			if (isSoundEnabled)
			{
				gameObject.GetComponent<AudioSource>().PlayOneShot(progressIncreaseSound);
			}
			
			progressSlider.value += 0.005f;
			percentageSliderLabel.text = "" + ((int)(progressSlider.value * 100)) + "%";
			winRateLabel.text = "" + ((int)(progressSlider.value * 100)) + "%";
		}
		else
		{
			if (gameObject.GetComponent<AudioSource>() != null)
			{
				Destroy(gameObject.GetComponent<AudioSource>());
			}
		}
	}
	
	public void backButtonClicked()
	{
		Instantiate(PrefabsContainer.instance.MainMenuPrefab);
		Destroy(transform.root.gameObject);
	}

	public void progressBarHelpButton()
	{
		AlertDialogManager.descriptionText = "Progress tracker lets you find out your over all progress. * 1 Star rewarded when your win percentage is 30%. ** 2 Stars are rewarded for 50%.  *** 3 Stars for 100%";
		AlertDialogManager.enableCloseButton = true;
		Instantiate(PrefabsContainer.instance.AlertDialogue);
	}
}
