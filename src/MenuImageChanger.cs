/*
 * Cycles menu backgrounds: shows a random image and slowly scales it toward newScale. After
 * fadeTime, Fade drives the overlay to normalColor. Once the overlay is nearly opaque, Unfade
 * waits unfadeTime, shows the next image at startScale and fades back toward fadeColor. Check
 * re-arms the cycle. All timing uses unscaled time, so it runs even when timeScale changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuImageChanger : MonoBehaviour {

	public RectTransform[] images;
	public Image fade;
	public Color normalColor;
	public Color fadeColor;
	private int currentImage;
	public float fadeTime = 15;
	public float unfadeTime = 2;
	public Vector3 startScale;
	public Vector3 newScale;
	public float smoothScale;
	public float fadeSmooth;
	private bool fading;
	private bool check;
	// Use this for initialization
	void Start () {
		currentImage = Random.Range (0, images.Length);
		foreach(RectTransform image in images){
			image.gameObject.SetActive (false);
		}
		images [currentImage].gameObject.SetActive (true);
		Invoke (("Fade"),fadeTime);
	}
	
	// Update is called once per frame
	void Update () {
		images [currentImage].localScale = Vector3.Lerp (images [currentImage].localScale, newScale, Time.unscaledDeltaTime * smoothScale);
	
		if (fading) {
			fade.color = Color.Lerp (fade.color, normalColor, Time.unscaledDeltaTime * fadeSmooth);
		} else {
			// Fading back runs at a third of the fade-in rate.
			fade.color = Color.Lerp (fade.color, fadeColor, (Time.unscaledDeltaTime * fadeSmooth) / 3);
		}

		// check latches so Unfade is queued once per cycle; Check clears it unfadeTime after
		// Unfade.
		if (fade.color.a >= 0.999f && !check) {
			check = true;
			Invoke (("Unfade"),unfadeTime);
		}
	}

	void Fade() {
		fading = true;
	}

	void Unfade() {
		fading = false;
		Invoke (("Check"),unfadeTime);
		// Wraps to the first image after the last one.
		if (currentImage == images.Length - 1) {
			currentImage = 0;
		} else {
			currentImage++;
		}
		foreach(RectTransform image in images){
			image.gameObject.SetActive (false);
			image.localScale = startScale;
		}
		images [currentImage].gameObject.SetActive (true);
	}

	void Check() {
		check = false;
		Invoke (("Fade"),fadeTime);
	}
}
