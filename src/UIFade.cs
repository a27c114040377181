/*
 * Once Fading is set, lerps the chosen Text, Image and RawImage toward normalColor, then after
 * fadeDelay switches them toward fadeColor. The lerps use unscaled delta time, so colours keep
 * moving while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFade : MonoBehaviour {
	public bool		text = true;
	public bool 	image; 
	public bool		rawImage; 

	public bool		Fading;

	public float 	fadeSmooth = 4;
	public float 	fadeDelay = 2.5f;
	public 			Color normalColor;
	public 			Color fadeColor;

	public bool		normalColorOnAwake;

	bool			fade;
	/// <summary>
	/// Ensures Fade is scheduled only once; neither it nor fade is ever reset.
	/// </summary>
	bool			check;

	void Start () {
		// Snaps colours to normalColor at start, before any fading.
		if (normalColorOnAwake) {
			if (text) {
				GetComponent<Text>().color = normalColor;
			}
			if (image) {
				GetComponent<Image>().color = normalColor;
			}
			if (rawImage) {
				GetComponent<RawImage>().color = normalColor;
			}
		}
	}

	void Update () {
		if (!check && Fading) {
			check = true;
			// The delay is fadeDelay times the time scale at this moment; 2.5 with timeScale 1
			// gives 2.5 s.
			Invoke("Fade", fadeDelay * Time.timeScale);
		}
		
		if(Fading) {
			if (!fade) {
				if (text) {
					GetComponent<Text>().color = Color.Lerp(GetComponent<Text>().color, normalColor, fadeSmooth * Time.unscaledDeltaTime);
				}
				if (image) {
					GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, normalColor, fadeSmooth * Time.unscaledDeltaTime);
				}
				if (rawImage) {
					GetComponent<RawImage>().color = Color.Lerp(GetComponent<RawImage>().color, normalColor, fadeSmooth * Time.unscaledDeltaTime);
				}
			}
			else {
				if (text) {
					GetComponent<Text>().color = Color.Lerp(GetComponent<Text>().color, fadeColor, fadeSmooth * Time.unscaledDeltaTime);
				}
				if (image) {
					GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, fadeColor, fadeSmooth * Time.unscaledDeltaTime);
				}
				if (rawImage) {
					GetComponent<RawImage>().color = Color.Lerp(GetComponent<RawImage>().color, fadeColor, fadeSmooth * Time.unscaledDeltaTime);
				}
			}
		}
	}

	public void StartFading () {
		Fading = true;
	}

	void Fade () {
		fade = true;
	}
}
