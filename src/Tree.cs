/*
 * In Start, gives a placed tree one random uniform size, an optional horizontal mirror and a
 * random depth.
 */
using UnityEngine;

public class Tree : MonoBehaviour {

    public bool randomInverse;
    public Vector2 randomScale;
    public Vector2 zRandom;
    private float newScale;
    private int inverse;

    void Start () {
        newScale = Random.Range(randomScale.x, randomScale.y);
        
        if (randomInverse) {
            // Range with int bounds excludes the maximum, so this yields 0 or 1, an even chance of
            // mirroring.
            inverse = Random.Range(0, 2);
        }

        if (inverse == 1) {
            transform.localScale = new Vector3(-newScale, newScale, 1);
        } else {
            transform.localScale = new Vector3(newScale, newScale, 1);
        }

        // A random z within zRandom places the tree at a random depth.
        transform.position = new Vector3(transform.position.x, transform.position.y, Random.Range(zRandom.x, zRandom.y));
    }
}
