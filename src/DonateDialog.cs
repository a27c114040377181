/*
 * Buys upgrade levels for a named PlayerPrefs key using saved coins. Dialog() opens at level 1
 * with the per-level cost, and UpLevel and DownLevel step both the level and the running cost.
 * Updating() adds the levels and subtracts the coins only if the saved total covers the cost, and
 * closes the dialog either way. Update animates the panel and caps levels at updateAmount minus
 * the levels already owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class DonateDialog : MonoBehaviour {
	
	string supportName;
	
	public Text countText;
	public Text costText;
	
	public string countString;
	public string costString;
	
	public float cost;
	
	public Button upButton;
	public Button downButton;
	
	int currentLevel;
	
	public float updateAmount = 10;
	
	float maxLevel;
	float currentCost;
	float currentSliderValue;
	
	bool close = true;
	
	public void ChangeCost(float Cost) {
		cost = Cost;
	}
	
	public void Dialog(string SupportName) {
		supportName = SupportName;
		currentLevel = 1;
		currentCost = cost;
		close = false;
	}
	
	public void CloseDialog() {
		close = true;
	}
	
	public void UpLevel() {
		if(currentLevel < maxLevel) {
			currentLevel += 1;
			currentCost += cost;
			downButton.interactable = true;
		}
	}
	
	public void DownLevel() {
		if(currentLevel > 1) {
			currentCost -= cost;
			currentLevel -= 1;
			upButton.interactable = true;
		}
	}
	
	public void Updating() {
		if(PlayerPrefs.GetFloat("CollectedCoins") >= currentCost) {
			// Coins are checked and spent against the running total, so currentCost has to stay
			// equal to currentLevel times cost.
			PlayerPrefs.SetFloat(supportName, PlayerPrefs.GetFloat(supportName) + currentLevel);
			PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins") - currentCost);
		}
		close = true;
	}

	void Update () {
		if(close) {
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale, new Vector3(0, 1, GetComponent<RectTransform>().localScale.z), 15 * Time.deltaTime * 2);
		} else {
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale, new Vector3(1, 1, GetComponent<RectTransform>().localScale.z), 15 * Time.deltaTime);
		}
		
		// With updateAmount 10 and 3 levels owned, maxLevel is 7; at a cost of 50 and level 3, the
		// total shown is 150.
		maxLevel = updateAmount - PlayerPrefs.GetFloat(supportName);
		
		countText.text = countString + currentLevel;
		costText.text = costString + currentCost;
		
		if(currentLevel == maxLevel) {
			upButton.interactable = false;
			downButton.interactable = true;
		}
		
		if(currentLevel == 1) {
			upButton.interactable = true;
			downButton.interactable = false;
		}
	}
}
