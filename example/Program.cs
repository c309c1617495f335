// Does Unity's part for the ad layer: builds the scene the game would have, runs its frames through the
// engine stand-in (stubs/), and calls each ad feature once as the game's screens would.
using System;
using UnityEngine;

public static class Program {

	static GameObject loadingScreen;

	// the game's scene, as Unity would load it; gives its loading screen
	public static GameObject buildScene () {
		GameObject adsObject = new GameObject ();
		adsObject.AddComponent<Ads> ();
		adsObject.AddComponent<AdmobAds> ();
		adsObject.AddComponent<ChartboostAds> ();
		adsObject.AddComponent<UnityAds> ();
		GameObject game = new GameObject ();
		game.AddComponent<PlayerRManager> ();
		game.AddComponent<ShowMessage> ();
		new GameObject ().AddComponent<StoreFps1> ();
		new GameObject ().AddComponent<PlayUI> ();
		GameObject loading = new GameObject ();
		loading.AddComponent<Loading> ();
		return loading;
	}

	public static void Main () {
		loadingScreen = buildScene ();

		Console.WriteLine ("== start: the scene's first frame, then one second");
		frames (0.1f);
		report ();
		frames (1f);
		report ();

		Console.WriteLine ("== banner: hide, then show");
		Ads.ads.hideBanner ();
		Ads.ads.displayBanner ();
		report ();

		Console.WriteLine ("== interstitial: showAllAds with a follow-up");
		Ads.ads.showAllAds (() => Console.WriteLine ("follow-up action ran"));
		frames (1f);
		report ();

		Console.WriteLine ("== return to the game: focus at once, then 3 s later");
		Engine.SendMessage ("OnApplicationFocus", true);
		frames (3f);
		Engine.SendMessage ("OnApplicationFocus", true);
		frames (1f);
		report ();

		Console.WriteLine ("== rewarded video in the store (level 0): ShowRewordAds");
		Ads.ads.ShowRewordAds ();
		frames (1f);
		report ();

		Console.WriteLine ("== rewarded video in play (level 1): ShowRewordAdsChartboost");
		Application.loadedLevel = 1;
		Ads.ads.ShowRewordAdsChartboost ();
		frames (1f);
		report ();
	}

	// runs frames of 0.1 s for the given time
	public static void frames (float seconds) {
		for (float t = 0; t < seconds; t += 0.1f) {
			Engine.Frame (0.1f);
		}
	}

	static void report () {
		Console.WriteLine ("   coins: " + PlayerRManager.player.coins + ", message: \"" + ShowMessage.msg.message
			+ "\", store shows: " + StoreFps1.storeScript.coins + ", play shows: " + PlayUI.playUIScript.coins
			+ ", loading screen up: " + loadingScreen.activeSelf + ", ads counted: " + Ads.showAdsCount);
	}
}
