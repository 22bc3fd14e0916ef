/*
 * Builds the opponent's model when the object wakes. It loads an opponent prefab from Resources
 * and gives this object's Animator the avatar from the prefab's Animator. It then parents and
 * scales the prefab under this object, places it according to whether the parent is tagged
 * EntrancePlayers, and sends playIdleAnimation to this object.
 */
using UnityEngine;

public class EnemyInstantiationScript : MonoBehaviour {

	private Animator anim; 
	public GameObject[] PlayersAvatar; // array of all Opponents

	void Awake () {

		GameObject enemyHead;

		if (GameConstants.mode == GameConstants.GameMode.TUTORIAL) {
		
			// Integer Random.Range excludes its upper bound, so tutorial mode picks Opponent_3
			// through Opponent_9.
			enemyHead = Instantiate (Resources.Load ("Prefabs/Opponents/Opponent_" + Random.Range (3, 10))) as GameObject;

			
		} else {

						// Outside the tutorial, the opponent prefab number is the team index in
						// ControllerScript.team2.
						enemyHead = Instantiate (Resources.Load ("Prefabs/Opponents/Opponent_" + ControllerScript.team2)) as GameObject;

		}
		

		anim = this.GetComponent<Animator> ();

		anim.avatar = enemyHead.GetComponentInChildren<Animator>().avatar;



	enemyHead.name = "mixamorig:Hips";
	
	enemyHead.transform.parent = this.gameObject.transform;
	enemyHead.transform.localScale = new Vector3(0.8372937f,0.8372937f,0.8372937f);
	// This object must have a parent, because the tag check reads the parent directly.
	if(this.gameObject.transform.parent.gameObject.tag=="EntrancePlayers")
	{
		// Head Position on the entrance scene has to be adjusted seperately
		enemyHead.transform.localPosition = new Vector3(0f,0.8f,0f);
		enemyHead.transform.localEulerAngles = new Vector3(0f,0f,0f);

		Debug.Log("Changing position of the enemy player");
	}
	else
	{
		enemyHead.transform.localPosition = new Vector3(0f,0.75f,0f);
		enemyHead.transform.eulerAngles = new Vector3(0f,0f,0f);	
	}

	this.gameObject.SendMessage("playIdleAnimation");


	
	 
	}
	
}
