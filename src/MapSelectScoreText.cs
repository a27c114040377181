/*
 * Shows the stored best score for mapName, rounded and placed between text and secondText. It
 * shows noRecordText when the value is 0, which GetFloat also returns for a missing key.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSelectScoreText : MonoBehaviour {

	public string mapName;
	public string noRecordText;
	public string text;
	public string secondText;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetFloat (mapName + "MaxScore") == 0) { //not a record
			GetComponent<Text>().text = noRecordText;
		} else {
			GetComponent<Text>().text = text + Mathf.Round (PlayerPrefs.GetFloat (mapName + "MaxScore")) + secondText;
		}
	}
}
