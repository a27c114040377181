/*
 * Drives an enemy tank: each frame it circle-casts forward for a target with a t_34 component and
 * fires on a fireRate cooldown. As health drops past middleHealth and lowHealth it swaps which
 * mesh set is visible and spawns smoke, then fire, one time each. At zero health it schedules
 * Explosion. The bool latches keep every effect, coin and death sequence from repeating on later
 * frames. With pak set, death also kills the linked humanPak and humanEnemyPak, drops pakObject
 * and removes the parent soon after, and a PlayerCollider trigger takes the PakDestroy route
 * instead.
 */
using UnityEngine;

public class TankEnemy : MonoBehaviour {
	public float								health = 60;
	public float								middleHealth = 40;
	public float								lowHealth = 20;
	/// <summary>
	/// Selects between the two death routes in Update, Explosion and the trigger handler.
	/// </summary>
	public bool									pak;

	public HumanEnemyPak						humanPak;
	public HumanEnemy							humanEnemyPak;
	public GameObject							pakObject;

	public GameObject							coin;
	public GameObject							playerBlock;
	public float								explosionDelay;

	public GameObject[]							fullHealthSprites;
	public GameObject[]							middleHealthSprites;
	public GameObject[]							lowHealthSprites;

	public GameObject							smokeParticle;
	public GameObject							fireParticle;
	public GameObject							explosionParticle;
	public GameObject							bigSmokeParticle;
	public Transform							smokePosition;
	public Transform							firePosition;

	/// <summary>
	/// Latches so each health-stage effect spawns only on the first frame that stage is reached.
	/// </summary>
	bool										middleHealthParticles;
	bool										lowHealthParticles;
	bool										deadParticles;

	//enemy detector
	public LayerMask							AIRaycastMask;
	public Transform							raycastTransform;
	public float								raycastDistance = 20;
	public float								raycastRadius = 3;
	//enemy gun
	public GameObject							bullet;
	public GameObject							shotParticle;
	public Transform							bulletTransform;
	public float								fireRate = 2;
	[HideInInspector]
	public float								nextShot;

	RaycastHit2D								hit;


	/// <summary>
	/// Set by the first loot spawn so coin and debris appear once, whichever death route runs.
	/// </summary>
	bool										coinSpawn;
	/// <summary>
	/// Set when a death sequence starts, since health stays at or below zero on every later frame
	/// and would otherwise reschedule it.
	/// </summary>
	bool										ifExplosion;

	void Start () {
		nextShot = fireRate;
	}

	void Update () {
		// Sweeps a circle of raycastRadius along raycastTransform.forward; only colliders on
		// AIRaycastMask can be hit.
		hit = Physics2D.CircleCast(raycastTransform.position, raycastRadius, raycastTransform.forward, raycastDistance, AIRaycastMask);
		// Fires only while this tank is alive, the hit has a t_34 in its parents whose health is
		// above zero, and the cooldown has passed; e.g. fireRate 2 and a shot at Time.time 5 block
		// the next one until after 7.
		if (hit && health > 0 && hit.transform.gameObject.GetComponentInParent<t_34>() && Time.time > nextShot && hit.transform.gameObject.GetComponentInParent<t_34>().health > 0) {
			nextShot = Time.time + fireRate;
			Instantiate(bullet, bulletTransform.position, bulletTransform.rotation);
			Instantiate(shotParticle, bulletTransform.position, bulletTransform.rotation);
		}

		// Both stage checks run every frame; below lowHealth the middle block runs first and the
		// low block then overrides the renderers, so with defaults 40 and 20, health 15 shows the
		// low set and has spawned both smoke and fire once.
		if (health <= middleHealth) {
			foreach (GameObject fullHealth in fullHealthSprites) {
				fullHealth.GetComponent<MeshRenderer>().enabled = false;
			}
			foreach (GameObject middleHealth in middleHealthSprites) {
				middleHealth.GetComponent<MeshRenderer>().enabled = true;
			}
			foreach (GameObject lowHealth in lowHealthSprites) {
				lowHealth.GetComponent<MeshRenderer>().enabled = false;
			}

			if (!middleHealthParticles) {
				Instantiate(smokeParticle, smokePosition.position, smokePosition.rotation);
				middleHealthParticles = true;
			}
		}

		if (health <= lowHealth) {
			foreach (GameObject fullHealth in fullHealthSprites) {
				fullHealth.GetComponent<MeshRenderer>().enabled = false;
			}
			foreach (GameObject middleHealth in middleHealthSprites) {
				middleHealth.GetComponent<MeshRenderer>().enabled = false;
			}
			foreach (GameObject lowHealth in lowHealthSprites) {
				lowHealth.GetComponent<MeshRenderer>().enabled = true;
			}

			if (!lowHealthParticles) {
				Instantiate(fireParticle, firePosition.position, firePosition.rotation);
				lowHealthParticles = true;
			}
		}
		// Health is clamped to zero; the non-pak route waits explosionDelay, while the pak route
		// explodes after 0.1 s and kills the linked humans at once.
		if (health <= 0) {
			if (!pak) {
				health = 0;
				if (!ifExplosion) {
					Invoke("Explosion", explosionDelay);
					ifExplosion = true;
				}
			}

			if (pak) {
				health = 0;
				if (!ifExplosion) {
					Invoke("Explosion", 0.1f);
					humanPak.Die();
					humanEnemyPak.health = 0;
					ifExplosion = true;
				}
			}
		}
	}

	/// <summary>
	/// No clamp or alive check, so a negative amount raises health.
	/// </summary>
	public void Damage (float damage) {
		health -= damage;
	}

	/// <summary>
	/// Spawns coin, pakObject and big smoke once, kills the linked humans and removes the parent
	/// after 0.1 s, with no explosion particle.
	/// </summary>
	void PakDestroy () {
		health = 0;

		if (!coinSpawn) {
			Instantiate(coin, transform.position, coin.transform.rotation);
			Instantiate(pakObject, transform.position, transform.rotation);
			Instantiate(bigSmokeParticle, transform.position, bigSmokeParticle.transform.rotation);
			coinSpawn = true;
		}

		humanPak.Die();
		humanEnemyPak.health = 0;
		DestroyObject(transform.parent.gameObject, 0.1f);
	}

	/// <summary>
	/// Leaves a wreck showing the low-health meshes, turns off its own and playerBlock's colliders
	/// so nothing collides with it, and destroys the parent after 40 s.
	/// </summary>
	void Explosion () {
		if (!pak) {
			if (!coinSpawn) {
				Instantiate(coin, transform.position, coin.transform.rotation);
				coinSpawn = true;
			}
			foreach (GameObject fullHealth in fullHealthSprites) {
				fullHealth.GetComponent<MeshRenderer>().enabled = false;
			}
			foreach (GameObject middleHealth in middleHealthSprites) {
				middleHealth.GetComponent<MeshRenderer>().enabled = false;
			}
			foreach (GameObject lowHealth in lowHealthSprites) {
				lowHealth.GetComponent<MeshRenderer>().enabled = true;
			}

			if (!deadParticles) {
				Instantiate(explosionParticle, transform.position, explosionParticle.transform.rotation);
				Instantiate(bigSmokeParticle, transform.position, bigSmokeParticle.transform.rotation);
				deadParticles = true;
			}

			GetComponent<Collider2D>().enabled = false;
			playerBlock.GetComponent<Collider2D>().enabled = false;
			DestroyObject(transform.parent.gameObject, 40);
		}

		// Spawns loot and the explosion once, then removes the parent after 0.1 s.
		if (pak) {
			health = 0;

			if (!coinSpawn) {
				Instantiate(coin, transform.position, coin.transform.rotation);
				Instantiate(pakObject, transform.position, transform.rotation);
				Instantiate(explosionParticle, transform.position, explosionParticle.transform.rotation);
				Instantiate(bigSmokeParticle, transform.position, bigSmokeParticle.transform.rotation);
				coinSpawn = true;
			}
			DestroyObject(transform.parent.gameObject, 0.1f);
		}
	}

	//pak obiects
	void OnTriggerEnter2D(Collider2D other) {
		// Setting ifExplosion here also stops Update from scheduling Explosion on the next frame,
		// since health is now zero.
		if (pak && other.gameObject.tag == "PlayerCollider") {
			health = 0;
			if (!ifExplosion) {
				PakDestroy();
				ifExplosion = true;
			}
		}
	}
}
