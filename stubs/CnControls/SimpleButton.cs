/*
 * Small replacement for CN Controls' on-screen button. The host has no pointer: a click on the
 * Button beside it holds its named button through UnityEngine.Input, where CnInputManager reads it,
 * for one frame, and releases it after that frame's updates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CnControls {
	public class SimpleButton : MonoBehaviour {
		public string ButtonName;
		bool pressed;

		void Awake() { GetComponent<Button>().onClick.AddListener(this, "Press"); }

		void Press() {
			Input.Hold(ButtonName);
			pressed = true;
		}

		void LateUpdate() {
			if (pressed) Input.Release(ButtonName);
			pressed = false;
		}
	}
}
