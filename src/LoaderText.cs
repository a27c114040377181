/*
 * Shows one randomly chosen object from text and hides the rest.
 */
using UnityEngine;

public class LoaderText : MonoBehaviour {

	public GameObject[] text;
	public int randomText;

	// Use this for initialization
	void Start () {
		// The int Random.Range excludes 3, so it picks 0, 1 or 2; text needs at least three
		// entries.
		randomText = Random.Range (0, 3);
		foreach(GameObject textObject in text){
			textObject.SetActive(false);
		}
		text [randomText].SetActive (true);
	}

}
