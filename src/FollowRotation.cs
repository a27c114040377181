/*
 * Copies the target's rotation onto this object every frame.
 */
using UnityEngine;

public class FollowRotation : MonoBehaviour {
public Transform target;

	void Start () {
	
	}
	
	void Update () {
		transform.rotation = target.rotation;
	}
}
