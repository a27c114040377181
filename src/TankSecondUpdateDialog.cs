/*
 * Confirmation panel for a TankSecondUpdate. Dialog stores the target and opens the panel, while
 * Updating buys through the target and closes it. Update eases the panel's x scale toward 1 when
 * open and toward 0 three times faster when closed.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class TankSecondUpdateDialog : MonoBehaviour {
	public TankSecondUpdate tankSecondUpdate;
	
	public Text text;
	public Text costText;

	private bool close = true;

	public void Dialog(TankSecondUpdate tankUpdate){
		tankSecondUpdate = tankUpdate;

		close = false;
	}
	
	public void CloseDialog(){
		close = true;
	}
	
	public void Updating(){
		tankSecondUpdate.SetUpdate();
		
		close = true;
	}
	
	void Update(){
		if(close){
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale, new Vector3(0,1,GetComponent<RectTransform>().localScale.z), Time.deltaTime * 15 * 3);
		} else {
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale, new Vector3(1,1,GetComponent<RectTransform>().localScale.z), Time.deltaTime * 15);
		}
		
		// Until Dialog is first called the target is null, and the labels keep their own text.
		if(tankSecondUpdate){
			text.text = tankSecondUpdate.text.text;
			costText.text = tankSecondUpdate.updateCost + tankSecondUpdate.costString;
		}
	}
}
