/*
 * Keeps a Dropdown in step with the Antialiasing preference. Start loads the saved index into it,
 * and Update writes the selection back every frame, where AntialiasingChange picks it up.
 */
using UnityEngine;
using UnityEngine.UI;

public class AntialiasingDropdown : MonoBehaviour {
	public GameObject warningMessage;

	void Start () {
		if (PlayerPrefs.GetInt ("Antialiasing") == 0) {
			GetComponent<Dropdown>().value = 0;
		} else {
			GetComponent<Dropdown>().value = PlayerPrefs.GetInt ("Antialiasing");
			// The warning is hidden only when a nonzero index was saved, so it stays shown while
			// antialiasing is off.
			warningMessage.active = false;
		}
	}


	void Update () {
		// Both branches store the dropdown's current index.
		if (GetComponent<Dropdown> ().value != 0) {
			PlayerPrefs.SetInt ("Antialiasing", GetComponent<Dropdown> ().value);
		} else {
			PlayerPrefs.SetInt ("Antialiasing", 0);
		}
	}
}
