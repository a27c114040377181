/*
 * Keeps the camera offset.x ahead of the Player-tagged object in its travel direction and offset.y
 * above it. FindPlayer snaps it there at once; Update then eases toward that spot each frame.
 */
using UnityEngine;

public class camera2D : MonoBehaviour {

	public bool faceLeft;

	public float damping = 1.5f;
	//Position to the right of the player 
	public Vector2 offset = new Vector2 (2f, 1f);

	private Transform player;
	private int lastX;
	
	void Start () {
		//Make sure offset is always positive
		offset = new Vector2(Mathf.Abs(offset.x), offset.y);
		FindPlayer(faceLeft);
	}
	
	public void FindPlayer(bool playerFaceLeft){
		player = GameObject.FindGameObjectWithTag("Player").transform;
		lastX = Mathf.RoundToInt(player.position.x);
		if (playerFaceLeft){
			transform.position = new Vector3 (player.position.x - offset.x, player.position.y + offset.y, transform.position.z);
		}else{
			transform.position = new Vector3 (player.position.x + offset.x, player.position.y + offset.y, transform.position.z);
		}
	}
	
	void Update () {
		if (player){
			int currentX = Mathf.RoundToInt(player.position.x);
			// Comparing rounded x means sub-unit motion never flips the side; an unchanged x keeps
			// the last direction.
			if (currentX > lastX) faceLeft = false; else if (currentX < lastX) faceLeft = true;
			lastX = Mathf.RoundToInt(player.position.x);
			
			Vector3 target;
			if (faceLeft){
				target = new Vector3 (player.position.x - offset.x, player.position.y + offset.y*1, transform.position.z);
			}else{
				target = new Vector3 (player.position.x + offset.x, player.position.y + offset.y*1, transform.position.z);
			}

			// Closes damping times frame time of the gap each frame: 1.5 × 0.02 closes 3
			// percent.
			transform.position = Vector3.Lerp(transform.position, target, damping * Time.deltaTime);
		}
	}

}
