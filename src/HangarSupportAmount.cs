using UnityEngine;

public class HangarSupportAmount : MonoBehaviour {
	public string supportName;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<UnityEngine.UI.Text>().text = string.Empty + PlayerPrefs.GetFloat(supportName);
	}
}
