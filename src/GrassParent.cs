using UnityEngine;

/// <summary>
/// Shows the grass object only while saved DetailEnabled equals 1.
/// </summary>
public class GrassParent : MonoBehaviour {
	public GameObject grass;

	void LateUpdate(){
		if(PlayerPrefs.GetInt("DetailEnabled") == 1){
			grass.SetActive(true);
		} else {
			grass.SetActive(false);
		}
	}
}
