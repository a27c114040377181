/*
 * Runs an enemy soldier that circle-casts ahead and, while a t_34 with health above zero is in
 * range, fires bullets at a fixed rate and throws grenades at random intervals. Update does the
 * work each frame: scan, then shoot, then the death checks. Timed steps run by name through
 * Invoke: ThrowGrenade then Grenade, Idle after each shot, and BurningDead once burning starts.
 * Damage and Burn are the entry points from outside. Burn sends Update into a burning branch that
 * tints meshes, drifts the body and keeps firing without a target. Each way of dying spawns a
 * ragdoll and a coin, then destroys this object.
 */
using UnityEngine;

public class HumanEnemy : MonoBehaviour {

	public float health = 20;
	public GameObject player;
	public GameObject weapon;
	public GameObject ragdoll;
	public GameObject burningRagdoll;
	public Color burningColor;
	/// <summary>
	/// Time.time after which the next bullet may fire.
	/// </summary>
	private float nextShot;
	public float raycastDistance = 60;
	public LayerMask AIRaycastMask;
	public Transform raycastTransform;
	public float raycastRadius = 3;
	private RaycastHit2D hit;
	public AnimationClip idle;
	public AnimationClip shot;
	public GameObject bullet;
	public float fireRate = 0.15f;
	public GameObject grenade;
	public GameObject shotParticle;
	/// <summary>
	/// True from the moment a throw is scheduled until ThrowGrenade runs. While true, Update
	/// schedules no second throw and Idle does nothing.
	/// </summary>
	private bool throwingGrenade;
	/// <summary>
	/// Public switch for grenades as a whole; separate from the private throwingGrenade flag.
	/// </summary>
	public bool ThrowingGrenade = true;
	/// <summary>
	/// Minimum (x) and maximum (y) seconds drawn by Random.Range before each throw.
	/// </summary>
	public Vector2 grenadeRate = new Vector2(2,3);
	public AnimationClip throwGrenade;
	public GameObject[] deadSounds;
	public GameObject coin;
	public Transform bulletTransform;
	public Transform grenadeTransform;
	/// <summary>
	/// Seconds between starting the throw clip and spawning the grenade.
	/// </summary>
	public float grenadeTime = 1.24f;
	private bool grenadeSpawn;
	public GameObject bloodExplosionParticle;
	public bool burning;
	public GameObject fireParticle;
	public AnimationClip burningDead;
	/// <summary>
	/// Set on the first burning frame so the particle and the BurningDead timer are set up only
	/// once.
	/// </summary>
	private bool burnParticle;
	public GameObject burningParticle;
	/// <summary>
	/// Set on the first sighting and never cleared here, so the delay before the first shot happens
	/// once.
	/// </summary>
	private bool shooting;

	// Use this for initialization
	void Start () {
		nextShot = fireRate;
		GetComponent<Animation> ().CrossFade (idle.name);
	}
	
	// Update is called once per frame
	void Update () {


		// hit is false when nothing on AIRaycastMask lies within raycastDistance along
		// raycastTransform.forward.
		hit = Physics2D.CircleCast (raycastTransform.position, raycastRadius, raycastTransform.forward, raycastDistance, AIRaycastMask); //the basic raycast
	
		// Reacts only when the hit object or one of its parents has a t_34 component. A burning
		// enemy skips this whole attack branch.
		if (hit && health > 0 && !burning && hit.transform.GetComponentInParent<t_34>()) { //hit check
			if (ThrowingGrenade && !throwingGrenade && !burning){ //throw grenade chance
				throwingGrenade = true;
				// A random delay is picked for each throw; with grenadeRate (2,3) the throw comes
				// 2 to 3 seconds after it is scheduled.
				Invoke("ThrowGrenade",Random.Range(grenadeRate.x, grenadeRate.y));
			}
			if (!shooting){
				shooting = true;
				// The first sighting delays the first shot by fireRate, e.g. 0.15 s.
				nextShot = Time.time + fireRate;
				Idle();
			}

			// A shot needs the cooldown passed, the target alive and the throw clip not playing.
			if (Time.time > nextShot && hit.transform.gameObject.GetComponentInParent<t_34>().health > 0 && !GetComponent<Animation>().IsPlaying(throwGrenade.name)) { //shooting
				nextShot = Time.time + fireRate;
				// Stop then Play restarts the shot clip even if it is mid-play; Idle is queued for
				// when the clip ends.
				GetComponent<Animation> ().Stop ();
				GetComponent<Animation> ().Play (shot.name);
				Invoke ("Idle", GetComponent<Animation> () [shot.name].length);

				Instantiate(bullet, bulletTransform.position, bulletTransform.rotation);
				Instantiate(shotParticle, bulletTransform.position, bulletTransform.rotation);
			}

		}

		if (health <= 0 && !burning) { //death
			health = 0;
			Instantiate (ragdoll, transform.position, transform.rotation);
			// Random.Range on ints excludes the upper bound, so any index into deadSounds can be
			// chosen.
			Instantiate(deadSounds[Random.Range(0,deadSounds.Length)], transform.position, transform.rotation);
			Instantiate (coin, transform.position, coin.transform.rotation);
			DestroyObject (gameObject);
		}


		if (burning) { //burining dead
			if (health <= 0) {
				GameObject ragdoll = Instantiate (burningRagdoll, transform.position, transform.rotation);
				Instantiate(deadSounds[Random.Range(0,deadSounds.Length)], transform.position, transform.rotation);
				foreach(MeshRenderer mesh in ragdoll.GetComponentsInChildren<MeshRenderer> ()){
					mesh.material.color = burningColor;
				}
				Instantiate (coin, transform.position, coin.transform.rotation);
				DestroyObject (gameObject);
			}

			foreach(MeshRenderer mesh in gameObject.GetComponentsInChildren<MeshRenderer> ()){
				// The lerp factor is 20 * deltaTime, about 0.33 per frame at 60 fps, so the colour
				// reaches burningColor within a few frames.
				mesh.material.color = Color.Lerp (mesh.material.color, burningColor, 20 * Time.deltaTime);
			}
			if (!burnParticle) {
				GameObject burnParticleType = Instantiate (burningParticle, transform.position, transform.rotation);
				burnParticleType.transform.parent = transform;
				// The delay is divided by 0.7 to match the 0.7 playback speed set below: a 1.4 s
				// clip ends the enemy after 2 s.
				Invoke("BurningDead", burningDead.length / 0.7f);
				burnParticle = true;
			}
			transform.Translate (transform.TransformDirection (Vector3.left) * 1.5f * Time.deltaTime);
			GetComponent<Animation> ().Play (burningDead.name);
			GetComponent<Animation> ()[burningDead.name].speed =  0.7f;
			// While burning it keeps firing at fireRate with no target check.
			if (Time.time > nextShot) {
				nextShot = Time.time + fireRate;
				Instantiate(bullet, bulletTransform.position, bulletTransform.rotation);
				Instantiate(shotParticle, bulletTransform.position, bulletTransform.rotation);
			}
		}
	}

	/// <summary>
	/// Only lowers health; Update handles the death on its next run.
	/// </summary>
	public void Damage(float damage){ //damage when hit by a bullet
		health -= damage;
	}

	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "PlayerCollider") {
			// A squared speed above 5 (speed above about 2.24) kills at once.
			if (other.gameObject.GetComponentInParent<Rigidbody2D> ().velocity.sqrMagnitude > 5) {
				health = 0;
				// A non-burning enemy is left for Update's death branch. A burning one is finished
				// here, and clearing enabled keeps later trigger calls from spawning more ragdolls
				// before the destroy takes effect.
				if (burning && enabled) {
					GameObject ragdoll = Instantiate (burningRagdoll, transform.position, transform.rotation);
					foreach(MeshRenderer mesh in ragdoll.GetComponentsInChildren<MeshRenderer> ()){
						mesh.material.color = burningColor;
					}
					Instantiate (coin, transform.position, coin.transform.rotation);
					DestroyObject (gameObject);
					enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Clearing the flag lets Update schedule the next throw while this one plays out.
	/// </summary>
	void ThrowGrenade(){ //throw grenade + spawn
		if (!burning) {
			GetComponent<Animation> ().Play (throwGrenade.name);
			Invoke ("Grenade", grenadeTime);
			throwingGrenade = false;
		}
	}

	void Grenade(){
		// Checked again because Burn may be called during grenadeTime.
		if (!burning) {
			Instantiate (grenade, grenadeTransform.position, grenadeTransform.rotation);
		}
	}

	public void Burn(){
		burning = true;
		//set burn
	}

	void BurningDead(){
		// Same spawns as the burning death in Update, but without a death sound.
		GameObject ragdoll = Instantiate (burningRagdoll, transform.position, transform.rotation);
		foreach(MeshRenderer mesh in ragdoll.GetComponentsInChildren<MeshRenderer> ()){
			mesh.material.color = burningColor;
		}
		Instantiate (coin, transform.position, coin.transform.rotation);
		DestroyObject (gameObject);
	}

	void Idle(){ //idle + throwgrenade fix
		if (!throwingGrenade) {
			GetComponent<Animation> ().Play (idle.name);
		}
	}


}
