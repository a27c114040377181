/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRandomColor : MonoBehaviour {
	void Start () {
	}

	void Update () {
	}
}
