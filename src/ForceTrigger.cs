/*
 * Declares empty Start and Update methods and adds no behaviour.
 */
using UnityEngine;

public class ForceTrigger : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
