/*
 * While a collider tagged PlayerCollider stays in the trigger and its parent Rigidbody2D is moving
 * fast enough, spawns bloodParticle at this object, at most once per bloodInterval.
 */
using UnityEngine;

public class BloodTrigger : MonoBehaviour {
	public GameObject bloodParticle;
	private float bloodTime;
	public float bloodInterval = 0.7f;

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.tag == "PlayerCollider") {
			// sqrMagnitude > 3 means a speed above about 1.73 units per second. bloodTime starts
			// at 0, so the first spawn is not delayed.
			if (other.gameObject.GetComponentInParent<Rigidbody2D> ().velocity.sqrMagnitude > 3 && Time.time > bloodTime) {
				bloodTime = Time.time + bloodInterval;
				Instantiate (bloodParticle, this.transform.position, this.transform.rotation);
			}
		}
	}
}
