/*
 * Loads the named scene synchronously, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewBehaviourScript : MonoBehaviour {

	public void LoadScene(string sceneName) {
		SceneManager.LoadScene (sceneName);
	}
}
