/*
 * Keeps an entrance camera trailing a focus transform chosen by LevelManager.cameraState.
 * LateUpdate finds missing focus objects by tag and turns PLAYING into OWN_FOCUS. It then calls
 * smoothFollow on the player's focus, or under ENEMY_FOCUS on the enemy's focus at a fixed
 * distance of 4.
 */
using UnityEngine;

public class EntranceCamera : MonoBehaviour {
	public static EntranceCamera instance;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;	
	public Transform target;
	private float timeSpan;
	private float countTimer = 100;
	public bool shouldTrack;
	public Transform enemyPlayer;
	public Transform ownPlayer;
	public Transform centralPath;
	public bool isEnemyActive;
	
	void Start(){
		// Only the first camera to start becomes the shared instance that EntranceMover writes to.
		if(instance == null){
			instance = this;
		}
		target = GameObject.FindGameObjectWithTag("EntrancePlayerFocus").transform;
		// smoothFollow places the camera behind the target's yaw, so turning the focus to -170
		// degrees sets the side it is viewed from.
		target.transform.localEulerAngles = new Vector3(target.transform.localEulerAngles.x,-170, target.transform.localEulerAngles.z);
		ownPlayer = target.transform;
	}

	void LateUpdate(){
		if(!isEnemyActive){
			if(target == null){
				target = GameObject.FindGameObjectWithTag("PlayerCamerFocus").transform;
			}
		}
		else if(isEnemyActive && enemyPlayer == null){
			enemyPlayer = GameObject.FindGameObjectWithTag("EntranceEnemyFocus").transform;
		}
		switch(LevelManager.cameraState){
		case LevelManager.GameCameraState.PLAYING:
			// PLAYING lasts one frame here, and following starts on the next.
			LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
			break;
		case LevelManager.GameCameraState.OWN_FOCUS:
			smoothFollow(target, distance, height, heightDamping, rotationDamping);
			break;
		case LevelManager.GameCameraState.ENEMY_FOCUS:
			if(enemyPlayer == null){
				enemyPlayer = GameObject.FindGameObjectWithTag("EntranceEnemyFocus").transform;
			}
			if(enemyPlayer != null){
				smoothFollow(enemyPlayer, 4, height, heightDamping, rotationDamping);
			}
			break;
		}
	}

	void smoothFollow(Transform target, float distance, float height, float heightDamping, float rotationDamping){
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);		
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		// timeSpan is the eased trailing distance: it grows 5 per second below distance, shrinks 2
		// per second when more than 0.5 above it, and otherwise snaps to it. Going from 10 to the
		// enemy's 4, it falls for 2.75 seconds to 4.5 and then snaps to 4.
		if(timeSpan < distance){
			timeSpan += Time.deltaTime * 5.0f;
		}
		else if(timeSpan > (distance + 0.5f)){
			timeSpan -= Time.deltaTime * 2.0f;
		}
		else{
			timeSpan = distance;
		}
		transform.position -= currentRotation * Vector3.forward * timeSpan;

		transform.position = new Vector3( transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (target, Vector3.up);
	}
}
