/*
 * Stand-in for Unity's ads service (UnityEngine.Advertisements). No ad network can be reached here:
 * an ad is always ready, and Show plays it to its end at once, answering Finished.
 */
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool IsReady() { return true; }

		public static void Show(string placementId, ShowOptions showOptions) {
			Debug.Log("Ad shown: " + placementId);
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
