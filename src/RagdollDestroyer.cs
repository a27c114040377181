/*
 * Cleans up a ragdoll in stages using timers. After ignorePlayerTime its colliders stop colliding
 * with the player's. After destroyColliderTime they are all disabled. After destroyTime the whole
 * object is destroyed.
 */
using UnityEngine;
 
public class RagdollDestroyer : MonoBehaviour {

    public float destroyColliderTime = 15;
    public float ignorePlayerTime = 3;
    public float destroyTime = 20;
 
    void Start () {
        Invoke("DestroyCollider", destroyColliderTime);
        Invoke("IgnorePlayer", ignorePlayerTime);
        Destroy(gameObject, destroyTime);
    }
    
    void DestroyCollider() {
        foreach (Collider2D collider in gameObject.GetComponentsInChildren<Collider2D>()) {
            collider.enabled = false;
        }
    }
    
    void IgnorePlayer() {
        foreach (Collider2D col1 in GetComponentsInChildren<Collider2D>()) {
            // Pairs every ragdoll collider with every collider under the parent of the object
            // tagged Player, so the whole player rig is ignored.
            foreach (Collider2D col2 in GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponentsInChildren<Collider2D>()) {
                Physics2D.IgnoreCollision(col1, col2);
            }
        }
    }
}
