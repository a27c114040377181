/*
 * Toggles a splash panel open or shut, easing its Y scale toward 1 at deltaTime times 15, or
 * toward 0 twice as fast when closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DonateButton : MonoBehaviour {
	public RectTransform dotaneSplash;
	public bool donateActive;

	public void DotateSplash() {
		donateActive = !donateActive;
	}
	
	void Update () {
		if(donateActive) {
			dotaneSplash.localScale = Vector3.Lerp(dotaneSplash.localScale, new Vector3(1,1,1), Time.deltaTime * 15);
		} else {
			dotaneSplash.localScale = Vector3.Lerp(dotaneSplash.localScale, new Vector3(1,0,1), (Time.deltaTime * 15) * 2);
		}
	}
}
