/*
 * Orbits the camera around the target's starting position, turning five degrees about world up
 * whenever the touch pad's vertical input changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdCamera : MonoBehaviour {


	public SimpleTouchPad touchPad;
	public GameObject target;

	private float currentTranslation;

	public float rotationSpeed= 10;
	public float speed = 10;

	private Vector3 point;



	// Use this for initialization
	void Start () {

		point = target.transform.position;
		transform.LookAt(point);
	}
	void FixedUpdate() {
		Vector2 direction= touchPad.GetDirection();

		float translation = direction.y * speed;

		// Steady input turns the camera only once, and a vertical value of zero still turns it in
		// the positive direction.
		if (currentTranslation != translation) {
			currentTranslation = translation;
			transform.RotateAround(point, new Vector3(0.0f, 1.0f, 0.0f), 5 * ((direction.y >= 0) ? 1 : -1));
		}

	}
}
