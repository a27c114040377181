/*
 * Each LateUpdate, when both named support counts in PlayerPrefs are 0, fades every Image and Text
 * on this object and its children toward transparent. Each frame's lerp factor is Time.deltaTime *
 * 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHide : MonoBehaviour {
	public string firstSupportName;
	public string secondSupportName;

	void LateUpdate()
	{
		// A key that is missing reads as 0 and counts as used up.
		if (PlayerPrefs.GetFloat (firstSupportName) == 0 && PlayerPrefs.GetFloat (secondSupportName) == 0) {
			foreach (Image image in GetComponentsInChildren<Image>()) {
				image.color = Color.Lerp (image.color, new Color (image.color.r, image.color.g, image.color.b, 0f), Time.deltaTime * 10);
			}
			foreach (Text text in GetComponentsInChildren<Text>()) {
				text.color = Color.Lerp (text.color, new Color (text.color.r, text.color.g, text.color.b, 0f), Time.deltaTime * 10);
			}
		}
	}
}
