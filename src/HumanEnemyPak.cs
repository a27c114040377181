/*
 * Animates crew on a TankEnemy, playing the shot clip once per tank fireRate, and swaps itself for
 * a ragdoll once the tank's health is zero.
 */
using UnityEngine;

public class HumanEnemyPak : MonoBehaviour {

	public TankEnemy pak;
	public GameObject ragdoll;
	public AnimationClip shot;
	public AnimationClip idle;
	private float nextShot;
	private bool dead;
	private bool playing;

	// Use this for initialization
	void Start () {
		nextShot = Time.time + pak.fireRate - shot.length;
	}
	
	// Update is called once per frame
	void Update () {
		if (!dead) {
			if (Time.time > nextShot) {
				if (!playing) {
					GetComponent<Animation>().Play(shot.name);
					Invoke(("Shot"), shot.length);
					playing = true;
				}
				nextShot = Time.time + pak.fireRate;
			}
		} else {
			Die();
		}
		
		// dead is set after the branch above, so Die runs on the frame after health reaches zero.
		if (pak.health <= 0) {
			dead = true;
		}
	}

	void Shot(){
		GetComponent<Animation> ().Play (idle.name);
		playing = false;
	}
	public void Die() {
		Instantiate (ragdoll, transform.position, transform.transform.rotation);
		DestroyObject (gameObject);
	}
}
