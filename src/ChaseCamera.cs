/*
 * Keeps this object on the main camera's local position and yaw every frame, ignoring pitch and
 * roll, and keeps looking for a main camera if none existed at Start.
 */
using UnityEngine;

public class ChaseCamera : MonoBehaviour {
	public GameObject mainCamera;

	// Use this for initialization
	void Start () {
		if (Camera.main != null)
			mainCamera = Camera.main.transform.gameObject;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (mainCamera != null) {
			transform.localEulerAngles =  new Vector3 (0f, mainCamera.transform.localEulerAngles.y, 0f);
			transform.localPosition = mainCamera.transform.localPosition;
	} else if (Camera.main != null) {
			mainCamera = Camera.main.transform.gameObject;
	}

	

	}

	}
