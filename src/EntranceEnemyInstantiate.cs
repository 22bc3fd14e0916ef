/*
 * On Awake, spawns the entrance wrestler prefab picked by ControllerScript.team2, which counts
 * from one, so team 1 takes index 0. The prefab is parented at this object's origin with unit
 * scale.
 */
using UnityEngine;

public class EntranceEnemyInstantiate : MonoBehaviour {

	private Animator anim;

	public GameObject[] PlayersAvatar;
	private GameObject enemy;

	void Awake(){
		enemy = GameObject.Instantiate(PrefabsContainer.instance.EntranceWrestlers[ControllerScript.team2-1]);
		enemy.name = "mixamorig:Hips";
		enemy.transform.parent = gameObject.transform;
		enemy.transform.localScale = Vector3.one;
		enemy.transform.localPosition = Vector3.zero;
		enemy.transform.localEulerAngles = Vector3.zero;
	}
}
