/*
 * Provides LoadScene, which replaces the current scene with the one named by sceneName through
 * SceneManager.LoadScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Change : MonoBehaviour
{
	public void LoadScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}
}
