/*
 * Squashes a grass sprite to half its starting height while the Player-tagged object is within 10
 * units. Otherwise the sprite eases back to the scale saved in Start.
 */
using UnityEngine;

public class GrassObject : MonoBehaviour {
	public Transform player;
	public float changeTime = 0.15f;

	private Vector3 startScale;
	private float currentTime;

	void Start(){
		startScale = transform.localScale;
	}

	void LateUpdate () {
		// Looks up the Player by tag each frame until one is found.
		if(player == null && GameObject.FindGameObjectWithTag("Player")){
			player = GameObject.FindGameObjectWithTag("Player").transform;
		}

		if(player){
			if(Vector3.Distance(transform.position, player.position) < 10){
				transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(transform.localScale.x, startScale.y / 2, 1), Time.deltaTime * 3);
			} else {
				transform.localScale = Vector3.Lerp(transform.localScale, startScale, Time.deltaTime * 3);
			}
		}
	}
}
