// Stand-in for the joystick plug-in: the stick reads the axes the example sets.
using UnityEngine;

namespace CnControls
{
	public static class CnInputManager
	{
		public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
	}
}
