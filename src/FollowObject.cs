/*
 * Each physics step, copies position from the first object tagged tagName, which is looked up
 * until found. Each enabled axis takes the target's coordinate plus offset, a locked axis takes
 * lockPosition, and any other axis keeps its start value. Rotation is copied as well when
 * followRotation is set.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour {
	public Transform camera;

	public string tagName;

	public bool followRotation;
	public bool lockX;
	public bool lockY;
	public bool lockZ;

	public Vector3 lockPosition;

	public Vector3 offset;

	public bool x;
	public bool y;
	public bool z;

	Vector3 newPosition;

	void Start () {
		newPosition = transform.position;
	}
	
	void FixedUpdate () {
		if(camera == null && GameObject.FindGameObjectWithTag(tagName)) {
			camera = GameObject.FindGameObjectWithTag(tagName).transform;
		}
		if(camera) {
		if(followRotation) {
			transform.rotation = camera.rotation;
		}
		if(x) {
			newPosition.x = camera.position.x + offset.x;
		} else {
			if(lockX) {
				newPosition.x = lockPosition.x;
			}
		}
		if(y) {
			newPosition.y = camera.position.y + offset.y;
		} else {
			if(lockY) {
				newPosition.y = lockPosition.y;
			}
		}
		if(z) {
			newPosition.z = camera.position.z + offset.z;
		} else {
			if(lockZ) {
				newPosition.z = lockPosition.z;
			}
		}
			transform.position = newPosition;
		}
	}
}
