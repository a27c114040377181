/*
 * Starts every assigned UIFade the first time Warning is called; later calls do nothing.
 */
using UnityEngine;

public class UIWarning : MonoBehaviour {

	public UIFade[] warning;
	private bool warningOneTime;


	void Start () {
	
	}


	public void Warning () {
		if(warningOneTime == false) {
			foreach(UIFade anim in warning) {
				anim.StartFading();
			}
			warningOneTime = true;
		}
	}
}
