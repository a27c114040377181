/*
 * Pushes, and on start damages, everything on the layer mask inside a circle of the given radius.
 * The collider list is refreshed each frame while playing and on render in the editor, so
 * Explosion() and the delayed DoubleExplosion() act on the latest overlap. With explosionOnStart,
 * HumanEnemy loses a fixed 20 health, TankEnemy and optionally t_34 take explosionDamage, and
 * HouseDebris can be broken.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ExplosionForce2D: MonoBehaviour {
	
	public bool destroyDebris;
	public float explosionDamage = 5;
	public bool damagePlayer = true;
	
	public float radius;
	public bool debug;
	
	public float force = 500;
	public bool explosionOnStart;
	public bool doubleExplosion;
	public float doubleExplosionForce = 500;
	
	public LayerMask layerMask;
	public Collider2D[] colliders;
	
	void Start () {
		// The list is filled here so the start blast uses the overlap at the spawn position before
		// Update first runs.
		colliders = Physics2D.OverlapCircleAll(transform.position, radius, layerMask.value);
		
		if(explosionOnStart && Application.isPlaying) {
			if(doubleExplosion) {
				// The second push fires 0.05 s later, against the colliders found by then, using
				// doubleExplosionForce.
				Invoke("DoubleExplosion", .05f);
			}
			foreach(Collider2D nearbyObject in colliders) { 
				if(nearbyObject.GetComponent<Rigidbody2D>()) {
					// The direction is the normalized offset from the centre, so every body gets
					// the same push whatever its distance; a body at (3,4) from the centre is
					// pushed along (0.6,0.8) times force.
					nearbyObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(nearbyObject.transform.position.x - transform.position.x, nearbyObject.transform.position.y - transform.position.y).normalized * force);
				}
				if(nearbyObject.GetComponent<HumanEnemy>()) {
					nearbyObject.GetComponent<HumanEnemy>().health -= 20;
				}
				if(nearbyObject.GetComponent<TankEnemy>()) {
					nearbyObject.GetComponent<TankEnemy>().Damage(explosionDamage);
				}
				if(nearbyObject.GetComponent<t_34>() && damagePlayer) {
					nearbyObject.GetComponent<t_34>().Damage(explosionDamage);
				}
				if(destroyDebris && nearbyObject.GetComponent<HouseDebris>()) {
					nearbyObject.GetComponent<HouseDebris>().Explosion();
				}
			}
		}
	}
	
	void OnRenderObject() {
		if(!Application.isPlaying) {
			colliders = Physics2D.OverlapCircleAll(transform.position, radius, layerMask.value);
		}
	}
	
	void Update () {
		if(Application.isPlaying) {
			colliders = Physics2D.OverlapCircleAll(transform.position, radius, layerMask.value);
		}
	}
	
	public void Explosion() {
		if(Application.isPlaying) {
			foreach(Collider2D nearbyObject in colliders) { 
				if(nearbyObject.GetComponent<Rigidbody2D>()) {
					nearbyObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(nearbyObject.transform.position.x - transform.position.x, nearbyObject.transform.position.y - transform.position.y).normalized * force);
				}
			}
		}
	}
	
	void DoubleExplosion() {
		if(Application.isPlaying) {
			foreach(Collider2D nearbyObject in colliders) { 
				if(nearbyObject.GetComponent<Rigidbody2D>()) {
					nearbyObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(nearbyObject.transform.position.x - transform.position.x, nearbyObject.transform.position.y - transform.position.y).normalized * doubleExplosionForce);
				}
			}
		}
	}
	
	void OnDrawGizmos() {
		if (debug){
			Gizmos.DrawWireSphere(transform.position, radius);
		}
	}
}
