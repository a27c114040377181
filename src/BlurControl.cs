/*
 * Holding Up or Down changes a blur amount by one unit per second within 0 to 20 and writes it to
 * the material's _blurSizeXY property. OnGUI shows instructions and the current value.
 */
using UnityEngine;

public class BlurControl : MonoBehaviour {
	
	private float value;
	
	void Start()
	{
		value = 0;
		transform.GetComponent<Renderer>().material.SetFloat("_blurSizeXY", value);
	}

	void Update () {
		if (Input.GetButton ("Up")) {
			// Holding Up for 2 seconds raises value by 2, and it stops at 20.
			value += Time.deltaTime;
			if (value> 20)
				value = 20;
			transform.GetComponent<Renderer> ().material.SetFloat ("_blurSizeXY", value);
		} else if (Input.GetButton ("Down")) {
			// value is already within 0 to 20, so the modulo leaves it unchanged, and the check
			// below raises anything under 0 back to 0.
			value = (value - Time.deltaTime) % 20;
			if (value < 0)
				value = 0;
			transform.GetComponent<Renderer> ().material.SetFloat ("_blurSizeXY", value);
		}
	}
	
	void OnGUI () {
		GUI.TextArea (new Rect (10, 10, 200, 50), "Press the 'Up' and 'Down' arrows \nto interact with the blur plane\n" + "Current value: " + value);
	}
}
