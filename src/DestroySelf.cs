using UnityEngine;

public class DestroySelf : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Debug.Log ("Object to destroy: " + this.gameObject.name);
		// Logs the name, then removes the object on its first frame.
		Destroy (this.gameObject);
	}
	// Update is called once per frame
	void Update () {

	}

}
