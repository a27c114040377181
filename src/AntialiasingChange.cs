/*
 * Each frame, maps the saved Antialiasing index 0, 1, 2, 3 to 0, 2, 4, 8 MSAA samples in
 * QualitySettings. Any other value leaves the setting as it is.
 */
using UnityEngine;

public class AntialiasingChange : MonoBehaviour {

	void Start()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		// A missing key reads as 0, so antialiasing is off until a value has been saved.
		if (PlayerPrefs.GetInt ("Antialiasing") == 0) {
			QualitySettings.antiAliasing = 0;
		}
		if (PlayerPrefs.GetInt ("Antialiasing") == 1) {
			QualitySettings.antiAliasing = 2;
		}
		if (PlayerPrefs.GetInt ("Antialiasing") == 2) {
			QualitySettings.antiAliasing = 4;
		}
		if (PlayerPrefs.GetInt ("Antialiasing") == 3) {
			QualitySettings.antiAliasing = 8;
		}
	}
}
