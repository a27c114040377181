/*
 * Cycles hangar tank previews behind a fading overlay. MinusIndex and PlusIndex wrap and save the
 * index. Update notices the change, fades the overlay toward normalColor and blocks clicks. After
 * changeTime, Fade switches to unfading, which shows only the selected tank and fades the overlay
 * toward fadeColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class HangarTankSelect : MonoBehaviour {
	public int currentTank;

	public float fadeSmooth = 10;
	public float changeTime = 0.5f;

	public RectTransform[] tanks;
	public Image fadeImage;
	public Button leftButton;
	public Button rightButton;
	public Color normalColor;
	public Color fadeColor;

	private bool fade;
	private bool unfade;
	private bool start;

	int lastTank;

	void Start(){

		foreach(RectTransform tank in tanks){
			// The saved index must lie within tanks, or the scale assignment below throws.
			currentTank = PlayerPrefs.GetInt("HangarCurrentTank");

			tank.gameObject.SetActive(true);

			fadeImage.color = normalColor;

			foreach(RectTransform otherTank in tanks){
				otherTank.localScale = new Vector3(0,0,1);
			}
			
			tanks[currentTank].localScale = new Vector3(1,1,1);

			Invoke("Fade", changeTime);
		}
	}

	void Update() {
		// lastTank starts at 0, so a saved non-zero index also triggers one fade on the first
		// frame.
		if(currentTank != lastTank){
			lastTank = currentTank;

			fade = true;
			unfade = false;
	
			// Each change schedules its own Fade call, so quick presses queue several.
			Invoke("Fade", changeTime);
		}

		if(fade){
			fadeImage.raycastTarget = true;
			fadeImage.color = Color.Lerp(fadeImage.color, normalColor, Time.deltaTime * 10);
		}

		if(unfade){
			foreach(RectTransform tank in tanks){
				tank.localScale = new Vector3(0,0,1);
			}
			
			tanks[currentTank].localScale = new Vector3(1,1,1);

			fadeImage.raycastTarget = false;
			fadeImage.color = Color.Lerp(fadeImage.color, fadeColor, Time.deltaTime * 10);
		}
	}

	public void MinusIndex(){
		if (currentTank > 0) {
			currentTank --;
			
			PlayerPrefs.SetInt("HangarCurrentTank", currentTank);
		} else {
			// Wraps from index 0 to the last tank; with four tanks, 0 becomes 3.
			currentTank = tanks.Length - 1;
			
			PlayerPrefs.SetInt("HangarCurrentTank", currentTank);
		}
	}
	
	public void PlusIndex(){
		if (currentTank < tanks.Length - 1) {
			currentTank ++;
			
			PlayerPrefs.SetInt("HangarCurrentTank", currentTank);
		} else {
			// Wraps from the last index back to 0.
			currentTank = 0;
			
			PlayerPrefs.SetInt("HangarCurrentTank", currentTank);
		}
	}

	private void Fade(){
		fade = false;
		unfade = true;
	}
}
