/*
 * Shows enableTarget only while the target's alpha is above 0.01, and eases the material's _Size
 * with unscaled time, so it still moves while time is scaled to zero. With blurChanger, the
 * material is copied at start and Blur() fades _Size to 0. With gameOverBlur, _Size eases to
 * blurSize once the player's health reaches 0 and back to 0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorEnable : MonoBehaviour {
	
	public bool gameOverBlur;
	public bool blurChanger;
	
	public Image target;
	public GameObject enableTarget;
	public float blurSize = 3.5f;
	public float smooth = 15;
	
	bool blur;
	
	t_34 player;
	
	void Start () {
		if(blurChanger) {
			// Using a per-object copy means changing _Size leaves the shared material asset
			// untouched.
			enableTarget.GetComponent<Image>().material = new Material(enableTarget.GetComponent<Image>().material);
		}
	}
	
	public void Blur() {
		blur = true;
	}
	
	void Update () {
		if(!player) {
			player = GameObject.FindGameObjectWithTag("Player").GetComponent<t_34>();
		}
		if(!blurChanger) {
			if(target.color.a <= .01f) {
				enableTarget.SetActive(false);
			} else {
				enableTarget.SetActive(true);
			}
		} else {
			if(target.color.a <= .01f) {
				enableTarget.SetActive(false);
			} else {
				enableTarget.SetActive(true);
			}
			if(blur) {
				enableTarget.GetComponent<Image>().material.SetFloat("_Size", Mathf.Lerp(enableTarget.GetComponent<Image>().material.GetFloat("_Size"), 0, Time.unscaledDeltaTime * smooth));
			}
		}
			
		if(gameOverBlur) {
			if(player.health <= 0) {
			enableTarget.GetComponent<Image>().material.SetFloat("_Size", Mathf.Lerp(enableTarget.GetComponent<Image>().material.GetFloat("_Size"), blurSize, Time.unscaledDeltaTime * smooth));
			} else {
			enableTarget.GetComponent<Image>().material.SetFloat("_Size", Mathf.Lerp(enableTarget.GetComponent<Image>().material.GetFloat("_Size"), 0, Time.unscaledDeltaTime * smooth));
			}
		}
	}
}
