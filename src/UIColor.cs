/*
 * Records the colour of an attached Text, Image or RawImage as startColor and the same colour with
 * zero alpha as startFade; if several are attached, the RawImage, checked last, wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIColor : MonoBehaviour {
	public Color		startColor;
	public Color		startFade;

	void Awake () {
		if (GetComponent<Text>()) {
			startColor = GetComponent<Text>().color;
			startFade = new Color(startColor.r, startColor.g, startColor.b, 0);
		}
		if (GetComponent<Image>()) {
			startColor = GetComponent<Image>().color;
			startFade = new Color(startColor.r, startColor.g, startColor.b, 0);
		}
		if (GetComponent<RawImage>()) {
			startColor = GetComponent<RawImage>().color;
			startFade = new Color(startColor.r, startColor.g, startColor.b, 0);
		}
	}
}
