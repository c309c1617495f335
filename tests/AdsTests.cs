using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The game's scene, built as the game joins it and run through the engine stand-in. The classes hold
// static state, so the tests of this one class run one at a time.
public class AdsTests : IDisposable {
	readonly StringWriter log = new StringWriter ();
	readonly TextWriter console = Console.Out;
	GameObject loadingScreen;
	int actions;

	public AdsTests () {
		Console.SetOut (log);
	}

	public void Dispose () {
		Engine.Reset ();
		Console.SetOut (console);
	}

	// a new game whose networks have ads or not, after its first second
	void startGame (bool admob = true, bool chartboost = true, bool unity = true) {
		Engine.Reset ();
		MobileAds.hasAds = admob;
		Chartboost.hasAds = chartboost;
		Advertisement.hasAds = unity;
		ChartboostAds.chartboostAds = null;
		Ads.bFirst = true;
		Ads.showAdsCount = 0;
		loadingScreen = Program.buildScene ();
		Program.frames (1f);
	}

	void action () {
		actions++;
	}

	// how many lines printed since the last call contain what
	int printed (string what) {
		string text = log.ToString ();
		log.GetStringBuilder ().Clear ();
		return Regex.Matches (text, Regex.Escape (what)).Count;
	}

	[Fact]
	public void bannerShowsAtTheBottomAndHidesAndShowsAgain () {
		startGame ();
		Assert.Equal (1, printed ("AdMob: banner shown at Bottom"));
		Ads.ads.hideBanner ();
		Assert.Equal (1, printed ("AdMob: banner hidden"));
		Ads.ads.displayBanner ();
		Assert.Equal (1, printed ("AdMob: banner shown at Bottom"));
	}

	[Fact]
	public void showAllAdsShowsOneInterstitialAndRunsTheActionOnce () {
		startGame ();
		printed ("");
		Ads.ads.showAllAds (action);
		Program.frames (1f);
		Assert.Equal (1, printed ("interstitial shown"));
		Assert.Equal (1, actions);
		Assert.Equal (2, Ads.showAdsCount);
	}

	[Fact]
	public void showAllAdsRunsTheActionOnceOnEveryPath () {
		// AdMob only: when the ad closes
		startGame (chartboost: false, unity: false);
		Ads.ads.showAllAds (action);
		Assert.Equal (0, actions);
		Program.frames (3f);
		Assert.Equal (1, actions);
		// AdMob only, the ad still open after 2 s: on the time-out, and not again when it closes
		MobileAds.hasAds = false;
		printed ("");
		Ads.ads.showAllAds (action);
		Engine.Frame (2.5f);
		Program.frames (1f);
		Assert.Equal (2, actions);
		Assert.Equal (1, printed ("CheckTimeOut OnEventTrg"));
		// nothing left to show: at once
		Ads.ads.showAllAds (action);
		Assert.Equal (3, actions);
		Program.frames (1f);
		Assert.Equal (3, actions);
		Assert.Equal (0, printed ("shown"));
		// Chartboost only: at once, and not again when it closes
		actions = 0;
		startGame (admob: false, unity: false);
		Ads.ads.showAllAds (action);
		Assert.Equal (1, actions);
		Program.frames (1f);
		Assert.Equal (1, actions);
		Assert.Equal (1, printed ("Chartboost: interstitial shown"));
		// Unity Ads only, at the end of the chain: at once
		actions = 0;
		startGame (admob: false, chartboost: false);
		Ads.ads.showAllAds (action);
		Program.frames (1f);
		Assert.Equal (1, actions);
		Assert.Equal (1, printed ("Unity Ads: video shown"));
	}

	[Fact]
	public void eachOrderFallsBackAlongItsChain () {
		startGame (chartboost: false);
		printed ("");
		Assert.True (Ads.ads.showChartboost2 (action));
		Program.frames (1f);
		Assert.True (Ads.ads.showChartboost3 ());
		Assert.Equal (2, printed ("Unity Ads: video shown"));
		Assert.Equal (1, actions);

		startGame (unity: false);
		printed ("");
		Assert.True (Ads.ads.showUnityAds (action));
		Program.frames (1f);
		Assert.True (Ads.ads.showUnityAds2 ());
		Assert.Equal (2, printed ("Chartboost: interstitial shown"));

		actions = 0;
		startGame (chartboost: false, unity: false);
		printed ("");
		Assert.False (Ads.ads.showChartboost2 (action));
		Assert.Equal (0, actions);
		Program.frames (1f);
		Assert.Equal (1, actions);
		Assert.False (Ads.ads.showUnityAds (action));
		Program.frames (1f);
		Assert.Equal (2, actions);
		Assert.Equal (2, printed ("AdMob: interstitial shown"));
		Assert.False (Ads.ads.showChartboost3 ());
		Assert.False (Ads.ads.showUnityAds2 ());
		Assert.True (Ads.ads.showAdMobInterstitialOnly (action));
		Program.frames (1f);
		Assert.Equal (3, actions);
	}

	[Fact]
	public void returnToTheGameShowsOneAdEveryTwoSecondsAtMost () {
		startGame ();
		printed ("");
		Engine.SendMessage ("OnApplicationFocus", true);
		Assert.Equal (0, printed (" shown"));
		Program.frames (1.5f);
		Engine.SendMessage ("OnApplicationFocus", true);
		Engine.SendMessage ("OnApplicationPause", false);
		Program.frames (1f);
		Assert.Equal (1, printed (" shown"));
		Program.frames (1.5f);
		Engine.SendMessage ("OnApplicationPause", false);
		Program.frames (1f);
		Assert.Equal (1, printed (" shown"));
		Program.frames (3f);
		Engine.SendMessage ("OnApplicationFocus", false);
		Engine.SendMessage ("OnApplicationPause", true);
		Assert.Equal (0, printed (" shown"));
	}

	[Fact]
	public void aWatchedVideoPays5000CoinsAndTheNextOneLoads () {
		startGame (unity: false);
		Ads.ads.ShowRewordAds ();
		Program.frames (1f);
		Assert.Equal (5000, PlayerRManager.player.coins);
		Assert.Equal ("Get 5000 Coins!", ShowMessage.msg.message);
		Assert.Equal (5000, StoreFps1.storeScript.coins);
		Assert.Equal (0, PlayUI.playUIScript.coins);
		Ads.ads.ShowRewordAds ();
		Program.frames (1f);
		Assert.Equal (10000, PlayerRManager.player.coins);
		Assert.Equal (2, printed ("AdMob: rewarded video shown"));

		startGame (admob: false);
		Ads.ads.ShowRewordAds ();
		Program.frames (1f);
		Assert.Equal (5000, PlayerRManager.player.coins);
		Assert.Equal (1, printed ("Unity Ads: rewardedVideo shown"));
	}

	[Fact]
	public void chartboostRewardFallsBackAndPaysOnThePlayScreen () {
		startGame ();
		Application.loadedLevel = 1;
		printed ("");
		// no Chartboost video yet: Unity Ads shows one, and Chartboost caches one
		Ads.ads.ShowRewordAdsChartboost ();
		Program.frames (1f);
		Ads.ads.ShowRewordAdsChartboost ();
		Program.frames (1f);
		Assert.Equal (1, printed ("Unity Ads: rewardedVideo shown"));
		Assert.Equal (10000, PlayerRManager.player.coins);
		Assert.Equal (10000, PlayUI.playUIScript.coins);
		Assert.Equal (0, StoreFps1.storeScript.coins);
		Assert.Equal ("Get 5000 Coins!", ShowMessage.msg.message);

		startGame (chartboost: false, unity: false);
		Ads.ads.ShowRewordAdsChartboost ();
		Program.frames (1f);
		Assert.Equal (1, printed ("AdMob: rewarded video shown"));
		Assert.Equal (5000, PlayerRManager.player.coins);
	}

	[Fact]
	public void theFirstInterstitialLoadedCountsOneAdAndHidesTheLoadingScreen () {
		startGame ();
		Assert.Equal (1, Ads.showAdsCount);
		Assert.False (loadingScreen.activeSelf);
		Ads.ads.showAdMobInterstitialOnly (null);
		Program.frames (1f);
		Assert.Equal (1, Ads.showAdsCount);
	}

	[Fact]
	public void chartboostEventsAreLoggedAndAClosedInterstitialTurnsTheSoundBackOn () {
		startGame (unity: false);
		GameR.bSound = false;
		Ads.ads.showChartboost3 ();
		Engine.Frame (0.1f);
		Assert.True (ChartboostAds.bShowing);
		Engine.Frame (0.1f);
		Assert.False (ChartboostAds.bShowing);
		Assert.True (GameR.bSound);
		Assert.Equal (1, printed ("didCloseInterstitial: Default"));
		for (int i = 0; i < 3; i++) {
			Ads.ads.showChartboost3 ();
			Program.frames (0.5f);
		}
		FieldInfo history = typeof (ChartboostAds).GetField ("delegateHistory", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Equal (20, ((List<string>)history.GetValue (ChartboostAds.chartboostAds)).Count);
		ChartboostAds.chartboostAds.gameObject.SetActive (false);
		printed ("");
		Ads.ads.showChartboost3 ();
		Program.frames (0.5f);
		Assert.Equal (0, printed ("Interstitial"));
	}
}
