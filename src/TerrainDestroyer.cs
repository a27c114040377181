/*
 * When a collider on layerIndex enters the trigger, optionally asks every GameManager spawner to
 * spawn, then destroys that collider's parent; the scene needs an object tagged GameManager.
 */
using UnityEngine;

public class TerrainDestroyer : MonoBehaviour {
	public GameManager			gameManager;
	
	public bool					spawnIfTrigged;
	public int					layerIndex = 8;

	void Awake () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.layer == layerIndex) {
			if (spawnIfTrigged) {
				foreach (EnemySpawner enemySpawner in gameManager.enemySpawners) {
					enemySpawner.Spawn();
				}
			}
			DestroyObject(other.transform.parent.gameObject);
		}
	}
}
