/*
 * Awake resets the shared match state in GameConstants. Start either starts the tutorial at once
 * or shows the warm-up menu, and startGame fills both fighters' life and stamina and opens the
 * first round. While a round runs, Update refills stamina and counts down whole seconds. At zero,
 * endRound scores the round and either settles the match on points or waits for
 * GameConstants.isRoundOver to turn false before starting the next one. knockOut can end the match
 * at any moment.
 */
using UnityEngine;

/// <summary>
/// Runs a match: its rounds and their clock, the hits of each round, the round points, knockouts
/// and the result. startGame is sent when the warm-up ends.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public enum GameCameraState
	{
		PLAYING,
		OWN_FOCUS,
		ENEMY_FOCUS,
		FAR_FOCUS,
		NEAR_FOCUS,
		Movement_Focus,
		Chair_Focus,
		ROUND_BREAK,
		OWN_DEATH,
		ENEMY_DEATH
	}

	public static LevelManager instance;
	public static GameCameraState cameraState;
	public static int roundsPerGame;

	public int currentRound;
	public int currentSecond;
	public string matchResults = string.Empty;
	public bool roundInProgress;

	public int plTotalHitsPerRound;
	public int plSuccessHitsPerRound;
	public int plEffectivityPerRound;
	public int aiTotalHitsPerRound;
	public int aiSuccessHitsPerRound;
	public int aiEffectivityPerRound;

	private bool waitingForNextRound;
	private float secondTimer;

	void Awake()
	{
		instance = this;
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH)
			roundsPerGame = GameConstants.totRoundMap[GameConstants.MapLevelNo - 1];
		else
			roundsPerGame = GameConstants.totRounds;
		// The local and the shared round counters both start at 1, and startNextRound keeps them
		// equal.
		currentRound = GameConstants.currentRound = 1;
		currentSecond = GameConstants.totTime;
		GameConstants.plRoundPoints.Clear();
		GameConstants.aiRoundPoints.Clear();
		GameConstants.totalPlayerPoints = 0;
		GameConstants.totalAIPoints = 0;
		GameConstants.winStatus = GameConstants.WinStatus.NONE;
		GameConstants.isGameStarted = false;
		GameConstants.isGameEnded = false;
		GameConstants.isRoundOver = false;
		GameConstants.canPlay = true;
		ControllerScript.matchDraw = false;
		GameConstants.LoadAllGymValues();
	}

	void Start()
	{
		if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
		{
			// The lesson has no entrance: the fighters start at once.
			Destroy(GameObject.FindGameObjectWithTag("EntrancePlayers"));
			CameraScript.isGameStarted = true;
			cameraState = GameCameraState.PLAYING;
			Instantiate(PrefabsContainer.instance.TutorialMenuPrefab);
			startGame();
		}
		else
		{
			Instantiate(PrefabsContainer.instance.WarmUpPlayersMenuPrefab);
		}
	}

	public void startGame()
	{
		GameConstants.playerLife = 100;
		GameConstants.enemyLife = 100;
		GameConstants.playerStamina = 100;
		GameConstants.enemyStamina = 100;
		GameConstants.isGameStarted = true;
		playerCombat.playerCurrentState = playerCombat.playerState.idle;
		AiScript.enemyCurrentState = AiScript.enemyState.idle;
		roundInProgress = true;
	}

	void Update()
	{
		// Between rounds the match waits here until GameConstants.isRoundOver is false, and only
		// then does startNextRound run.
		if (waitingForNextRound && !GameConstants.isRoundOver)
			startNextRound();
		if (!roundInProgress)
			return;

		// Both fighters get their breath back as fast as their stamina allows.
		GameConstants.playerStamina = Mathf.Min(100, GameConstants.playerStamina + GameConstants.PLAYER_STAMINA_VALUE / 20 * Time.deltaTime);
		// At a stamina value of 100 a fighter regains 5 points a second, and neither bar goes past
		// 100.
		GameConstants.enemyStamina = Mathf.Min(100, GameConstants.enemyStamina + GameConstants.ENEMY_STAMINA_VALUE / 20 * Time.deltaTime);

		secondTimer += Time.deltaTime;
		// secondTimer keeps the leftover fraction, so a 1.3 s frame takes one second off the clock
		// and carries 0.3 into the next frame.
		if (secondTimer < 1)
			return;
		secondTimer -= 1;
		currentSecond--;
		if (currentSecond <= 0)
			endRound();
	}

	void startNextRound()
	{
		waitingForNextRound = false;
		currentRound++;
		GameConstants.currentRound = currentRound;
		currentSecond = GameConstants.totTime;
		// The new round's first second starts from zero, not from the fraction left over from the
		// last round.
		secondTimer = 0;
		roundInProgress = true;
	}

	/// <summary>
	/// The fighter with more successful hits takes the round 10-9; equal hits give 10 each.
	/// </summary>
	void endRound()
	{
		roundInProgress = false;
		GameConstants.isRoundOver = true;
		float playerPoints = plSuccessHitsPerRound >= aiSuccessHitsPerRound ? 10 : 9;
		// For example, 12 successful player hits against 8 give the player 10 and the AI 9.
		float aiPoints = aiSuccessHitsPerRound >= plSuccessHitsPerRound ? 10 : 9;
		GameConstants.plRoundPoints.Add(playerPoints);
		GameConstants.aiRoundPoints.Add(aiPoints);
		GameConstants.totalPlayerPoints += playerPoints;
		GameConstants.totalAIPoints += aiPoints;

		// In a knockout tournament the rounds go on until somebody is knocked out.
		if (GameConstants.mode != GameConstants.GameMode.SUDDEN_DEATH && currentRound >= roundsPerGame)
		{
			// For example, after three rounds scored 10-9, 10-9 and 10-10, the totals are 30 to 28
			// and the player wins.
			GameConstants.winStatus = GameConstants.WinStatus.TIMEOUT;
			if (GameConstants.totalPlayerPoints > GameConstants.totalAIPoints)
				setWinner(GameConstants.Winner.PLAYER);
			else if (GameConstants.totalPlayerPoints < GameConstants.totalAIPoints)
				setWinner(GameConstants.Winner.AI);
			else
				setWinner(GameConstants.Winner.DRAW);
		}
		else
		{
			waitingForNextRound = true;
		}

		// The break camera, the time-up animation and the scoring menu follow every round, the
		// last one included.
		cameraState = GameCameraState.ROUND_BREAK;
		HUDMenu.Share.playTimesUpAnimation();
		Instantiate(PrefabsContainer.instance.RoundUpScoringMenu);
	}

	/// <summary>
	/// A fighter's life has run out: the other one wins the match by knockout.
	/// </summary>
	public void knockOut(GameConstants.Winner matchWinner)
	{
		// A second knockout in the same match is ignored, so the winner and the summary are set
		// only once.
		if (GameConstants.isGameEnded)
			return;
		roundInProgress = false;
		// Clearing this stops Update from starting another round once the break ends.
		waitingForNextRound = false;
		GameConstants.isGameEnded = true;
		GameConstants.winStatus = GameConstants.WinStatus.KO;
		setWinner(matchWinner);
		// The camera turns to the fighter who went down.
		cameraState = matchWinner == GameConstants.Winner.PLAYER ? GameCameraState.ENEMY_DEATH : GameCameraState.OWN_DEATH;
		Invoke("showKnockoutSummary", 3);
	}

	void showKnockoutSummary()
	{
		Instantiate(PrefabsContainer.instance.KoMatchSummary);
	}

	void setWinner(GameConstants.Winner matchWinner)
	{
		// setWinner only records the result. Stopping the round and showing a screen are left to
		// its callers.
		GameConstants.winner = matchWinner;
		ControllerScript.matchDraw = matchWinner == GameConstants.Winner.DRAW;
		if (matchWinner == GameConstants.Winner.PLAYER)
			matchResults = "Win";
		else if (matchWinner == GameConstants.Winner.AI)
			matchResults = "Loss";
		else
			matchResults = "Draw";
	}
}
