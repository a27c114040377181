/*
 * Keeps two settings toggles in step with the DetailEnabled and WeatherEnabled PlayerPrefs keys.
 * Awake turns each toggle on only when its key is 1, and the two public handlers write 1 or 0 back
 * from the toggle state.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetailEnable : MonoBehaviour {
	public Toggle detailToggle;
	public Toggle weartherToggle;

	void Awake () {
		if(PlayerPrefs.GetInt("DetailEnabled") == 1) {
			detailToggle.isOn = true;
		} else {
			detailToggle.isOn = false;
		}
		
		if(PlayerPrefs.GetInt("WeatherEnabled") == 1) {
			weartherToggle.isOn = true;
		} else {
			weartherToggle.isOn = false;
		}
	}
	
	public void DetailEnabled() {
		if(detailToggle.isOn) {
			PlayerPrefs.SetInt("DetailEnabled", 1);
		} else {
			PlayerPrefs.SetInt("DetailEnabled", 0);
		}
	}
	
	public void WeatherEnabled() {
		if(weartherToggle.isOn) {
			PlayerPrefs.SetInt("WeatherEnabled", 1);
		} else {
			PlayerPrefs.SetInt("WeatherEnabled", 0);
		}
	}
}
