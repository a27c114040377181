/*
 * Eases the gun's local Z rotation toward the Vertical axis times speed; input 1 with speed 30
 * targets 30 degrees.
 */
using CnControls;
using UnityEngine;

public class TankGunMove : MonoBehaviour {
	public Vector2		clamp;
	public float		smoothTime;
	public float		speed;

	void Update () {
		transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(transform.localRotation.x, transform.localRotation.y, CnInputManager.GetAxis("Vertical") * speed), Time.deltaTime * smoothTime);
	}
}
