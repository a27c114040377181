using UnityEngine;

public class IgnoreCollision2D : MonoBehaviour {

	// Use this for initialization
	void Start () {
		foreach (Collider2D col1 in GetComponentsInChildren<Collider2D>()) {
			foreach (Collider2D col2 in GetComponentsInChildren<Collider2D>()) {
				Physics2D.IgnoreCollision(col1, col2);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
