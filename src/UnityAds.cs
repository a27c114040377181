/*
 * Shows a rewarded video when one is ready, else a not-ready dialog; a finished view adds 500
 * stored coins, a failed one opens an error dialog.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {

	public Dialog failedAds;
	public Dialog noReadyAds;

	public void ShowAd() {
		if (Advertisement.IsReady()) {
			Advertisement.Show("rewardedVideo", new ShowOptions {
				resultCallback = HandleAdResult
			});
		} else {
			noReadyAds.OpenDialog();
		}
	}
	
	/// <summary>
	/// Skipped views change nothing.
	/// </summary>
	void HandleAdResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			PlayerPrefs.SetFloat("CollectedCoins", PlayerPrefs.GetFloat("CollectedCoins") + 500);
			break;
		case ShowResult.Failed:
			failedAds.OpenDialog ();
			break;
		}
	}
}
