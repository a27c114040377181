/*
 * Activates the Google Play Games platform on Awake, starts sign-in and logs whether it succeeded.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GooglePlayAuthenticate : MonoBehaviour {

	void Awake () {
		GooglePlayGames.PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
		if (success) {
				Debug.Log("You've successfully logged in");
			} else {
				Debug.Log("Login failed for some reason");
			}
		});
	}
}
