/*
 * Spins the object about its own up axis, following horizontal mouse motion, while the primary
 * button is held.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour 
{
	private Transform thisTransform;

	private void Start()
	{
		thisTransform = transform;
	}

	private void Update()
	{
		if(Input.GetMouseButton(0))
		{
			thisTransform.Rotate(Vector3.up * -15 * Input.GetAxis("Mouse X"));
		}
	}

}
