/*
 * Runs a projectile whose flags choose how it moves and what it does on impact. Start turns it by
 * a random angle, can launch it with a force, and for plain player shells reads damage from
 * PlayerPrefs. Each frame Update spins or translates it, then casts a circle against
 * collisionMask. On a hit it goes through separate sections for gun, player, enemy and airplane
 * rounds, then a final check for layer 8. These are plain ifs and Destroy only takes effect at the
 * end of the frame, so more than one section can act on the same hit.
 */
using UnityEngine;

public class BulletPhysics : MonoBehaviour {
	public bool playerBullet = true;
	public Vector2 randomDirection;
	public bool noRigidbodyBullet;
	public float translateSpeed;
	public bool airplaneBullet;
	public int tankNumber;
	public string updateName;
	public bool gunBullet;
	public bool fireThrowerBullet;
	public Vector2 force = new Vector2(400, 50);
	public float torqueForce = 10;
	public float damage = 20;
	public LayerMask collisionMask;
	public GameObject bloodSplash;
	public GameObject explosion;
	public GameObject dirtExplosion;
	public float dirtExplosionOffset;
	public float raycastRadius = 1;
	private RaycastHit2D hit;
	private float randomHit;
	private Vector3 startRotation;

	void Start () {
		// Turns the bullet by a random angle between randomDirection.x and randomDirection.y
		// degrees; (-5, 5) spreads shots by up to 5 degrees either way.
		transform.Rotate (0, 0, Random.Range (randomDirection.x, randomDirection.y));
		if (!noRigidbodyBullet) {
			// TransformVector turns the local force into world space after the random turn, so the
			// default (400, 50) pushes mostly along the bullet's own right axis.
			GetComponent<Rigidbody2D> ().AddForce (transform.TransformVector (force));
		}
		if (playerBullet && !gunBullet && !fireThrowerBullet) {
			// The key joins tankNumber, updateName and "Update"; tankNumber 2 with updateName "X"
			// reads "2XUpdate". A missing key gives 0 damage.
			damage = PlayerPrefs.GetFloat(tankNumber + updateName + "Update");
		}
		if (gunBullet) {
			// Both bounds are ints, so this gives 0 to 99, and the check randomHit >= 25 later
			// passes for 75 of the 100 values.
			randomHit = Random.Range (0, 100);
		}
	}

	void Update ()
	{
		if (gunBullet) {
			// Gun rounds lose 20 damage per second, so a 20-damage round reaches 0 after one
			// second.
			damage -= Time.deltaTime * 20;
		}
		if (!noRigidbodyBullet) {
			GetComponent<Rigidbody2D> ().AddTorque (-Time.deltaTime * torqueForce);
		} else {
			transform.Translate (Vector3.right * Time.deltaTime * translateSpeed);
		}
		// Casts a circle of raycastRadius against collisionMask; hit is true only when a collider
		// was found.
		hit = Physics2D.CircleCast (transform.position, raycastRadius, transform.forward, raycastRadius, collisionMask);
		if (hit) {
			if (gunBullet) {
				// Gun rounds only show an explosion on tanks and do not damage them.
				if (hit.transform.GetComponent<TankEnemy> ()) {
					if (explosion) {
						Instantiate (explosion, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					}
					Destroy (gameObject);
				}
				// A gun round damages a human only when its roll was 25 or more, which is 3 rounds
				// in 4.
				if (hit.transform.GetComponent<HumanEnemy> () && randomHit >= 25) {
					hit.transform.GetComponent<HumanEnemy> ().Damage (damage);
					if (bloodSplash) {
						Instantiate (bloodSplash, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					}
					Destroy (gameObject);
				}
				if (hit.transform.gameObject.layer == 8 && dirtExplosion) {
					Instantiate (dirtExplosion, hit.point + hit.normal * dirtExplosionOffset, Quaternion.FromToRotation (Vector2.up, hit.normal));
					Destroy(gameObject);
				}
				// Hits on layer 14 spawn bloodSplash and remove the round.
				if (hit.transform.gameObject.layer == 14 && bloodSplash) {
					Instantiate (bloodSplash, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					Destroy (gameObject);
				}
			}
			// Player shells and flame rounds set off house debris and damage tanks; humans are
			// handled below.
			if (playerBullet && !gunBullet) {
				if (hit.transform.GetComponent<HouseDebris>()) {
					if (explosion) {
						Instantiate (explosion, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					}
					hit.transform.GetComponent<HouseDebris>().Explosion();
					Destroy(gameObject);
				}
				if (hit.transform.GetComponent<TankEnemy>()) {
					hit.transform.GetComponent<TankEnemy>().Damage(damage);
					if (explosion) {
						Instantiate (explosion, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					}
					Destroy(gameObject);
				}
				if (fireThrowerBullet) {
					if (hit.transform.GetComponent<HumanEnemy> ()) {
						// If a flame round's damage is at least the target's remaining health,
						// Burn is called instead of Damage; damage 20 against health 15 calls
						// Burn.
						if (damage >= hit.transform.GetComponent<HumanEnemy> ().health) {
							hit.transform.GetComponent<HumanEnemy> ().Burn ();
						} else {
							hit.transform.GetComponent<HumanEnemy> ().Damage (damage);
						}
						if (explosion) {
							Instantiate (explosion, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
						}
						Destroy (gameObject);
					}
				}else if (hit.transform.GetComponent<HumanEnemy> ()) {
					hit.transform.GetComponent<HumanEnemy> ().Damage (damage);
					if (explosion) {
						Instantiate (explosion, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					}
					Destroy (gameObject);
				}
			}
			else if (!gunBullet) {
				// Rounds that are neither player nor gun rounds damage the t_34 found above the
				// hit collider.
				if (hit.transform.GetComponentInParent<t_34> ()) {
					hit.transform.GetComponentInParent<t_34> ().Damage (damage);
					if (explosion) {
						Instantiate (explosion, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					}
					Destroy (gameObject);
				}
				if (hit.transform.gameObject.layer == 8 && dirtExplosion) {
					Instantiate (dirtExplosion, hit.point + hit.normal * dirtExplosionOffset, Quaternion.FromToRotation (Vector2.up, hit.normal));
					Destroy(gameObject);
				}
			}
			// Airplane rounds hit debris, tanks and humans. Unlike player shells, they do not call
			// Explosion on debris.
			if (airplaneBullet && !gunBullet) {
				if (hit.transform.GetComponent<HouseDebris>()) {
					if (explosion) {
						Instantiate (explosion, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					}
					Destroy(gameObject);
				}
				if (hit.transform.GetComponent<TankEnemy>()) {
					hit.transform.GetComponent<TankEnemy>().Damage(damage);
					if (explosion) {
						Instantiate (explosion, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					}
					Destroy(gameObject);
				}
				if (hit.transform.GetComponent<HumanEnemy>()) {
					hit.transform.GetComponent<HumanEnemy>().Damage(damage);
					if (explosion) {
						Instantiate (explosion, new Vector3 (hit.point.x, hit.point.y, 0f), Quaternion.FromToRotation (Vector2.up, hit.normal));
					}
					Destroy(gameObject);
				}
			}
			// Applies to every round type: a hit on layer 8 always removes the round, and spawns
			// dirt only when dirtExplosion is set.
			if (hit.transform.gameObject.layer == 8) {
				if (dirtExplosion) {
					Instantiate (dirtExplosion, hit.point + hit.normal * dirtExplosionOffset, Quaternion.FromToRotation (Vector2.up, hit.normal));
				}
				Destroy(gameObject);
			}
		}
	}
}
