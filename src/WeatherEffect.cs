/*
 * Each frame, shows the particle object only while stored WeatherEnabled is 1.
 */
using UnityEngine;

public class WeatherEffect : MonoBehaviour {

	public GameObject particle;

	void Update () {
		if(PlayerPrefs.GetInt("WeatherEnabled") == 1) {
			particle.SetActive(true);
		} else {
			particle.SetActive(false);
		}
	}
}
