/*
 * After spawnDelay, casts downward from this object and places the prefab chosen by the
 * CurrentTank pref at the hit point, raised offset along the surface normal, then destroys itself.
 */
using UnityEngine;

public class PlayerSpawn : MonoBehaviour {

	public float spawnDelay = 0.05f;
	public bool prefabToHitAngle;
	public LayerMask raycastMask;
	public float offset;
	public GameObject[] prefabs;
	private RaycastHit2D hit;
	public int randomPrefab;
	private Quaternion newRotation;

	// Use this for initialization
	void Start () {
		Invoke (("Spawn"),spawnDelay);
	}
	
	void Spawn () {

		// If nothing on raycastMask is hit, point and normal stay zero and the prefab is placed at
		// the origin.
		hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector2.down), Mathf.Infinity, raycastMask);


		if (prefabToHitAngle) {
		
			// Turns the prefab's up to match the ground normal, so a 10° slope tilts it 10°.
			newRotation = Quaternion.FromToRotation (Vector2.up, hit.normal);
		
		} else {
		
			// CurrentTank reads 0 when unset, so the first prefab is used.
			newRotation = prefabs [PlayerPrefs.GetInt ("CurrentTank")].transform.rotation;
		
		}
      
		Instantiate (prefabs[PlayerPrefs.GetInt ("CurrentTank")], hit.point + hit.normal * offset, newRotation);
		DestroyObject (gameObject);
	}
}
