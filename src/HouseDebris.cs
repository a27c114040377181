/*
 * Breaks a house into debris once, either on contact with a fast player collider or through
 * Explosion, guarded by the destroyed flag. Each piece becomes non-kinematic, is unparented and is
 * destroyed after 8 seconds. DetachCollider, scheduled 3 seconds later, disables the colliders of
 * remaining pieces.
 */
using UnityEngine;

public class HouseDebris : MonoBehaviour {
	/// <summary>
	/// When this flag is set, trigger contact is ignored and only Explosion breaks the house.
	/// </summary>
	public bool explosionCollider;
	public GameObject[] debris;
	public GameObject debrisParticle;

	private bool destroyed;

	void OnTriggerEnter2D(Collider2D collider){
		if(!explosionCollider && collider.tag == "PlayerCollider" && collider.gameObject){
			// sqrMagnitude 3 corresponds to a speed of about 1.73 units per second.
			if(collider.gameObject.GetComponentInParent<Rigidbody2D>().velocity.sqrMagnitude >= 3 && !destroyed){
				destroyed = true;

				foreach(GameObject piece in debris){
					piece.GetComponent<Rigidbody2D>().isKinematic = false;

					// Unparenting lets each piece move and be destroyed on its own.
					piece.transform.parent = null;
					Destroy(piece, 8);

					Invoke("DetachCollider", 3);
				}

				GetComponent<BoxCollider2D>().enabled = false;

				Instantiate(debrisParticle, transform.position, transform.rotation);
				GetComponent<AudioSource>().Play();
			}
		}
	}

	public void Explosion(){
		if(!destroyed){
			destroyed = true;
			
			foreach(GameObject piece in debris){
				if(piece){
					piece.GetComponent<Rigidbody2D>().isKinematic = false;
					
					piece.transform.parent = null;
					
				}

				Destroy(piece, 8);
				
				Invoke("DetachCollider", 3);
			}
			
			GetComponent<Collider2D>().enabled = false;
			
			Instantiate(debrisParticle, transform.position, transform.rotation);
			GetComponent<AudioSource>().Play();
		}
	}

	void DetachCollider(){
		foreach(GameObject piece in debris){
			if(piece){
				piece.GetComponent<Collider2D>().enabled = false;
			}
		}
	}
}
