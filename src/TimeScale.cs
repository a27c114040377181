/*
 * Sets Time.timeScale back to 1 when this object starts.
 */
using UnityEngine;

public class TimeScale : MonoBehaviour {
	void Start () {
		Time.timeScale = 1;
	}

	void Update () {
	}
}
