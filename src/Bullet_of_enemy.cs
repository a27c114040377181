/*
 * Moves the object along world up at BSpeed units per second.
 */
using UnityEngine;

public class Bullet_of_enemy : MonoBehaviour {

	public float BSpeed;
	public float Damage;
	public Transform Explosion;
	
	void Start () {

	}

	void Update () {
		// Space.World keeps the movement on world up whatever the object's rotation.
		transform.Translate (Vector3.up * BSpeed * Time.deltaTime, Space.World);
	}
}
