/*
 * Each frame, casts a ray of length distance straight down from this object and moves target to
 * the hit point. If nothing is hit, target stays where it was.
 */
using UnityEngine;

public class CatepillarRaycast : MonoBehaviour {
	public Transform target;
	public float distance;
	public RaycastHit2D hit;

	void Start () {

	}
                          
	void Update () {
		hit = Physics2D.Raycast (transform.position, Vector3.down, distance);
		if (hit) {
			target.position = hit.point;
		}
	}
}
