/*
 * Holds scene-wide UI references and run state that other scripts read and write, such as
 * coinScore from coin pickups. Awake loads the saved coin total and sets the detail and weather
 * toggles from PlayerPrefs. Each frame, collectedCoins eases toward the saved total and the global
 * audio volume follows SoundVolume.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	
	public Toggle detailToggle;
	public Toggle weartherToggle;

	public GameObject gameOverScreen;
	public GameObject pauseButton;
	public GameObject restartButton;
	
	public GameObject healthSlider;
	
	public t_34 player;
	public RawImage healthImage;
	
	public GameObject coinText;
	
	public Image bloodImage;
	
	public Color bloodColor;
	public Text ammoText;
	public Text scoreText;
	public Text coinScoreText;
	
	public GameObject fireButton;
	public GameObject gunButton;
	
	public TerrainPrefab[] terrainPrefabs;
	
	public float collectedCoins;
	public float coinScore;

	public List<EnemySpawner> enemySpawners = new List<EnemySpawner>();

	void Awake () {
		collectedCoins = PlayerPrefs.GetFloat("CollectedCoins");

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
	
	void Update () {
		// Each frame this closes 15 times deltaTime of the remaining gap, so at 60 fps a 100-coin
		// change first moves by 25.
		collectedCoins = Mathf.Lerp(collectedCoins, PlayerPrefs.GetFloat("CollectedCoins"), Time.deltaTime * 15);
		AudioListener.volume = PlayerPrefs.GetFloat("SoundVolume");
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
