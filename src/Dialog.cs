/*
 * Opens and closes a panel by easing its RectTransform X scale toward 1 or 0 each frame at
 * deltaTime times 15, keeping Y at 1 and Z unchanged; it starts closed.
 */
using UnityEngine;

public class Dialog : MonoBehaviour {
	
	bool close = true;
	
	public void OpenDialog() {
		close = false;
	}
	
	public void CloseDialog() {
		close = true;
	}
	
	void Update () {
		if(close) {
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale, new Vector3(0, 1, GetComponent<RectTransform>().localScale.z), Time.deltaTime * 15);
		} else {
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale, new Vector3(1, 1, GetComponent<RectTransform>().localScale.z), Time.deltaTime * 15);
		}
	}
}
