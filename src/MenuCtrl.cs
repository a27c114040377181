/*
 * Starts async scene loads, shows loadingScreen and copies load progress into slider.size each
 * frame. It also quits the app and toggles the settings panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuCtrl : MonoBehaviour {

	public string SceneName;
	public bool mapSelectLoader;
	public AsyncOperation ASync;
	public GameObject settings;
	public GameObject[] settingsOff;
	public GameObject loadingScreen;
	public Scrollbar slider;

	public void LoadScene(string sceneName) {
		ASync = SceneManager.LoadSceneAsync (sceneName); //load async
		if (ASync != null) {
			loadingScreen.SetActive (true);
			// Update keeps refreshing the bar for as long as ASync is set.
			slider.size = ASync.progress;
		}
	}

	void Update() {
		if (ASync != null) {
			slider.size = ASync.progress;
		}
	}

	public void LoadCurrentScene() {
		ASync = SceneManager.LoadSceneAsync (SceneName); //load async
		if (ASync != null) {
			loadingScreen.SetActive (true);
			slider.size = ASync.progress;
		}
	}

	public void Quit() {
		Application.Quit ();
	}

	public void Settings() { //settings active + others buttons off
		// Flips state rather than setting it: settings and each non-null entry in settingsOff are
		// inverted, so two calls restore the start.
		settings.active = !settings.active;
		foreach(GameObject setting in settingsOff){
			if (setting) {
				setting.active = !setting.active;
			}
		}
	}
}
