using UnityEngine;

public class MovementCameraFocus : MonoBehaviour {

	public GameObject player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (player == null &&( GameObject.FindGameObjectWithTag ("PlayerCamerFocus")) )
						player = GameObject.FindGameObjectWithTag ("PlayerCamerFocus");
		if (player != null ) {
						transform.position = new Vector3 (player.transform.position.x, player.transform.position.y, player.transform.position.z);

				}
	}
}
