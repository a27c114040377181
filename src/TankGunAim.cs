/*
 * Each frame casts a ray along the gun's right axis up to distance; on a hit the target sprite
 * eases to the hit point at depth zOffset and toward normalColor, otherwise it stays put and fades
 * toward fadeColor.
 */
using UnityEngine;

public class TankGunAim : MonoBehaviour {
	public float			zOffset = -1;
	public float			smoothTime = 5;
	public float			distance = 60;

	public RaycastHit2D		hit;

	public SpriteRenderer	target;
	public Color			normalColor;
	public Color			fadeColor;
	public LayerMask		layerMask;

	void Start () {

	}

	void Update () {
		hit = Physics2D.Raycast(transform.position, transform.right, distance, layerMask);
		if (hit.collider != null) {
			target.transform.position = Vector3.Lerp(target.transform.position, new Vector3(hit.point.x, hit.point.y, zOffset), Time.deltaTime * smoothTime);
			target.color = Color.Lerp(target.color, normalColor, Time.deltaTime * smoothTime);
		}
		else {
			target.color = Color.Lerp(target.color, fadeColor, Time.deltaTime * smoothTime);
		}
	}
}
