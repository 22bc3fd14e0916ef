using UnityEngine;

public class PlayerProgressSubmenuManager : MonoBehaviour
{
	public UILabel winPercentageLabel;			//to show the percentage sign humein milega as a win rate
	public UISprite starsSprite;				//to show 0 star, 1 star, 2 star, 3 star

	void Awake()
	{
		float totalWons  = GameConstants.totalNumberOfMatchesWon();			//achievements => total number of matches won by player
		float allPlayedMatches = GameConstants.totalNumberOfMatchesPlayed();	//achievements => total number of matches played by player
		float winPercentage = 0;
		if (allPlayedMatches > 0)
		{
			winPercentage = (totalWons / allPlayedMatches) * 100;
			winPercentageLabel.text = "" + (int)winPercentage + "%";
			if ( winPercentage< 30)
			{
				starsSprite.spriteName = "0_star";
			}
			else if (winPercentage < 50)
			{
				starsSprite.spriteName = "1_star";
			}
			else if (winPercentage < 90)
			{
				starsSprite.spriteName = "2_star";
			}
			else if (winPercentage <= 100)
			{
				starsSprite.spriteName = "3_star";
			}
		}
		else
		{
			winPercentageLabel.text = "0%";
			starsSprite.spriteName = "0_star";
		}
	}

	//call it on player achievement icon button clicked
	public void PlayerchievementsButtonClicked()
	{
		Instantiate (PrefabsContainer.instance.PlayerAchievementsMenu);
		Destroy (transform.root.gameObject);
	}
}
