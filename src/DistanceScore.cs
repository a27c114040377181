/*
 * Tracks how far the player has moved from where it first left this trigger and keeps a best
 * distance for each map. The start position is captured on the first trigger exit. Distance counts
 * only while the player is outside the trigger and alive, and maxDistance only grows. The best is
 * mirrored to the mapName + MaxScore PlayerPrefs key, and the distance achievements are reported
 * while the local user is authenticated.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceScore : MonoBehaviour {
	
	public GameManager gameManager;
	public GameObject player;
	public string mapName;
	
	public string youText = "Пройдено метров:";
	public Text scoreText;
	public float maxDistance;
	public float currentDistance;
	public Vector3 startPosition;
	
	bool startPosSaved;
	bool saveScore;
	
	float maxScore;
	
	void Start () {
		maxScore = PlayerPrefs.GetFloat(mapName + "MaxScore");
	}

	void Update () {
		gameManager.scoreText.text = "Пройдено метров: " + Mathf.Round(maxDistance);
		if(player == null) {
			player = GameObject.FindGameObjectWithTag("Player");
		}

		// The best follows the current run as soon as the run passes it, so it can be saved
		// mid-run.
		if(maxScore < maxDistance) {
			maxScore = maxDistance;
		}
		if(startPosSaved && saveScore && player.GetComponent<t_34>().health > 0) {
			// This is straight-line distance, not path length: moving back toward the start lowers
			// currentDistance but never maxDistance.
			currentDistance = Vector3.Distance(startPosition, player.transform.position);
			if(currentDistance > maxDistance) {
				maxDistance = currentDistance;
			}
		}
		scoreText.text = youText + " " + Mathf.Round(maxDistance) + " / " + Mathf.Round(maxScore);
		if(maxScore > PlayerPrefs.GetFloat(mapName + "MaxScore")) {
			PlayerPrefs.SetFloat(mapName + "MaxScore", maxScore);
		}
		
		if(maxScore >= 2000f && (Social.localUser.authenticated)){
	                Social.ReportProgress("ACHIEVEMENT_ID_DISTANCE_2000", 100.0, (bool success) => {
	                    if(success) {
	                        Debug.Log("You've successfully logged in");
	                    } else {
	                        Debug.Log("Login failed for some reason");
	                    }
	                });
		}
		if(maxScore >= 5000f && (Social.localUser.authenticated)){
	                Social.ReportProgress("ACHIEVEMENT_ID_DISTANCE_5000", 100.0, (bool success) => {
	                    if(success) {
	                        Debug.Log("You've successfully logged in");
	                    } else {
	                        Debug.Log("Login failed for some reason");
	                    }
	                });
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "PlayerCollider") {
			// Re-entering the trigger pauses counting until the player leaves it again.
			saveScore = false;
		}
	}
	void OnTriggerExit2D(Collider2D other) {
		if(other.tag == "PlayerCollider") {
			if(!startPosSaved) {
				startPosition = player.transform.position;
				startPosSaved = true;
			}
			saveScore = true;
		}
	}
}
