using UnityEngine;

/// <summary>
/// The player's fighter: loses life to the opponent's punches and gets the energy and stamina
/// bought in the HUD.
/// </summary>
public class playerStatus : MonoBehaviour
{
	public static playerStatus instance;
	public GameObject enemy;

	void Awake()
	{
		instance = this;
		enemy = GameObject.FindGameObjectWithTag("OponentTeam");
	}

	void Update()
	{
		if (GameConstants.canGetEnergy)
		{
			GameConstants.canGetEnergy = false;
			GameConstants.playerLife = Mathf.Min(100, GameConstants.playerLife + GameConstants.getPlayerEnergy);
		}
		if (GameConstants.canGetStamina)
		{
			GameConstants.canGetStamina = false;
			GameConstants.playerStamina = Mathf.Min(100, GameConstants.playerStamina + GameConstants.getPlayerStamina);
		}
	}

	public void Damage(float damage)
	{
		if (GameConstants.playerLife <= 0)
			return;
		GameConstants.playerLife = Mathf.Max(0, GameConstants.playerLife - damage);
		// Less than half a point shows as an empty bar, and is a knockout.
		if (GameConstants.playerLife < 0.5f)
		{
			GameConstants.playerLife = 0;
			GetComponent<playerAnimation>().Dead();
			GetComponent<playerMovement>().Dead();
			LevelManager.instance.knockOut(GameConstants.Winner.AI);
		}
	}
}
