/*
 * Tracks whether tank tankName is bought through the PlayerPrefs key tankName+"BuyTank", where 1
 * means bought and 0 not. As a shop entry (menuButton false) it scales the buy button and
 * updateObject in or out to match. As a menu entry it copies the flag into tankBuy, which
 * TankSelect reads. It also slides itself toward a left, right or start position chosen by the
 * three Transform methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankSelectButton : MonoBehaviour {
	public Image[]			images;
	public Text[]			texts;
	public RawImage[]		rawImages;
	public string 			tankName;
	public bool				menuButton;
	public bool				defaultTank;
	public float			tankCost;

	public GameObject		updateObject;
	public GameObject		buyButton;

	public Color 			lockedColor;
	public Color			textLockedColor;

	public Text 			text;
	public bool				tankBuy;

	public RectTransform	leftTransform;
	public RectTransform	rightTransform;

	public float			smoothTime;
	public float			fadeSmooth;

	bool					left;
	bool					right;
	bool					start;
	Vector3					startTransform;

	void Start () {
		startTransform = transform.position;
		// GameStart 1 marks default tanks as bought; GameStart 2 clears this tank's purchase and
		// shows the buy button at once.
		if(PlayerPrefs.GetInt("GameStart") == 1) {
			if (!menuButton && defaultTank == true) {
				PlayerPrefs.SetInt(tankName+"BuyTank", 1);
			}
			if (menuButton == true) {
				if (PlayerPrefs.GetInt(tankName+"BuyTank") == 0) {
					tankBuy = false;
				}
				else {
					tankBuy = true;
				}
			}
		}

		if(PlayerPrefs.GetInt("GameStart") == 2) {
			PlayerPrefs.SetInt(tankName+"BuyTank", 0);
			tankBuy = false;
			if (!menuButton) {
				buyButton.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
				updateObject.GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);
			}
		}
	}

	void Update () {
		if (!menuButton) {
			// The stored flag, not tankBuy, decides which of the two panels shrinks to zero height
			// and which grows back, at rate 15 per second.
			if (PlayerPrefs.GetInt(tankName+"BuyTank") == 0) {
				buyButton.GetComponent<RectTransform>().localScale = Vector3.Lerp(buyButton.GetComponent<RectTransform>().localScale, new Vector3(1, 1, 1), Time.deltaTime * 15);
				updateObject.GetComponent<RectTransform>().localScale = Vector3.Lerp(updateObject.GetComponent<RectTransform>().localScale, new Vector3(1, 0, 1), Time.deltaTime * 15);
			}
			if (PlayerPrefs.GetInt(tankName+"BuyTank") == 1) {
				buyButton.GetComponent<RectTransform>().localScale = Vector3.Lerp(buyButton.GetComponent<RectTransform>().localScale, new Vector3(1, 0, 1), Time.deltaTime * 15);
				updateObject.GetComponent<RectTransform>().localScale = Vector3.Lerp(updateObject.GetComponent<RectTransform>().localScale, new Vector3(1, 1, 1), Time.deltaTime * 15);
			}
		}

		if (left) {
			transform.position = Vector3.Lerp(transform.position, leftTransform.position, Time.deltaTime * smoothTime);
		}
		if (right) {
			transform.position = Vector3.Lerp(transform.position, rightTransform.position, Time.deltaTime * smoothTime);
		}
		if (start) {
			transform.position = Vector3.Lerp(transform.position, startTransform, Time.deltaTime * smoothTime);
		}
	}

	public void BuyTank() {
		// Needs the tank unbought and strictly more coins than tankCost, so cost 100 with exactly
		// 100 coins fails; success deducts tankCost.
		if (PlayerPrefs.GetInt(tankName+"BuyTank") == 0 && PlayerPrefs.GetFloat("CollectedCoins") > tankCost) {
			PlayerPrefs.SetInt(tankName+"BuyTank", 1);
			PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins")-tankCost);
		}
	}

	/// <summary>
	/// Each of the three methods sets exactly one move flag, so only one Lerp runs in Update.
	/// </summary>
	public void LeftTransform () {
		left = true;
		right = false;
		start = false;
	}
	public void RightTransform () {
		left = false;
		right = true;
		start = false;
	}
	public void StartTransform () {
		left = false;
		right = false;
		start = true;
	}
}
