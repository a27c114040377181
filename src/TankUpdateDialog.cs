/*
 * Lets the player choose how many TankStats levels to buy. Dialog binds the stat and starts at one
 * level priced at that level's cost. UpLevel and DownLevel add or remove the top chosen level's
 * cost, up to maxLevel. Updating buys through TankStats.Updating and closes. Update animates the
 * panel and, while open, refreshes the labels and buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankUpdateDialog : MonoBehaviour {
	public TankStats tankStats;
	
	public Text text;
	public Text costText;
	public Text levelText;
	
	public string textLevel;

	public float updateAmount;

	public Button upButton;
	public Button downButton;

	int currentLevel;
	float maxLevel;

	float currentCost;
	float currentCostMultiple;

	float currentUpdateCost;
	float currentUpdateMultiple;
	
	float currentSliderValue;

	private bool close = true;

	public void Dialog(TankStats tankStat){
		tankStats = tankStat;

		currentLevel = 1;

		// Gets the next level's cost; with 2 levels owned this reads updateCost[2].
		currentCost = tankStats.updateCost[tankStats.currentValue + currentLevel - 1];

		close = false;
	}
	
	public void CloseDialog(){
		close = true;
	}

	public void UpLevel(){
		// maxLevel is refreshed only in Update while the dialog is open.
		if(currentLevel < maxLevel){
			currentLevel ++;
			
			currentCost += tankStats.updateCost[tankStats.currentValue + currentLevel - 1];
			
			downButton.interactable = true;
		}
	}
	
	public void DownLevel(){
		if(currentLevel > 1){ 
			// The cost is subtracted before decrementing, so the removed entry is the one UpLevel
			// added for this level.
			currentCost -= tankStats.updateCost[tankStats.currentValue + currentLevel - 1];
			
			currentLevel --;

			upButton.interactable = true;
		}
	}

	public void Updating(){
		tankStats.Updating(currentLevel);

		close = true;
	}
	
	void Update(){
		if(close){
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale, new Vector3(0,1,GetComponent<RectTransform>().localScale.z), Time.deltaTime * 15 * 3);
		} else {
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale, new Vector3(1,1,GetComponent<RectTransform>().localScale.z), Time.deltaTime * 15);
		}
		
		if(tankStats && !close){
			// Gives the levels still available; updateCount 5 with 2 owned allows up to 3.
			maxLevel = tankStats.updateCount - tankStats.currentValue;

			text.text = tankStats.updateText + Mathf.Round(tankStats.textUpdateValue[tankStats.currentValue + currentLevel - 1] * tankStats.updateMultiplier) + tankStats.secondUpdateText;
			costText.text = tankStats.CostText + Mathf.Round(currentCost * tankStats.costMultiplier);

			levelText.text = textLevel + currentLevel;

			// When maxLevel is 1 both checks hold and the second wins, leaving up enabled while
			// UpLevel's own check still blocks it.
			if(currentLevel == maxLevel){
				upButton.interactable = false;
				downButton.interactable = true;
			}

			if(currentLevel == 1){
				upButton.interactable = true;
				downButton.interactable = false;
			}
		}
	}
}
