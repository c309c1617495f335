// Stand-in for the AdMob SDK (GoogleMobileAds.Api), written from this project's callers: it is not Google's.
// No network: an ad loads when MobileAds.hasAds is on, and every answer comes on a later frame (Engine.Later).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public static class MobileAds {
		// whether AdMob has an ad to give
		public static bool hasAds = true;

		static MobileAds () {
			Engine.onReset += () => { hasAds = true; RewardBasedVideoAd.instance = null; };
		}

		// loads on a later frame, and says whether an ad came
		internal static void load (Action<bool> done) {
			bool filled = hasAds;
			Engine.Later (() => done (filled));
		}

		// uses up a loaded ad, and runs what the player does with it on a later frame
		internal static void show (ref bool loaded, string name, Action done) {
			if (!loaded) {
				return;
			}
			loaded = false;
			Debug.Log ("AdMob: " + name + " shown");
			Engine.Later (done);
		}
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition { Bottom }

	public class BannerView {
		readonly AdPosition position;
		bool loaded;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.position = position;
		}

		// a loaded banner shows itself
		public void LoadAd (AdRequest request) {
			MobileAds.load (filled => {
				loaded = filled;
				Show ();
			});
		}

		public void Show () {
			if (loaded) {
				Debug.Log ("AdMob: banner shown at " + position);
			}
		}

		public void Hide () {
			if (loaded) {
				Debug.Log ("AdMob: banner hidden");
			}
		}
	}

	public class InterstitialAd {
		bool loaded;
		public event EventHandler OnAdLoaded;
		public event EventHandler OnAdClosed;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			MobileAds.load (filled => {
				loaded = filled;
				if (filled && OnAdLoaded != null) {
					OnAdLoaded (this, EventArgs.Empty);
				}
			});
		}

		public bool IsLoaded () {
			return loaded;
		}

		// the player closes it on a later frame
		public void Show () {
			MobileAds.show (ref loaded, "interstitial", () => {
				if (OnAdClosed != null) {
					OnAdClosed (this, EventArgs.Empty);
				}
			});
		}
	}

	public class RewardBasedVideoAd {
		internal static RewardBasedVideoAd instance;
		bool loaded;
		public event EventHandler OnAdRewarded;

		public static RewardBasedVideoAd Instance {
			get {
				if (instance == null) {
					instance = new RewardBasedVideoAd ();
				}
				return instance;
			}
		}

		public void LoadAd (AdRequest request, string adUnitId) {
			MobileAds.load (filled => loaded = filled);
		}

		public bool IsLoaded () {
			return loaded;
		}

		// the player watches it to its end on a later frame
		public void Show () {
			MobileAds.show (ref loaded, "rewarded video", () => {
				if (OnAdRewarded != null) {
					OnAdRewarded (this, EventArgs.Empty);
				}
			});
		}
	}
}
