/*
 * Makes a dropped crate sway and break on landing. Every randomTime seconds, RandomRotation picks
 * a new target z. Update eases animObject toward that target and applies it as torque to the
 * Rigidbody2D. The first collision with layer 8 spawns spawnObject once, starts the crate destroy
 * animation and destroys the crate after destroyTime.
 */
using UnityEngine;

public class SupportDrop : MonoBehaviour {

    public Transform animObject;
    public GameObject spawnObject;
    public AnimationClip crateDestroy;

    public float randomTime = 0.5f;
    public float smoothTime = 4;
    public float destroyTime = 1;
    public Vector2 rotationClamp;

    bool random;

    float newZ;

    bool destroy;

    bool spawn;

    void Start () {

    }

    void Update () {
        animObject.rotation = Quaternion.Lerp(animObject.rotation, Quaternion.Euler(animObject.rotation.x, animObject.rotation.y, newZ), Time.deltaTime * smoothTime);

        // random stays true while a RandomRotation call is pending, so only one Invoke is queued
        // at a time.
        if (!random) {
            random = true;
            Invoke("RandomRotation", randomTime);
        }

        GetComponent<Rigidbody2D>().AddTorque(Time.deltaTime * newZ * 4);

        if (destroy) {
            // Once the crate has landed, the destroy clip is requested every frame until the
            // object is gone.
            GetComponent<Animation>().Play(crateDestroy.name);
        }
    }

    void RandomRotation () {
        random = false;
        newZ = Random.Range(rotationClamp.x, rotationClamp.y);
    }

    void OnCollisionEnter2D (Collision2D other) {
        if (other.gameObject.layer == 8) {
            destroy = true;
            // spawn stops a second spawn when another layer-8 contact happens before the crate is
            // destroyed.
            if (!spawn) {
                Instantiate(spawnObject, transform.position, spawnObject.transform.rotation);
                spawn = true;
            }
            Destroy(gameObject, destroyTime);
        }
    }
}
