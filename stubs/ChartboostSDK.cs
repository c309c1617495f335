// Stand-in for the Chartboost SDK (ChartboostSDK), written from this project's callers: it is not Chartboost's.
// No network: a cache gives an ad when Chartboost.hasAds is on, and every answer comes on a later frame (Engine.Later).
using System;
using UnityEngine;

namespace ChartboostSDK {

	public enum CBLocation { Default }

	public enum CBImpressionError { NoAdFound }

	public enum CBClickError { Internal }

	public enum CBMediation { AdMob }

	public static class Chartboost {
		// whether Chartboost has an ad to give
		public static bool hasAds = true;
		static bool initialized;
		static bool autoCacheAds;
		static bool interstitialCached;
		static bool rewardedVideoCached;

		static Chartboost () {
			Engine.onReset += () => hasAds = true;
		}

		public static event Action<bool> didInitialize;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation> didClickInterstitial;
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
		public static event Action<CBLocation> didDismissMoreApps;
		public static event Action<CBLocation> didCloseMoreApps;
		public static event Action<CBLocation> didClickMoreApps;
		public static event Action<CBLocation> didCacheMoreApps;
		public static event Func<CBLocation, bool> shouldDisplayMoreApps;
		public static event Action<CBLocation> didDisplayMoreApps;
		public static event Action<CBLocation, CBClickError> didFailToRecordClick;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation> didClickRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didDisplayRewardedVideo;

		public static event Action<CBLocation> didCacheInPlay;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInPlay;
		public static event Action didPauseClickForConfirmation;
		public static event Action<CBLocation> willDisplayVideo;

		public static void CreateWithAppId (string appId, string appSignature) {
			initialized = true;
			interstitialCached = false;
			rewardedVideoCached = false;
			Engine.Later (() => raise (didInitialize, true));
		}

		public static bool isInitialized () {
			return initialized;
		}

		public static void setAutoCacheAds (bool autoCache) {
			autoCacheAds = autoCache;
		}

		public static void setMediation (CBMediation mediation, string version) {
		}

		public static void trackInAppGooglePlayPurchaseEvent (string title, string description, string price, string currency, string productID, string purchaseData, string purchaseSignature) {
			Debug.Log ("Chartboost: purchase tracked: " + productID);
		}

		public static void cacheInterstitial (CBLocation location) {
			bool filled = hasAds;
			Engine.Later (() => {
				interstitialCached |= filled;
				if (filled) {
					raise (didCacheInterstitial, location);
				} else if (didFailToLoadInterstitial != null) {
					didFailToLoadInterstitial (location, CBImpressionError.NoAdFound);
				}
			});
		}

		public static bool hasInterstitial (CBLocation location) {
			if (!interstitialCached && autoCacheAds) {
				cacheInterstitial (location);
			}
			return interstitialCached;
		}

		// the player closes it on a later frame
		public static void showInterstitial (CBLocation location) {
			if (!interstitialCached) {
				return;
			}
			interstitialCached = false;
			Debug.Log ("Chartboost: interstitial shown");
			Engine.Later (() => {
				if (shouldDisplayInterstitial != null && shouldDisplayInterstitial (location)) {
					raise (didDisplayInterstitial, location);
					Engine.Later (() => {
						raise (didCloseInterstitial, location);
						raise (didDismissInterstitial, location);
					});
				}
			});
			if (autoCacheAds) {
				cacheInterstitial (location);
			}
		}

		public static void cacheRewardedVideo (CBLocation location) {
			bool filled = hasAds;
			Engine.Later (() => {
				rewardedVideoCached |= filled;
				if (filled) {
					raise (didCacheRewardedVideo, location);
				} else if (didFailToLoadRewardedVideo != null) {
					didFailToLoadRewardedVideo (location, CBImpressionError.NoAdFound);
				}
			});
		}

		public static bool hasRewardedVideo (CBLocation location) {
			if (!rewardedVideoCached && autoCacheAds) {
				cacheRewardedVideo (location);
			}
			return rewardedVideoCached;
		}

		// the player watches it to its end on a later frame
		public static void showRewardedVideo (CBLocation location) {
			if (!rewardedVideoCached) {
				return;
			}
			rewardedVideoCached = false;
			Debug.Log ("Chartboost: rewarded video shown");
			Engine.Later (() => {
				if (shouldDisplayRewardedVideo != null && shouldDisplayRewardedVideo (location)) {
					raise (didDisplayRewardedVideo, location);
					Engine.Later (() => {
						if (didCompleteRewardedVideo != null) {
							didCompleteRewardedVideo (location, 5000);
						}
						raise (didCloseRewardedVideo, location);
						raise (didDismissRewardedVideo, location);
					});
				}
			});
			if (autoCacheAds) {
				cacheRewardedVideo (location);
			}
		}

		static void raise<T> (Action<T> handler, T value) {
			if (handler != null) {
				handler (value);
			}
		}
	}
}
