/*
 * Small replacement for CN Controls' input manager, behind the on-screen joystick and buttons: it
 * hands each query on to UnityEngine.Input, where the host and SimpleButton hold buttons and the
 * host sets axes.
 */
using UnityEngine;

namespace CnControls {
	public static class CnInputManager {
		public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
		public static bool GetButton(string buttonName) { return Input.GetButton(buttonName); }
		public static bool GetButtonDown(string buttonName) { return Input.GetButtonDown(buttonName); }
	}
}
