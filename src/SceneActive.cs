/*
 * Instantiates the sceneObjects one by one, each at its own stored position and rotation,
 * activeTime seconds apart, then turns itself off. Example: activeTime 1 with three objects spawns
 * them near 1 s, 2 s and 3 s.
 */
using UnityEngine;

public class SceneActive : MonoBehaviour {
    private float nextActiveTime;
    public float activeTime;
    public GameObject[] sceneObjects;
    int currentObject = 0;

    void Awake () {
        nextActiveTime = activeTime;
    }

    void FixedUpdate () {
        if (currentObject < sceneObjects.Length) {
            if (Time.time >= nextActiveTime) {
                nextActiveTime = activeTime + Time.time;
                Instantiate(sceneObjects[currentObject], sceneObjects[currentObject].transform.position, sceneObjects[currentObject].transform.rotation);
                currentObject = currentObject + 1;
            }
        }
        // Disabling stops FixedUpdate once every object has spawned, and immediately when the
        // array is empty.
        if (currentObject >= sceneObjects.Length) {
            enabled = false;
        }
    }
}
