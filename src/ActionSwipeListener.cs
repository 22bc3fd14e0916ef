using UnityEngine;

/// <summary>
/// The player's action buttons: a tap on the left throws a jab, on the right a cross; a swipe up
/// an uppercut, a swipe sideways a hook; a double tap a double punch; the combo button a combo once
/// the combo bar is full. With a tutorial running it is told which move was done.
/// </summary>
public class ActionSwipeListener : MonoBehaviour
{
	public bool playingCombo;
	private const float punchStamina = 5;

	void Update()
	{
		if (playingCombo && !playerAnimation.Share.isPlayingPunchAnimation())
			playingCombo = false;
	}

	public void leftButtonTapped() { punch("jab", "jabPerformed", false); }
	public void rightButtonTapped() { punch("cross", "crossPerformed", false); }
	public void leftSwipedUp() { punch("uppercutleft", "upperCutLeftPerformed", false); }
	public void rightSwipedUp() { punch("uppercutright", "upperCutRightPerformed", false); }
	public void leftSwipedSideways() { punch("hook_left", "hookLeftPerformed", false); }
	public void rightSwipedSideways() { punch("hook_Right", "hookRightPerformed", false); }
	public void doubleTapped() { punch("double_punch", "doubleTapPerformed", false); }

	public void comboButtonClicked()
	{
		if (GameConstants.playerComboStamina < 1)
			return;
		if (punch(GameConstants.Combos[Random.Range(0, GameConstants.Combos.Length)], "comboPerformed", true))
		{
			GameConstants.playerComboStamina = 0;
			GameConstants.ComboButtonClicked = true;
			playingCombo = true;
		}
	}

	/// <summary>
	/// The opponent blocks a punch with a chance of a third of his defence, and every punch thrown
	/// without the stamina for it; a combo cannot be blocked otherwise. A landed punch hurts by the
	/// player's strength against the opponent's defence, a combo twice as much.
	/// </summary>
	bool punch(string attackType, string tutorialMessage, bool combo)
	{
		// One hit is in flight at a time: no punch while the opponent's is landing.
		if (Time.timeScale == 0 || !LevelManager.instance.roundInProgress || playerAnimation.Share.isPlayingPunchAnimation()
			|| (playerAnimation.Share.hitOnPlayer && AiAnimation.Share.isPlayingPunchAnimation()))
			return false;
		playerAnimation.Share.Attack(attackType);
		if (!playerAnimation.Share.isPlayingPunchAnimation())
			return false;

		LevelManager.instance.plTotalHitsPerRound++;
		float cost = combo ? 2 * punchStamina : punchStamina;
		bool blocked = GameConstants.playerStamina < cost || (!combo && Random.Range(0f, 100f) < GameConstants.ENEMY_DEFENCE_VALUE / 3);
		GameConstants.playerStamina = Mathf.Max(0, GameConstants.playerStamina - cost);
		if (blocked)
		{
			AiAnimation.Share.Block(attackType);
		}
		else
		{
			LevelManager.instance.plSuccessHitsPerRound++;
			playerAnimation.Share.hitOnEnemy = true;
			playerAnimation.Share.causedDamage = GameConstants.PLAYER_STRENGTH_VALUE * GameConstants.playerAttackRatio / GameConstants.ENEMY_DEFENCE_VALUE * (combo ? 20 : 10);
			AiAnimation.Share.Impact(attackType);
		}

		TutorialMenuManager tutorial = FindObjectOfType<TutorialMenuManager>();
		if (tutorial != null)
			tutorial.SendMessage(tutorialMessage);
		return true;
	}
}
