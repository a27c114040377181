/*
 * Turns an enemy part about the Z axis toward the Player-tagged object and disables itself when
 * its enemy's health is zero. It searches for the player again whenever player is null.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour {

	public GameObject player;
	public Vector2 rotationClamp;
	public float smooth;
	private Quaternion newRotation;
	public TankEnemy tankEnemy;
	public HumanEnemy humanEnemy;

	// Use this for initialization
	void Start () {
		if (player == null) {
			player = GameObject.FindGameObjectWithTag ("Player");
		}
	}

	void LateUpdate () {

		if (player == null) {
			player = GameObject.FindGameObjectWithTag ("Player");
		}

		if (player) {
			// The health checks apply only when exactly one of tankEnemy and humanEnemy is set.
			if (tankEnemy && !humanEnemy) {
				if (tankEnemy.health <= 0) {
					enabled = false;
				}
			}
			if (humanEnemy && !tankEnemy) {
				if (humanEnemy.health <= 0) {
					enabled = false;
				}
			}
			newRotation = Quaternion.LookRotation (transform.position - player.transform.position);
			// Zeroing x and y leaves a rotation about Z only, with z held within rotationClamp.
			// Quaternion.Lerp normalizes the result it assigns.
			newRotation.x = 0;
			newRotation.y = 0;
			newRotation.z = Mathf.Clamp (newRotation.z, rotationClamp.x, rotationClamp.y);
			transform.rotation = Quaternion.Lerp (transform.rotation, newRotation, Time.deltaTime * smooth);
		}
	}
}
