// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), written from this project's callers: it is not Unity's.
// No network: a placement loads when Advertisement.hasAds is on, and every answer comes on a later frame (Engine.Later).
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		// whether Unity Ads has an ad to give
		public static bool hasAds = true;
		static readonly HashSet<string> ready = new HashSet<string> ();

		static Advertisement () {
			Engine.onReset += () => hasAds = true;
		}

		// loads the game's placements
		public static void Initialize (string gameId) {
			ready.Clear ();
			load ("video");
			load ("rewardedVideo");
		}

		static void load (string placementId) {
			bool filled = hasAds;
			Engine.Later (() => {
				if (filled) {
					ready.Add (placementId);
				}
			});
		}

		public static bool IsReady (string placementId) {
			return ready.Contains (placementId);
		}

		// the player watches it to its end on a later frame, and the next one loads
		public static void Show (string placementId, ShowOptions options = null) {
			if (!ready.Remove (placementId)) {
				return;
			}
			Debug.Log ("Unity Ads: " + placementId + " shown");
			Engine.Later (() => {
				if (options != null && options.resultCallback != null) {
					options.resultCallback (ShowResult.Finished);
				}
				load (placementId);
			});
		}
	}
}
