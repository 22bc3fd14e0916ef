using UnityEngine;

/// <summary>
/// The opponent's mind: throws a punch whenever timeForNextAttack runs out during a round, gets his
/// breath back when his stamina is spent, and loses life to the player's punches.
/// </summary>
public class AiScript : MonoBehaviour
{
	public enum enemyState
	{
		idle,
		breathing,
		ROUND_VICTORY,
		ROUND_DEFEAT
	}

	public static AiScript instance;
	public static enemyState enemyCurrentState;
	public float timeForNextAttack = 3;

	private static string[] punches = { "cross", "jab", "uppercutleft", "uppercutright", "hook_left", "hook_Right", "double_punch" };
	private const float punchStamina = 5;
	private enemyState shownState;

	void Awake()
	{
		instance = this;
		enemyCurrentState = enemyState.idle;
	}

	void Update()
	{
		if (enemyCurrentState != shownState)
		{
			shownState = enemyCurrentState;
			if (shownState == enemyState.ROUND_VICTORY)
				AiAnimation.Share.playRoundVictoryAnimation();
			else if (shownState == enemyState.ROUND_DEFEAT)
				AiAnimation.Share.playRoundDefeatAnimation();
		}

		// The tutorial's opponent only takes punches.
		if (!LevelManager.instance.roundInProgress || GameConstants.mode == GameConstants.GameMode.TUTORIAL)
			return;
		if (enemyCurrentState == enemyState.breathing)
		{
			if (GameConstants.enemyStamina >= 50)
				enemyCurrentState = enemyState.idle;
			return;
		}

		timeForNextAttack -= Time.deltaTime;
		// One hit is in flight at a time: the player's landing punch is waited for.
		if (timeForNextAttack > 0 || (playerAnimation.Share.hitOnEnemy && playerAnimation.Share.isPlayingPunchAnimation()))
			return;
		// A quicker opponent punches more often.
		timeForNextAttack = 4 - GameConstants.ENEMY_QUICKNESS_VALUE / 50;
		if (GameConstants.enemyStamina < punchStamina)
			enemyCurrentState = enemyState.breathing;
		else
			attack(punches[Random.Range(0, punches.Length)]);
	}

	/// <summary>
	/// The player blocks a punch with a chance of a third of his defence; a landed punch hurts by
	/// the opponent's strength against the player's defence.
	/// </summary>
	void attack(string punch)
	{
		AiAnimation.Share.Hit(punch);
		if (!AiAnimation.Share.isPlayingPunchAnimation())
			return;
		LevelManager.instance.aiTotalHitsPerRound++;
		GameConstants.enemyStamina -= punchStamina;
		if (Random.Range(0f, 100f) < GameConstants.PLAYER_DEFENCE_VALUE / 3)
		{
			playerAnimation.Share.Block(punch);
			return;
		}
		LevelManager.instance.aiSuccessHitsPerRound++;
		playerAnimation.Share.hitOnPlayer = true;
		playerAnimation.Share.causedDamage = GameConstants.ENEMY_STRENGTH_VALUE / GameConstants.PLAYER_DEFENCE_VALUE * 10;
		playerAnimation.Share.Impact(punch);
	}

	public void LoseLife(float damage)
	{
		if (GameConstants.enemyLife <= 0)
			return;
		GameConstants.enemyLife = Mathf.Max(0, GameConstants.enemyLife - damage);
		// Less than half a point shows as an empty bar, and is a knockout.
		if (GameConstants.enemyLife < 0.5f)
		{
			GameConstants.enemyLife = 0;
			GetComponent<AiAnimation>().Dead();
			LevelManager.instance.knockOut(GameConstants.Winner.PLAYER);
		}
	}
}
