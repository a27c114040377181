/*
 * One-time tank upgrade stored as a 0/1 flag under tankNumber followed by updateName. SetUpdate
 * charges updateCost from CollectedCoins only when the upgrade is unbought and affordable. It then
 * marks the upgrade bought, shows setupString, disables the button and reports an achievement.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class TankSecondUpdate : MonoBehaviour {
	public int tankNumber;
	
	public string updateName;
	public string costString;
	public string setupString;
	public float updateCost;
	
	public Text text;
	public Text costText;

	public Color normalColor;

	void Awake(){
		// The key joins the number and name; tankNumber 2 with updateName "Armor" gives "2Armor".
		if(PlayerPrefs.GetInt(tankNumber + updateName) == 0){
			costText.text = updateCost + costString;
		}
	}

	public void SetUpdate(){
		if(PlayerPrefs.GetInt(tankNumber + updateName) == 0 && PlayerPrefs.GetFloat("CollectedCoins") >= updateCost){
			PlayerPrefs.SetInt(tankNumber + updateName, 1);
			// Coins may reach exactly 0, since the check above uses >=.
			PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins") - updateCost);

			costText.text = setupString;

			GetComponent<Button>().interactable = false;
			
			Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100, (bool success) => {
				if (success) {
					Debug.Log("You've successfully logged in");
				} else {
					Debug.Log("Login failed for some reason");
				}
			});
		}
	}
}
