/*
 * Editor switch: ticking deletePrefs outside play mode clears all PlayerPrefs on the next render
 * and then unticks itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PlayerPrefsDelete : MonoBehaviour
{

	public bool deletePrefs;

	void OnRenderObject() {
		if( !Application.isPlaying && deletePrefs) {
			PlayerPrefs.DeleteAll();
			deletePrefs = false;
		}
	}
}
