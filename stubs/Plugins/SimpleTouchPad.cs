// Stand-in for the touch pad plug-in: the pad reads the axes the example sets.
using UnityEngine;

public class SimpleTouchPad : MonoBehaviour
{
	public Vector2 GetDirection() { return new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")); }
}
