/*
 * Plays the pre-fight entrance sequence and then hands control to the match. Awake starts the
 * entrance audio and recording. Start fills in names and flags, finds the tagged players, shows
 * the entrance group and hides the joystick. Timed Invoke calls move the focus to the enemy after
 * 15 seconds, then run startGame 15 seconds later to restore the main players, ads and camera. Two
 * seconds after that, DestroySelf enables the joystick, tells the LevelManager to start and
 * removes this menu. The start button skips both waits.
 */
using UnityEngine;
using System;

public class WarmUpPlayersMenuManager : MonoBehaviour
{
	
	public UILabel OwnPlayerName;
	public UILabel OpponentName;
	public UISprite OwnPlayerFlag;
	public UISprite OpponentFlag;
	
	public GameObject OwnPlayerContainer;
	public GameObject OpponentContainer;
	public GameObject fightLabel;
	public GameObject startButton;
	
	private GameObject ownPlayer;
	private GameObject ownEntrancePlayer;
	
	private GameObject enemyPlayer;
	private GameObject enemyEntrancePlayer;


	private GameObject MainPlayers;
	private GameObject EntrancePlayers;

	private GameObject joyStick;
	
	public AudioClip[] entranceClips;
	
	
	void Awake()
	{
		fightLabel.SetActive(false);
		Play_EntranceAudios();
		
        LevelManager.cameraState = LevelManager.GameCameraState.PLAYING;

        GameConstants.startRecording();
	}
	
	void Start()
	{
		// A name of "Name" is treated as unset and shown as "You".
		if(GameConstants.getPlayerName() == "Name")
		{
			OwnPlayerName.text = "You";	
		}
		else
		{
			OwnPlayerName.text = GameConstants.getPlayerName();
		}

		OpponentName.text = ControllerScript.getPlayerNameInt(ControllerScript.team2);
		// The opponent name serves as its own localization key before the current language is
		// reloaded.
		OpponentName.GetComponent<UILocalize> ().key =OpponentName.text ;
		
		Localization.LoadAndSelect(Localization.language);
		
		
		OwnPlayerFlag.spriteName = ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam);
		OpponentFlag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);		
		
		MainPlayers = GameObject.FindGameObjectWithTag("MainPlayer");
		EntrancePlayers = GameObject.FindGameObjectWithTag("EntrancePlayers");
		
		
		// FindGameObjectWithTag skips inactive objects, so MainPlayers is switched on while the
		// players are looked up and then hidden behind the entrance group.
		MainPlayers.SetActive (true);
		EntrancePlayers.SetActive (false);
		
		
		ownPlayer = GameObject.FindGameObjectWithTag("MyPlayer");
		enemyPlayer = GameObject.FindGameObjectWithTag("OponentTeam");
		
		MainPlayers.SetActive (false);
		EntrancePlayers.SetActive (true);
		
		joyStick = GameObject.FindGameObjectWithTag("Joystick");
		
		joyStick.SetActive (false);
		
		
		if(AdConstants.shouldBannerShowInMatch == 1){
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().RequestBannerAd();
		}
		
		if(ownPlayer == null){
			Debug.LogError("No own player found");
			ownPlayer = GameObject.FindGameObjectWithTag("MyPlayer");
			
		}
		enemyPlayer.SetActive(false);
		
		OpponentContainer.SetActive(false);
		
		// First timed step, also cancelled by name in startMatchButtonClicked.
		Invoke("focusEnemyPlayer",15.0f);
	}
	
	public void Play_EntranceAudios()
	{
		
		// An int range excludes its upper bound, so any drawn index is valid. The clip is assigned
		// even with sound off but plays only when sound is on.
		this.GetComponent<AudioSource>().clip = entranceClips[UnityEngine.Random.Range(0, entranceClips.Length)];
		if (ControllerScript.isSoundOn()) {
			this.GetComponent<AudioSource>().Play();
		}
	}

		
	void focusEnemyPlayer(){
		
		EntranceMover.instance.AnimateEnemy();
		
		OpponentContainer.SetActive(true);
		OwnPlayerContainer.SetActive(false);
		
		enemyPlayer.SetActive(true);
		ownPlayer.SetActive(false);
		LevelManager.cameraState = LevelManager.GameCameraState.ENEMY_FOCUS;

		// Second timed step, 15 seconds after the enemy focus.
		Invoke("startGame",15.0f);
	
		
	}
	
	void startGame(){
		if(AdConstants.shouldBannerShowInMatch == 1){
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
		}
		OpponentContainer.SetActive(false);
		OwnPlayerContainer.SetActive(false);
		
		// The entrance models are destroyed rather than hidden before the main players return.
		Destroy(EntrancePlayers);
		
		MainPlayers.SetActive(true);
		ownPlayer.SetActive(true);
		enemyPlayer.SetActive(true);
		
		
		CameraScript.isGameStarted = true;
		GameConstants.isGameStarted = true;
		
		GameObject adUI = GameObject.FindGameObjectWithTag("UI");
		if(adUI != null)
		{
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		}
		
		
		
		fightLabel.SetActive(true);
		
		iTween.ScaleFrom(fightLabel,iTween.Hash("x",0,"y",0,"z",0,"Time",1));
		
		startButton.SetActive(false);
		
		
		LevelManager.cameraState = LevelManager.GameCameraState.PLAYING;
		
		// The player state resets to idle and both fighters stop their entry animations, so the
		// fight starts from rest.
		playerCombat.playerCurrentState = playerCombat.playerState.idle;
		
		
		
		enemyPlayer.GetComponent<AiAnimation>().stopAnimation("entry");
		ownPlayer.GetComponent<playerAnimation>().stopAnimation("entry");
		// DestroySelf waits 2 seconds, which lets the fight label finish its 1-second scale-in
		// from zero.
		Invoke ("DestroySelf",2.0f);
	
		
		
	}
	
	void DestroySelf(){
		
		SoundEffectManager.instance.playBellSoundClip();
		enemyPlayer.SetActive(true);
		ownPlayer.SetActive(true);
		
		joyStick.SetActive (true);
		
		
		
		
		
		// SendMessage calls startGame on the object tagged LevelManager. This menu's root is
		// destroyed after that call.
		GameObject.FindGameObjectWithTag("LevelManager").SendMessage("startGame");
		Destroy(this.gameObject.transform.root.gameObject);
		
	}
	
	void Update()
	{
	}
	
	public void startMatchButtonClicked(){
		// Cancels both pending timed steps so neither fires after the skip. The players are
		// enabled before startGame runs.
		CancelInvoke("focusEnemyPlayer");
		CancelInvoke("startGame");
	ownPlayer.SetActive(true);
		enemyPlayer.SetActive(true);
		startGame();
	}
	
	
	
}
