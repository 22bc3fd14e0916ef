/*
 * Drives a follow camera from the shared LevelManager.cameraState, choosing in LateUpdate which
 * transform to frame and how far back to sit. Targets are found by tag in GetPlayerAndEnemy.
 * LateUpdate and smoothFollow call it again when the player or enemy focus is missing, retagged or
 * inactive. smoothFollow places the camera behind the target's yaw and eases height and angle
 * toward it. It also eases timeSpan toward the requested distance, so a change of shot glides
 * instead of jumping. Some states move the shared state on by themselves: PLAYING hands over to
 * OWN_FOCUS, and both death states slow Time.timeScale before switching shots.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraScript : MonoBehaviour {
	/// <summary>
	/// Static, so every CameraScript shares it; tagged targets are only looked up, in Start and
	/// LateUpdate and in smoothFollow's retry, while it is true.
	/// </summary>
	public static bool isGameStarted = false;
	public Transform target;
	
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	/// <summary>
	/// Current pull-back distance used by smoothFollow, shared by all states, so each new shot
	/// starts from where the previous one left off.
	/// </summary>
	float timeSpan;

	public bool shouldTrack;

	public Transform enemyPlayer;
	public Transform ownPlayer;
	public  Transform centralPath;
	public Transform movementFocus;
	public Transform chairFocus;

	public GameObject[] pickUps;
	public GameObject[] PlayersCameraPosition;

	public static CameraScript instance;
	List<GameObject> totalPickups = new List<GameObject>();
	/// <summary>
	/// Round break countdown: it drops 15 per second from 100, so the enemy shot lasts about 6.7
	/// seconds before ROUND_BREAK turns to ownPlayer.
	/// </summary>
	float countTimer = 100f;


	public GameObject[] targetsTest;
	public bool isChairFocus;

	void Start () {

		if (instance == null) {
			instance = this;
		}

		if (isGameStarted) {
			target = GameObject.FindGameObjectWithTag ("PlayerCamerFocus").transform;
			targetsTest = GameObject.FindGameObjectsWithTag ("PlayerCamerFocus");

			// ownPlayer is only assigned here, so ROUND_BREAK's second half frames the focus found
			// at start even after GetPlayerAndEnemy retargets.
			ownPlayer = target.transform;
		}
	}


	public void GetPlayerAndEnemy(){
		
		// Cleared first so the array is empty, not stale, when no player focus is tagged.
		targetsTest = new GameObject[0];
		
		if(GameObject.FindGameObjectWithTag ("PlayerCamerFocus")){
			
			target = GameObject.FindGameObjectWithTag ("PlayerCamerFocus").transform;
			targetsTest = GameObject.FindGameObjectsWithTag ("PlayerCamerFocus");
			
			
			// The player's pose is copied only when this method runs, so Movement_Focus frames
			// that copy rather than the live player.
			movementFocus.transform.position = target.transform.position;
			movementFocus.transform.rotation = target.transform.rotation;
			
			
		}
		
		// If no enemy focus is tagged, the previous enemyPlayer is kept.
		if(GameObject.FindGameObjectWithTag ("EnemyCameraFocus")){
			enemyPlayer = GameObject.FindGameObjectWithTag ("EnemyCameraFocus").transform;
		}

	}
	public void AssignGameobject(Transform chair){

		chairFocus = chair;

		}

	void LateUpdate () {
		// In tutorial mode the targets, and the movementFocus copy, are refreshed every frame.
		if (GameConstants.mode == GameConstants.GameMode.TUTORIAL) {
			GetPlayerAndEnemy ();
		}
		if(isGameStarted) {

			// Targets are looked up again when they are gone, when their tags have changed, or
			// when the player's root has been deactivated.
			if(target == null || enemyPlayer == null){
				GetPlayerAndEnemy ();
				}
			
			else if(target.gameObject.tag  !=  "PlayerCamerFocus" || enemyPlayer.gameObject.tag  != "EnemyCameraFocus"){

				GetPlayerAndEnemy ();
			}

			else if(!target.root.gameObject.activeInHierarchy || target.root.gameObject == null){ // si bugea lo del cambio, gets player and enemy
				GetPlayerAndEnemy ();
			}

		}
		if (ChairController._instance.focusWeapon) { //estamos haciendo focus en la cámara por el peso de la silla.
			LevelManager.cameraState = LevelManager.GameCameraState.Chair_Focus;
		}

		// Checked after the forced switch above, so isChairFocus becomes true in the same frame
		// that focusWeapon forces Chair_Focus.
		if (LevelManager.cameraState == LevelManager.GameCameraState.Chair_Focus) {
			isChairFocus = true;
		} else {
			isChairFocus = false;
		}

		switch(LevelManager.cameraState)
		{
		case LevelManager.GameCameraState.PLAYING:
			// PLAYING only hands over; following starts with OWN_FOCUS on the next frame. The
			// round break timer is refilled, so each round break starts with the enemy shot.
			LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
			countTimer = 100f;
			break;
		case LevelManager.GameCameraState.OWN_FOCUS:
			// Only the own shot and OWN_DEATH use the inspector distance; the other shots pass
			// fixed distances.
			smoothFollow(target, distance, height, heightDamping,rotationDamping);
			
			break;
		case LevelManager.GameCameraState.ENEMY_FOCUS:
			if (enemyPlayer == null) {
				enemyPlayer = GameObject.FindGameObjectWithTag ("EnemyCameraFocus").transform;
				
			}
			
			smoothFollow(enemyPlayer, 4f, height, heightDamping,rotationDamping);
			
			break;
		case LevelManager.GameCameraState.FAR_FOCUS:

			// The central path is framed from 6.5 units in FAR_FOCUS and from 5 in NEAR_FOCUS.
			smoothFollow(centralPath, 6.5f, height, heightDamping,rotationDamping);

			
			break;
		case LevelManager.GameCameraState.NEAR_FOCUS:
			
			smoothFollow(centralPath, 5f, height, heightDamping,rotationDamping);

			
			break;

		case LevelManager.GameCameraState.Movement_Focus:

			smoothFollow(movementFocus, 5f, height, heightDamping,rotationDamping);
			
			
			break;

		case LevelManager.GameCameraState.Chair_Focus:
			
			smoothFollow(chairFocus, 5f, height, heightDamping,rotationDamping);
			
			
			break;
			
		case LevelManager.GameCameraState.ROUND_BREAK:
			if(countTimer > 0){
				if (enemyPlayer == null) {
					enemyPlayer = GameObject.FindGameObjectWithTag ("EnemyCameraFocus").transform;
				}

				// With the defaults this frames the enemy from 9.42 units back and 6.1 units up.
				smoothFollow (enemyPlayer, (distance-0.58f), (height +1.1f), heightDamping, rotationDamping);
				countTimer-= 15f * Time.deltaTime;

			}else{
				smoothFollow (ownPlayer, (distance-0.58f), (height +1.1f), heightDamping, rotationDamping);

			}

			break;
		case LevelManager.GameCameraState.OWN_DEATH:
			
			smoothFollow(target, distance, height, heightDamping,rotationDamping);
			
			// Time.deltaTime shrinks along with timeScale, so the slowdown eases off: at 1.0 and
			// 60 fps it drops about 0.008 per frame.
			if(Time.timeScale > 0.1f){
				
				Time.timeScale -= 0.5f * Time.deltaTime ;
				
			}else{
				
				
				// Normal speed returns at the same moment the shot cuts to the enemy.
				Time.timeScale = 1f;
				
				LevelManager.cameraState = LevelManager.GameCameraState.ENEMY_FOCUS;

			}
			
			break;
		case LevelManager.GameCameraState.ENEMY_DEATH:
			
			if (enemyPlayer == null) {
				enemyPlayer = GameObject.FindGameObjectWithTag ("EnemyCameraFocus").transform;
				
			}

			
			smoothFollow(enemyPlayer, 4f, height, heightDamping,rotationDamping);
			
			if(Time.timeScale > 0.1f){
				
				Time.timeScale -= 0.5f * Time.deltaTime ;
				
			}else{
				
				
				Time.timeScale = 1f;
				
				// The enemy death ends back on the player's own shot.
				LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
				
			}
			
			
			
			
			break;
		}


		}

	

	/// <summary>
	/// The target parameter hides the field of the same name, so code here refers to the followed
	/// transform.
	/// </summary>
	void smoothFollow (Transform target, float distance, float height, float heightDamping, float rotationDamping){

		// Both the followed transform and enemyPlayer must exist. The refresh only fills the
		// fields, so a null parameter stays null and the frame is skipped.
		if(target == null || enemyPlayer == null){
			if(isGameStarted){

				GetPlayerAndEnemy();
				if(target == null || enemyPlayer == null){
					return;
				}
			}


		}

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// The lerp fraction is damping times deltaTime; for example, rotationDamping 3 at 60 fps
		// closes about 5% of the gap each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);



			// The camera starts on the target and is then pushed back along the eased yaw.
			transform.position = target.position;

		// timeSpan grows at 5 per second and shrinks at 2 per second, but only while it exceeds
		// the distance by more than 0.5; in between it snaps to the distance. For example, going
		// from 4 to 10 takes about 1.2 seconds. Going from 10 to 4, it shrinks to 4.5 in 2.75
		// seconds and then snaps.
		if(timeSpan<distance) {
			timeSpan+= Time.deltaTime*5; // tiempo extra desde que se cambia
		}
		else if(timeSpan>distance+0.5f) {
			timeSpan-=Time.deltaTime*2; // tiempo extra desde que se cambia (se queda un poco más al cambiar)
		}else{
			timeSpan=distance;
		}




		// The rotation holds yaw only, so the offset stays horizontal and the height comes from
		// the next step.
		transform.position -= currentRotation * Vector3.forward * timeSpan;
			




		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		// Aiming happens after the final position is set, so the target stays centred.
		transform.LookAt (target, Vector3.up);






	}

}
