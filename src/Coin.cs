/*
 * Gives a spawned coin a rounded random value and a launch force, then removes its rigidbody once
 * the spawn clip has played. On the first hit by a player collider whose t_34 health is above 0,
 * it adds the value to the GameManager score and the saved total, then destroys the parent after
 * the pickup clip ends.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	public GameManager gameManager;
	public GameObject parent;
	
	public Vector2 randomCoinsRange = new Vector2(25, 35);
	
	public Rigidbody2D rigidbody;
	
	public Vector2 forceX;
	public float forceY;
	
	public AnimationClip coinSpawnClip;
	public AnimationClip coinPickupClip;
	
	public Vector2 randomForce;
	
	bool collected = false;
	
	float randomCoins;
	
	void Start () {
		// The random float is rounded, so the default 25..35 range gives whole values: 29.6
		// becomes 30.
		randomCoins = Mathf.Round(Random.Range(randomCoinsRange.x, randomCoinsRange.y));
		if(gameManager == null) {
			gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		}
		
		randomForce = new Vector2(Random.Range(forceX.x, forceX.y), forceY);
		
		rigidbody.AddForce(transform.TransformVector(randomForce));
		
		Invoke("KinematicPhysics", coinSpawnClip.length);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "PlayerCollider" && other.GetComponentInParent<t_34>().health > 0 && !collected) {
		// This is set before scoring, so a second collider entering during the pickup clip adds
		// nothing.
		collected = true;
			gameManager.coinScore += randomCoins;
			PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins") + randomCoins);
			GetComponent<Animation>().Play(coinPickupClip.name);
			Destroy(parent, coinPickupClip.length);
		}
	}
	
	void KinematicPhysics() {
		Destroy(rigidbody);
	}
}
