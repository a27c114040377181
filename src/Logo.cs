/*
 * Plays a full-screen Handheld movie that input can cancel, then after logoTime seconds has the
 * MenuCtrl load sceneName, whether or not the movie was cancelled.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	public string logoName;
	public float logoTime;
	public string sceneName;
	public MenuCtrl loader;
	// Use this for initialization
	void Start () {
		Handheld.PlayFullScreenMovie (logoName, Color.black, FullScreenMovieControlMode.CancelOnInput);
		Invoke (("LoadScene"),logoTime);
	}

	void LoadScene() {
		loader.LoadScene (sceneName);
	}
}
