/*
 * Animates crew on a TankEnemy: plays the shot clip once per tank fireRate until the tank's health
 * reaches zero. Then it plays the exit clip once, spawns humanSpawner just before the clip ends
 * and destroys itself. Shot returns the crew to idle unless the exit clip is playing.
 */
using UnityEngine;

public class HumanEnemyMarder : MonoBehaviour {

	public TankEnemy marder;
	public GameObject humanSpawner;
	public AnimationClip shot;
	private float nextShot;
	public AnimationClip idle;
	public AnimationClip exit;
	private bool dead;
	private bool enemy;
	private bool playing;

	// Use this for initialization
	void Start () {
		// The first shot clip starts shot.length earlier than one full fireRate period.
		nextShot = Time.time + marder.fireRate - shot.length;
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
					nextShot = Time.time + marder.fireRate;
				}
		} else {
			if (!enemy) {
				GetComponent<Animation>().Play(exit.name);
				// Spawns 0.02 s before the clip ends, ahead of the destroy scheduled at
				// exit.length.
				Invoke(("Enemy"),exit.length - 0.02f);
				enemy = true;
			}
			DestroyObject(gameObject, exit.length);
		}

		if (marder.health <= 0) {
			dead = true;
		}
	}
	
	void Enemy(){
		Instantiate (humanSpawner, transform.position, humanSpawner.transform.rotation);
	}

	void Shot(){
		if (!GetComponent<Animation>().IsPlaying(exit.name)) {
			GetComponent<Animation>().Play(idle.name);
			playing = false;
		}
	}
}
