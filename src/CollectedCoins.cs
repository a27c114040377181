/*
 * Shows the saved coin total as text and re-reads it from PlayerPrefs every frame; when GameStart
 * is 2, the total is first reset to 1500.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectedCoins : MonoBehaviour {
	float coins;

	void Start () {
		if(PlayerPrefs.GetInt("GameStart") == 2) {
			PlayerPrefs.SetFloat("CollectedCoins", 1500);
		}
		GetComponent<Text>().text = "" + PlayerPrefs.GetFloat("CollectedCoins");
		coins = PlayerPrefs.GetFloat("CollectedCoins");
	}
	
	void Update () {
			coins = PlayerPrefs.GetFloat("CollectedCoins");
			GetComponent<Text>().text = "" + coins;

	}
}
