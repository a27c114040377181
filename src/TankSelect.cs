/*
 * Carousel for choosing a tank or, with mapSelect, a map. MinusIndex and PlusIndex wrap
 * currentTank and save it under prefsName; Update sees it differ from lastTank and fades the
 * overlay in. Fade, invoked changeTime later, switches to unfade, which shows only the selected
 * entry and fades the overlay out. In tank mode the start button is enabled only for a bought
 * tank; in map mode the matching image is shown and the loader's scene name is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankSelect : MonoBehaviour {
	public string			prefsName = "CurrentTank";
	public RectTransform[]	tanks;
	public int				currentTank;
	public bool				mapSelect;
	public RectTransform[]	images;
	public MapSelectScoreText[]	mapText;
	public MenuCtrl			loader;

	public Button			startButton;
	public Image			fadeImage;
	public Button leftButton;
	public Button rightButton;
	public float			fadeSmooth = 10;
	
	public float			changeTime = 0.5f;

	public Color			normalColor;
	public Color			fadeColor;

	bool					fade;
	bool					unfade;
	bool					start;
	int						lastTank;

	void Start () {
		foreach (RectTransform obj in tanks) {
			// The saved index picks the entry shown first, so it must lie within tanks' bounds.
			currentTank = PlayerPrefs.GetInt(prefsName);
			obj.gameObject.SetActive(true);
			fadeImage.color = normalColor;

			foreach (RectTransform objTransform in tanks) {
				objTransform.localScale = new Vector3(0,0,1);
			}
			tanks[currentTank].localScale = new Vector3(1, 1, 1);
			Invoke("Fade", changeTime);
		}
		foreach (RectTransform obj in images) {
			obj.gameObject.SetActive(true);
		}
	}

	void Update () {
		// lastTank starts at 0, so a saved nonzero index triggers one fade cycle on the first
		// frame.
		if  (currentTank != lastTank) {
			lastTank = currentTank;
			fade = true;
			unfade = false;
			Invoke("Fade", changeTime);
		}
	
		if (fade) {
			fadeImage.raycastTarget = true;
			// While fading in, the overlay blocks clicks and moves toward normalColor.
			fadeImage.color = Color.Lerp(fadeImage.color, normalColor, Time.deltaTime * 10);
		}
		if (unfade) {
			foreach (RectTransform objTransform in tanks) {
				objTransform.localScale = new Vector3(0,0,1);
			}
			tanks[currentTank].localScale = new Vector3(1, 1, 1);
			fadeImage.raycastTarget = false;
			fadeImage.color = Color.Lerp(fadeImage.color, fadeColor, Time.deltaTime * 10);
		}

		if (!mapSelect) {
			// Tank mode reads the purchase flag from the selected entry's TankSelectButton and
			// greys out locked tanks.
			if (tanks[currentTank].GetComponent<TankSelectButton>().tankBuy == true) {
				startButton.interactable = true;
			}
			else {
				startButton.interactable = false;
				tanks[currentTank].GetComponent<Image>().color = tanks[currentTank].GetComponent<TankSelectButton>().lockedColor;
				tanks[currentTank].GetComponentInChildren<Text>().color = tanks[currentTank].GetComponent<TankSelectButton>().textLockedColor;
			}
		}
		else {
			foreach (RectTransform mapObjs in images) {
				mapObjs.localScale = new Vector3(0,0,1);
				images[currentTank].localScale = new Vector3(1, 1, 1);
			}

			loader.SceneName = mapText[currentTank].mapName;
		}
	}

	/// <summary>
	/// Wraps below zero to the last entry; e.g. with 4 tanks, 0 becomes 3.
	/// </summary>
	public void MinusIndex () {
		if (currentTank > 0)  {
			currentTank--;
			PlayerPrefs.SetInt(prefsName, currentTank);
		}
		else {
			currentTank = tanks.Length - 1;
			PlayerPrefs.SetInt(prefsName, currentTank);
		}
	}

	/// <summary>
	/// Wraps past the last entry back to 0.
	/// </summary>
	public void PlusIndex () {
		if (currentTank < tanks.Length - 1) {
			currentTank++;
			PlayerPrefs.SetInt(prefsName, currentTank);
		}
		else {
			currentTank = 0;
			PlayerPrefs.SetInt(prefsName, currentTank);
		}
	}

	void Fade () {
		fade = false;
		unfade = true;
	}
}
