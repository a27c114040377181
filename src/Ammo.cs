/*
 * Works as an ammo pickup: when a collider tagged PlayerCollider enters the trigger, it adds
 * addAmmo to the t_34 above that collider, plays the pickup clip, and removes parent once the clip
 * has finished.
 */
using UnityEngine;

public class Ammo : MonoBehaviour {
	public GameObject parent;
	public int addAmmo = 4;
	public AnimationClip ammoPickupClip;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "PlayerCollider") {
			other.GetComponentInParent<t_34> ().currentAmmo += addAmmo;
			GetComponent<Animation> ().Play (ammoPickupClip.name);
			// Waits for the clip's length so the pickup animation can play out before parent is
			// removed.
			DestroyObject (parent, ammoPickupClip.length);
		}
	}
}
