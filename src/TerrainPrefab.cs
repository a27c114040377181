/*
 * An activeTerrain chunk gives WorldGeneration the pivot from terrainPivotsRight at its
 * randomTerrain index, where the next chunk will spawn.
 */
using UnityEngine;

public class TerrainPrefab : MonoBehaviour {
	public GameObject[] 	terrainPivotsRight;
	public WorldGeneration	worldGeneration;
	public bool				activeTerrain;

	void Start () {
		worldGeneration = FindObjectOfType<WorldGeneration>().GetComponent<WorldGeneration>();
		if (activeTerrain) {
			worldGeneration.terrainPivot = terrainPivotsRight[worldGeneration.randomTerrain];
			activeTerrain = false;
		}
	}

	void Update () {
	}
}
