/*
 * Loads the music and sound volumes from PlayerPrefs into the optional scrollbars and restarts the
 * attached AudioSource. Every saveTime seconds it writes the scrollbar values back and applies
 * MusicVolume to the source.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuMusic : MonoBehaviour {

	public Scrollbar musicScrollbar;
	public Scrollbar soundScrollbar;
	private float currentTime;
	public float saveTime = 0.33f;

	void Awake() {
		// GetInt returns 0 for a missing key, so the first run writes the defaults and sets
		// SoundStatus to 1.
		if (PlayerPrefs.GetInt ("SoundStatus") == 0) { //defaults value
			PlayerPrefs.SetInt("SoundStatus", 1);
			PlayerPrefs.SetFloat ("MusicVolume", 0.5f);
			PlayerPrefs.SetFloat ("SoundVolume", 1f);
		}
		if (musicScrollbar) { //if has music scrolbar
			musicScrollbar.value = PlayerPrefs.GetFloat("MusicVolume");
		}
		if (soundScrollbar) { //if has sound scrolbar
			soundScrollbar.value = PlayerPrefs.GetFloat("SoundVolume");
		}
		GetComponent<AudioSource>().Stop ();
		GetComponent<AudioSource>().Play ();
		AudioListener.volume = 1;
	}

	void Update() {
		if (Time.time >= currentTime) { //save on time
			currentTime = Time.time + saveTime;
			// Scrollbar values are saved only while SoundStatus is 1.
			if (PlayerPrefs.GetInt("SoundStatus") == 1) {
				if (musicScrollbar) {
					PlayerPrefs.SetFloat ("MusicVolume", musicScrollbar.value);
				}
				if (soundScrollbar) {
					PlayerPrefs.SetFloat ("SoundVolume", soundScrollbar.value);
				}
			}
			GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("MusicVolume"); //set music volume
		}
	}
}
