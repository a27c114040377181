/*
 * Health pickup that triggers when a player collider enters and its t_34 has health above 0 but
 * below startHealth. It adds addHealth, plays the pickup clip and destroys the parent once the
 * clip ends.
 */
using UnityEngine;

public class Health : MonoBehaviour {
	public GameObject parent;
	public AnimationClip healthPickupClip;
	public float addHealth = 60; 

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "PlayerCollider" && other.GetComponentInParent<t_34>().health < other.GetComponentInParent<t_34>().startHealth && other.GetComponentInParent<t_34>().health > 0){
			// No cap is applied: health 90 of 100 plus 60 gives 150.
			other.GetComponentInParent<t_34>().health += addHealth;

			GetComponent<Animation>().Play(healthPickupClip.name);
			
			Destroy(parent, healthPickupClip.length);
		}
	}
}
