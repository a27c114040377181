/*
 * Spawns random prefabs onto surfaces found by a downward raycast, for a limited time, then
 * destroys itself. Start registers the spawner with the GameManager. It schedules StopSpawn after
 * spawnTime and self-destruction after twice that. In one-time mode it places a single prefab and
 * destroys the spawner at once. Otherwise FixedUpdate, every spawnRate seconds while spawn is
 * true, moves the spawner to a random local offset and casts down. If the hit lies on layer 8 it
 * places a prefab there; on a miss it calls Spawn for one more try.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {

    /// <summary>
    /// Last raycast result. Its point and normal decide where a prefab goes and, with
    /// prefabToHitAngle, how the prefab is turned.
    /// </summary>
    private RaycastHit2D hit;

    public float distance = 10;
    public float spawnTime = 2;
    public float spawnRate = 0.05f;
    public bool parentIsHit;
    public bool prefabToHitAngle;
    public bool spawn = true;
    public bool spawnOneTime;

    public LayerMask raycastMask;
    /// <summary>
    /// Half-extents of the random offset box: x is drawn from [-randomPosition.x, randomPosition.x]
    /// and y likewise. RandomPosition holds the offset last picked.
    /// </summary>
    public Vector2 randomPosition;
    public Vector2 RandomPosition;
    public float offset;
    public GameObject[] prefabs;

    public float nextSpawn;
    public int randomPrefab;
    private Quaternion newRotation;
    
    private GameManager manager;

    void Start () {
        manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        manager.enemySpawners.Add(this);
        
        // Initial cast from the current position, used by the one-time placement below.
        hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector2.down), distance, raycastMask);
        
        Invoke("StopSpawn", spawnTime);
        // Example: with spawnTime 2, spawning stops at 2 s and the spawner is destroyed at 4 s.
        Destroy(gameObject, spawnTime * 2);

        if (prefabToHitAngle) {
            // Turns the prefab so its up axis follows the surface normal.
            newRotation = Quaternion.FromToRotation(Vector2.up, hit.normal);
        } else {
            newRotation = prefabs[randomPrefab].transform.rotation;
        }

        if (spawnOneTime) {
            randomPrefab = Random.Range(0, prefabs.Length);
            // The offset pushes the prefab away from the hit point along the surface normal.
            Instantiate(prefabs[randomPrefab], hit.point + hit.normal * offset, newRotation);
            Destroy(gameObject);
        }
    }

    void FixedUpdate () {
        if (spawn) {
            if (Time.time > nextSpawn) {
                if (!spawnOneTime) {
                    nextSpawn = Time.time + spawnRate;

                    RandomPosition = new Vector2(Random.Range(-randomPosition.x, randomPosition.x), Random.Range(-randomPosition.y, randomPosition.y));
                    transform.localPosition = new Vector2(RandomPosition.x, RandomPosition.y);
                    
                    randomPrefab = Random.Range(0, prefabs.Length);
                    
                    hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector2.down), distance, raycastMask);
                    
                    if (prefabToHitAngle) {
                        newRotation = Quaternion.FromToRotation(Vector2.up, hit.normal);
                    } else {
                        newRotation = prefabs[randomPrefab].transform.rotation;
                    }
                    
                    // Places a prefab only when the ray hit something on layer 8. With parentIsHit
                    // the clone becomes a child of what was hit, so it moves with it.
                    if (hit && hit.transform.gameObject.layer == 8) {
                        GameObject clone = Instantiate(prefabs[randomPrefab], hit.point + hit.normal * offset, newRotation);
                        if (parentIsHit) {
                            clone.transform.parent = hit.transform;
                        }
                    } else {
                        // On a miss, Spawn retries once at a new random position in the same step.
                        // If that also misses, nothing spawns this step.
                        Spawn();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps as one FixedUpdate spawn, but without parenting and without a further retry.
    /// </summary>
    public void Spawn () {
        RandomPosition = new Vector2(Random.Range(-randomPosition.x, randomPosition.x), Random.Range(-randomPosition.y, randomPosition.y));
        transform.localPosition = new Vector2(RandomPosition.x, RandomPosition.y);
        
        randomPrefab = Random.Range(0, prefabs.Length);
        
        hit = Physics2D.Raycast(transform.position, transform.TransformDirection(Vector2.down), distance, raycastMask);
        
        if (prefabToHitAngle) {
            newRotation = Quaternion.FromToRotation(Vector2.up, hit.normal);
        } else {
            newRotation = prefabs[randomPrefab].transform.rotation;
        }
        
        if (hit && hit.transform.gameObject.layer == 8) {
            Instantiate(prefabs[randomPrefab], hit.point + hit.normal * offset, newRotation);
        }
    }

    void StopSpawn () {
        spawn = false;
    }
}
