using UnityEngine;

public class DestroyPartical : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object half a second after it is spawned.
		Destroy(gameObject,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
