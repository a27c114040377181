/*
 * Marks the achievement at the given list index fully complete when the player is signed in,
 * logging whether the report succeeded.
 */
using UnityEngine;
using GooglePlayGames;


public class UnlockAchivement : MonoBehaviour {

	public string[] achivements;

	void Start () {
	
	}
	
	public void Achivement(int achivementIndex) {
		if(Social.localUser.authenticated) {
			Social.ReportProgress(achivements[achivementIndex], 100, (bool success) => {
				if (success) {
					Debug.Log("You've successfully logged in");
				}
				else {
					Debug.Log("Login failed for some reason");
				}
			});
		}
	}
}
