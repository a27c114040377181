/*
 * Moves the object right by a fixed step on every physics tick, and between two times scheduled in
 * Awake it drops bombs at an interval and points the camera follower at its own target. Awake
 * schedules FlyStart, FlyEnd and the object's destruction, and looks up the tagged main camera and
 * spawn point. FlyStart sets the shared fly flag and can spawn bombSpawner at the
 * AirplaneTransform object. FlyEnd gives the camera back to the object tagged CameraTarget.
 * Objects tagged MainCamera (with Camera2DFollow) and AirplaneTransform must exist when Awake
 * runs.
 */
using UnityEngine;
using UnityStandardAssets._2D;

public class Airplane : MonoBehaviour {
	public GameObject bombSpawner;
	public Transform cameraTarget;
	public Transform bombTransform;
	public float flyStart;
	public float flyTime;
	public float speed;
	public GameObject bomb;
	public float bombInterval;
	private bool bombTime;
	private float nextBomb;
	private bool fly;
	private Camera2DFollow camera;
	private Transform airplaneTransform;

	void Awake()
	{
		Invoke ("FlyStart", flyStart);
		Invoke ("FlyEnd", flyTime);
		// Removes the object 2 seconds after FlyEnd runs; with flyTime 5 it is destroyed at 7
		// seconds.
		Destroy (gameObject, flyTime + 2);
		camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera2DFollow> ();
		airplaneTransform = GameObject.FindGameObjectWithTag ("AirplaneTransform").transform;
	}

	void FixedUpdate()
	{
		// The step is not scaled by time, so speed is in units per physics tick, and the object
		// moves before fly is set too.
		transform.Translate (speed, 0, 0);
		if (fly) {
			// nextBomb starts at 0, so the first bomb drops on the first tick after FlyStart and
			// then every bombInterval seconds.
			if (Time.time >= nextBomb) {
				nextBomb = Time.time + bombInterval;
				Instantiate (bomb, bombTransform.position, bombTransform.rotation);
			}
			// fly never goes back to false, so this check is what stops the camera being sent to
			// cameraTarget after FlyEnd destroys it.
			if (cameraTarget) {
				camera.target = cameraTarget;
			}
		}
	}

	void FlyStart()
	{
		fly = true;
		if (bombSpawner) {
			Instantiate (bombSpawner, airplaneTransform.position, airplaneTransform.transform.rotation);
		}
	}

	void FlyEnd()
	{
		if (cameraTarget) {
			DestroyObject (cameraTarget.gameObject);
			camera.target = GameObject.FindGameObjectWithTag("CameraTarget").transform;
		}
	}
}
