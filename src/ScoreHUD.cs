/*
 * Both lifecycle methods are empty, so the component does nothing at runtime.
 */
using UnityEngine;

public class ScoreHUD : MonoBehaviour {

	void Start () {
	}

	void LateUpdate () {
	}
}
