/*
 * Offers a revive while ContinueAmount is above 0. Enable() spends one continue, and Update then
 * fades the image and shrinks both panels. On the first enabled frame it adds 80 health to the
 * Player-tagged object and restores its ControlForward speed from the same PlayerPrefs key that
 * ControlForward reads. The check flag limits this to once, and the button hides if health drops
 * to 0 again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueGame : MonoBehaviour {
	public Image image;
	public Color fadeColor;
	public GameObject parent;
	
	public bool enable;
	public bool check;
	
	GameObject player;
	
	void Awake () {
		if(PlayerPrefs.GetFloat("ContinueAmount") > 0) {
			gameObject.SetActive(true);
		} else {
			gameObject.SetActive(false);
		}
	}
	
	void Update () {
		if(enable) {
			image.color = Color.Lerp(image.color, fadeColor, Time.deltaTime * 10f);
			parent.GetComponent<RectTransform>().localScale = Vector2.Lerp(parent.GetComponent<RectTransform>().localScale, new Vector2(0,0), 10 * Time.deltaTime);
			GetComponent<RectTransform>().localScale = Vector2.Lerp(GetComponent<RectTransform>().localScale, new Vector2(0,0), 5 * Time.deltaTime);
			if(!check) {
				player = GameObject.FindGameObjectWithTag("Player");
				player.GetComponent<t_34>().health += 80;
				player.GetComponent<ControlForward>().speed = PlayerPrefs.GetFloat(player.GetComponent<ControlForward>().tankNumber + player.GetComponent<ControlForward>().updateName + "Update");
				check = true;
			}
			if(check && player.GetComponent<t_34>().health <= 0) {
				gameObject.SetActive(false);
			}
		}
	}
	
	public void Enable() {
		if(!enable) {
			PlayerPrefs.SetFloat("ContinueAmount", PlayerPrefs.GetFloat("ContinueAmount") - 1);
		}
		enable = true;
	}
}
