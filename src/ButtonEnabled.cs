/*
 * Eases a UI element's scale toward startScale when draw is on, and toward zero width when it is
 * off. It uses unscaled time, so the change still runs while Time.timeScale is 0. draw starts
 * false, so the element shrinks to zero width from the start.
 */
using UnityEngine;

public class ButtonEnabled : MonoBehaviour {
	public Vector3 startScale;
	private bool draw;

	void Update()
	{
		if (draw) {
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale,startScale,Time.unscaledDeltaTime * 15);
		} else {
			GetComponent<RectTransform>().localScale = Vector3.Lerp(GetComponent<RectTransform>().localScale,new Vector3(0,startScale.y,startScale.z),Time.unscaledDeltaTime * 15);
		}
	}

	public void Draw()
	{
		// Each call flips between showing and hiding.
		draw = !draw;
	}
}
