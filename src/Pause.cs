using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CnControls;

/// <summary>
/// Toggles pause on the Pause button. Pausing drops timeScale to 0.02, shows the buttons once and
/// lerps the overlay toward pauseColor. Unpausing restores scale 1, hides the buttons and settings,
/// and lerps back to unpauseColor. It also saves the antialiasing dropdown value every frame.
/// </summary>
public class Pause : MonoBehaviour {

	public Image pauseImage;
	public GameObject settings;
	public Color pauseColor;
	public Color unpauseColor;
	private bool pause;
	public GameObject[] buttons;
	public bool paused;
	public Dropdown antialiasingDropdown;
	public GameObject warningMessage;

	// Use this for initialization
	void Start () {
		// A stored 0 or a missing key keeps the dropdown at 0 and leaves warningMessage as it is;
		// any other saved value hides the warning.
		if (PlayerPrefs.GetInt ("Antialiasing") == 0) { //reset value
			antialiasingDropdown.value = 0;
		} else {//save value
			antialiasingDropdown.value = PlayerPrefs.GetInt ("Antialiasing");
			warningMessage.active = false;
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {

		if (antialiasingDropdown.value != 0) {//save value
			PlayerPrefs.SetInt ("Antialiasing", antialiasingDropdown.value);
		} else {
			PlayerPrefs.SetInt ("Antialiasing", 0);
		}

		if (CnInputManager.GetButtonDown("Pause")) {
			paused =! paused;
		}


		if (paused) { //pause
			// 0.02 keeps the game creeping rather than frozen. The overlay uses unscaledDeltaTime
			// so it still fades at full speed.
			Time.timeScale = 0.02f * 1;
			pauseImage.color = Color.Lerp (pauseImage.color, pauseColor, Time.unscaledDeltaTime * 10);
			// pause latches so the buttons are turned on once per pause, while the unpaused branch
			// hides them every frame.
			if (!pause) {
				foreach(GameObject button in buttons){
					button.SetActive(true); 
				}
				pause = true;
			}

		} else {

			Time.timeScale = 1;
			pauseImage.color = Color.Lerp (pauseImage.color, unpauseColor, Time.deltaTime * 10);
			foreach(GameObject button in buttons){
				button.SetActive(false); 
			}
			settings.active = false;
			pause = false;
		}
	}
}
