/*
 * Multi-level tank stat upgrade stored under keys built from tankNumber and updateName.
 * "CurrentValue" holds the bought level, and "Update" holds the resulting stat value. Awake
 * rebuilds the labels and stored stat from the saved level. OpenDialog hands this component to a
 * TankUpdateDialog, and Updating buys several levels at once. Update eases the slider toward
 * level/updateCount and locks the button at the maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankStats : MonoBehaviour {
	public TankUpdateDialog updateDialog;

	public Button button;
	public Slider slider;

	public Text text;
	public Text costText;

	public float updateMultiplier = 1;
	public float costMultiplier = 1;
	
	public int tankNumber;

	public string updateName;
	public string updateText;
	public string secondUpdateText;
	public string maxUpdateText;
	public string CostText;

	public int currentValue;

	public float updateCount;
	public float startUpdate;
	public float startTextUpdate;
	public float startCost;
	public float[] updateValue;
	public float[] textUpdateValue;
	public float[] updateCost;

	float currentSliderValue;

	void Awake(){
		currentValue = PlayerPrefs.GetInt(tankNumber + updateName + "CurrentValue");

		if(currentValue > 0){
			// Gives the slider fraction; level 3 of updateCount 5 gives 0.6.
			currentSliderValue = 1/updateCount * currentValue;

			// The arrays are indexed level − 1, so level n reads entry n − 1.
			text.text = updateText + Mathf.Round(textUpdateValue[currentValue - 1] * updateMultiplier) + secondUpdateText;
			costText.text = CostText + Mathf.Round(updateCost[currentValue - 1] * costMultiplier);

			PlayerPrefs.SetFloat(tankNumber + updateName + "Update", Mathf.Round(updateValue[currentValue - 1] * updateMultiplier));
		}

		if(currentValue == 0){
			text.text = updateText + Mathf.Round(startTextUpdate * updateMultiplier) + secondUpdateText;
			// At level 0 the stat comes from startUpdate and startTextUpdate, not the arrays.
			costText.text = CostText + Mathf.Round(updateCost[0] * costMultiplier);

			PlayerPrefs.SetFloat(tankNumber + updateName + "Update", Mathf.Round(startUpdate * updateMultiplier));
		}
	}
	
	public void OpenDialog(){
		updateDialog.Dialog(GetComponent<TankStats>());
	}

	public void Updating(int value){
		// currentValue is raised before the check so the loop and labels can use the new level.
		currentValue += value;
		float cost = 0;
		// Sums the costs of the levels being bought. From level 2, buying 3 adds updateCost[2],
		// [3] and [4].
		for(int i = currentValue - value; i < currentValue; i++)
			cost += updateCost[i];

		// Coins must strictly exceed the scaled cost; the comparison is unrounded, while the
		// charge below is rounded. On failure, currentValue is rolled back and nothing is saved.
		if(PlayerPrefs.GetFloat("CollectedCoins") > cost * costMultiplier){

			PlayerPrefs.SetInt(tankNumber + updateName + "CurrentValue", PlayerPrefs.GetInt(tankNumber + updateName + "CurrentValue") + value);
			PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins") - Mathf.Round(cost * costMultiplier));
			
			currentSliderValue = 1/updateCount * currentValue;
			
			text.text = updateText + Mathf.Round(textUpdateValue[currentValue - 1] * updateMultiplier) + secondUpdateText;
			costText.text = CostText + Mathf.Round(updateCost[currentValue - 1] * costMultiplier);
			
			PlayerPrefs.SetFloat(tankNumber + updateName + "Update", Mathf.Round(updateValue[currentValue - 1] * updateMultiplier));
		} else {
			currentValue -= value;
		}
	}
	
	void Update(){
		if(currentValue == updateCount){
			button.interactable = false;
		}
		
		slider.value = Mathf.Lerp(slider.value, currentSliderValue, Time.deltaTime * 15);

		if(currentValue >= updateCount){
			costText.text = maxUpdateText;
		}
	}
}
