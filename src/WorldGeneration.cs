/*
 * Builds an endless strip of terrain. Awake spawns a random first chunk with its skybox and
 * starting spawners, then GenerateTerrain reinvokes itself every 0.2 s, placing each chunk at
 * terrainPivot, which each new chunk's TerrainPrefab moves forward. FixedUpdate stops generation
 * once the camera is more than 200 units from the pivot. It restarts generation, and moves the
 * block and terrainDestroyer to their markers, once the camera is back within 200.
 */
using UnityEngine;

public class WorldGeneration : MonoBehaviour {
	public GameObject		camera;
	public GameObject		skybox;
	public GameObject		enemySpawner;
	public GameObject		startAmmoSpawner;
	public GameObject		startHealthSpawner;
	public GameObject		ammoSpawner;
	public GameObject		healthSpawner;
	public GameObject		treeSpawner;
	public GameObject[] 	terrain;
	public GameObject		blockPosition;
	public GameObject		block;
	public GameObject		terrainDestroyerSpawner;
	public GameObject		terrainDestroyer;
	private bool			terrainGenerated;
	public int				randomTerrain;

	public GameObject 		terrainPivot;
	public int				lastRandomTerrain;
	public bool				generation = true;

	void Awake () {
		if (camera == null) {
			camera = GameObject.FindGameObjectWithTag("MainCamera");
		}
		// Integer Random.Range excludes the maximum, so the index is 0 to 3 and terrain needs at
		// least four entries.
		randomTerrain = Random.Range(0,4);
		lastRandomTerrain = randomTerrain;

		GameObject generateTerrain = Instantiate(terrain[randomTerrain], transform.position, transform.rotation);
		generateTerrain.transform.parent = transform;
			
		GameObject skyboxObj = Instantiate(skybox, transform.position, transform.rotation);
		skyboxObj.transform.parent = generateTerrain.transform;
		
		// Spawner offsets are in this object's local axes, 250 or 375 along and 100 up.
		Instantiate(enemySpawner, transform.position + transform.TransformDirection(new Vector2(250, 100)), transform.rotation);
		Instantiate(startAmmoSpawner, transform.position + transform.TransformDirection(new Vector2(375, 100)), transform.rotation);
		Instantiate(startHealthSpawner, transform.position + transform.TransformDirection(new Vector2(375, 100)), transform.rotation);
		Instantiate(treeSpawner, transform.position + transform.TransformDirection(new Vector2(250, 100)), transform.rotation);

		// GenerateTerrain and UpdateInt are scheduled together, so the index picked each round is
		// promoted to lastRandomTerrain for the next.
		Invoke("GenerateTerrain", 0.2f);
		Invoke("UpdateInt", 0.2f);
	}

	void GenerateTerrain () {
		if (generation == true) {
			// Picks the type for the next round but spawns the one picked last round; the chunk
			// spawned now reads randomTerrain in its TerrainPrefab to choose the pivot where that
			// next type will go.
			randomTerrain = Random.Range(0,4);
			GameObject generateTerrain = Instantiate(terrain[lastRandomTerrain], terrainPivot.transform.position, transform.rotation);
			generateTerrain.transform.parent = transform;
			
			GameObject skyboxObj = Instantiate(skybox, terrainPivot.transform.position, transform.rotation);
			skyboxObj.transform.parent = generateTerrain.transform;
			Instantiate(enemySpawner, terrainPivot.transform.position + terrainPivot.transform.TransformDirection(new Vector2(250, 100)), transform.rotation);
			Instantiate(ammoSpawner, terrainPivot.transform.position + terrainPivot.transform.TransformDirection(new Vector2(250, 100)), transform.rotation);
			Instantiate(healthSpawner, terrainPivot.transform.position + terrainPivot.transform.TransformDirection(new Vector2(250, 100)), transform.rotation);
			Instantiate(treeSpawner, terrainPivot.transform.position + terrainPivot.transform.TransformDirection(new Vector2(250, 100)), transform.rotation);

			Invoke("GenerateTerrain", 0.2f);
			Invoke("UpdateInt", 0.2f);
		}
	}

	void UpdateInt () {
		lastRandomTerrain = randomTerrain;
	}

	void FixedUpdate () {
		// Strict comparisons mean a distance of exactly 200 changes nothing.
		if (Vector3.Distance(camera.transform.position, terrainPivot.transform.position) > 200 && camera != null) {
			generation = false;
		}
		if (Vector3.Distance(camera.transform.position, terrainPivot.transform.position) < 200 && camera != null) {
			// Keeps the block and terrainDestroyer on their markers every physics step while the
			// camera is in range.
			block.transform.position = blockPosition.transform.position;
			terrainDestroyer.transform.position = terrainDestroyerSpawner.transform.position;
			// A new GenerateTerrain chain is scheduled only when generation had been stopped.
			if (!generation) {
				Invoke("GenerateTerrain", 0.2f);
				Invoke("UpdateInt", 0.2f);
			}
			generation = true;
		}
	}
}
