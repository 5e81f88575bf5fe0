/*
 * Exercises achievements, Google Play sign-in and scores, the three ad networks and Everyplay by
 * playing menus and levels and comparing the tagged log lines each service writes. Lines picks
 * those lines by prefix, and Weights sets the ad weights on the engine once a level is loaded.
 * Start options choose the platform or take the network away.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Achievements, Google Play, ads and Everyplay, through their stand-ins.</summary>
public class ServiceTests : Play
{
	/// <summary>
	/// Splits the log into trimmed lines and keeps those starting with prefix, in their original
	/// order.
	/// </summary>
	static string[] Lines(string said, string prefix) => said.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(prefix)).ToArray();

	/// <summary>
	/// Each platform sends its own ids for the unlocked achievements, and Windows, with no ids
	/// given, sends none.
	/// </summary>
	[Theory]
	[InlineData(RuntimePlatform.Android, "CgkIach_level1", "CgkIach_level3")]
	[InlineData(RuntimePlatform.IPhonePlayer, "ach.level1", "ach.level3")]
	[InlineData(RuntimePlatform.WindowsPlayer)]
	public void EnteringTheMenuSendsTheUnlockedAchievements(RuntimePlatform platform, params string[] sent)
	{
		// Achievements 1 and 3 are unlocked and 2 is not, so exactly two ids must be sent.
		EncryptedPlayerPrefs.SetInt("1", 1);
		EncryptedPlayerPrefs.SetInt("3", 1);
		Start(platform: platform);
		Assert.Equal(sent.Select(id => "[Social] achievement " + id + " at 100 %"), Lines(Said(), "[Social] achievement"));
	}

	[Fact]
	public void AnAchievementSentOfflineOrNeverSignedInIsRefused()
	{
		EncryptedPlayerPrefs.SetInt("1", 1);
		// Offline, the send is refused as offline; on the next, online start it is refused as not
		// signed in, and the game logs its Android error.
		Start(offline: true);
		Assert.Equal(new[] { "[Social] achievement CgkIach_level1 at 100 % refused: offline" }, Lines(Said(), "[Social] achievement"));
		Start();
		string said = Said();
		Assert.Equal(new[] { "[Social] achievement CgkIach_level1 at 100 % refused: not signed in" }, Lines(said, "[Social] achievement"));
		Assert.Contains("Achievment Android chyba", said);
	}

	[Fact]
	public void LaterStartsSignInByThemselvesAndPostEachBestScoreWithinItsMaximumOnce()
	{
		Start();
		// The first start sets autologinGPlus, so later starts sign in by themselves.
		Assert.Equal(1, PlayerPrefs.GetInt("autologinGPlus"));
		EncryptedPlayerPrefs.SetInt("nejlepsiScore", 120);
		Start();
		string said = Said();
		Assert.Contains("Automaticke prihlaseni", said);
		Assert.Equal(new[] { "[Social] score 120 to leaderboard CgkIleaderboard_survive" }, Lines(said, "[Social] score"));
		// 200000 is above the leaderboard maximum, so nothing is posted; offline, no Social line
		// is written at all.
		EncryptedPlayerPrefs.SetInt("nejlepsiScore", 200000);
		Start();
		Assert.Empty(Lines(Said(), "[Social] score"));
		Start(offline: true);
		Assert.Empty(Lines(Said(), "[Social]"));
	}

	[Fact]
	public void LeaderboardAndAchievementButtonsSignInWhenNeededAndShow()
	{
		Start(platform: RuntimePlatform.WindowsPlayer);
		Start(platform: RuntimePlatform.WindowsPlayer);
		// The result of Said is dropped so that the text checked below comes from the button
		// clicks.
		Said();
		Do("click Button Leaderboard", "wait 0.1", "click Button Leaderboard Vsechna", "click Button Achievements", "wait 0.1");
		string said = Said();
		Assert.Contains("Nebylo prihlaseno, prihlasuji", said);
		Assert.Contains("[Social] leaderboard CgkIleaderboard_survive shown", said);
		Assert.Contains("[Social] leaderboard of every table shown", said);
		Assert.Contains("[Social] achievements shown", said);
	}

	[Fact]
	public void AFailedSignInIsNotRetriedAutomatically()
	{
		Start();
		Start(offline: true);
		Do("click Button Leaderboard", "wait 0.1");
		Assert.Contains("Prihlaseni se nezdarilo", Said());
		// Network comes back before the menu reloads, yet no sign-in is tried after the failure.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.LoadLevel("Menu");
		Do("wait 1");
		Assert.Empty(Lines(Said(), "[Social] sign-in"));
	}

	[Fact]
	public void ReklamaPicksEachKindByItsWeight()
	{
		StartLevel();
		Reklama ads = Core.engine.reklama;
		// With four equal weights, the chance that some kind is missed in 100 rolls is about 4 ×
		// 0.75^100, near 1e-12.
		ads.admob = ads.tapfortap = ads.chartboost = ads.bezReklamy = 1;
		var picked = new HashSet<Reklama.JakaReklama>();
		for (int i = 0; i < 100; i++) { ads.InitReklamy(); picked.Add(ads.jakaReklama); }
		Assert.Equal(4, picked.Count);
	}

	/// <summary>
	/// Sets the three weights on the Engine-tagged object and zeroes the no-ad weight; beside sets
	/// AdMob as additive.
	/// </summary>
	void Weights(int admob, int tapfortap, int chartboost, bool beside = false)
	{
		Reklama ads = GameObject.FindWithTag("Engine").GetComponent<Reklama>();
		(ads.admob, ads.tapfortap, ads.chartboost, ads.bezReklamy, ads.admobAditivne) = (admob, tapfortap, chartboost, 0, beside);
	}

	[Fact]
	public void AdMobBannerIsCreatedOnceShownAtTheEndHiddenOnRestartAndDestroyedOnQuit()
	{
		// The banner is created and hidden once, shown at the end, hidden on restart and destroyed
		// on quit; the restarted level creates no second banner.
		StartLevel(inLevel: () => Weights(1, 0, 0));
		Core.ovladani.palivo = 0;
		Do("wait 2.5", "click Button Restart", "wait 1");
		StandInHost.Quit();
		Assert.Equal(new[] { "[AdMob] banner 320x50 created for ca-app-pub-0000000000000000/0000000000 at Bottom", "[AdMob] banner ca-app-pub-0000000000000000/0000000000 hidden",
			"[AdMob] banner ca-app-pub-0000000000000000/0000000000 shown at Bottom", "[AdMob] banner ca-app-pub-0000000000000000/0000000000 hidden",
			"[AdMob] banner ca-app-pub-0000000000000000/0000000000 destroyed" }, Lines(Said(), "[AdMob]"));
	}

	[Fact]
	public void TapForTapInitialisesOnceAndShowsItsBannerAndInterstitialBesideAdMob()
	{
		// TapForTap is primary with AdMob beside it, so both banners show at the end and Menu
		// brings the interstitial.
		StartLevel(inLevel: () => Weights(0, 1, 0, true));
		Core.ovladani.palivo = 0;
		Do("wait 2.5", "click Button Menu", "wait 1");
		string said = Said();
		Assert.Equal(new[] { "[TapForTap] initialized with key YOUR_TAPFORTAP_API_KEY", "[TapForTap] interstitial prepared", "[TapForTap] banner shown at AlignBottom AlignCenter",
			"[TapForTap] interstitial shown", "[TapForTap] banner at AlignBottom AlignCenter removed" }, Lines(said, "[TapForTap]"));
		Assert.Contains("[AdMob] banner ca-app-pub-0000000000000000/0000000000 shown at Bottom", said);
		// A second level started from the menu must not initialise TapForTap again.
		Find<Menu>("Menu").Play("LEVEL SURVIVE");
		Do("wait 1");
		Assert.Empty(Lines(Said(), "[TapForTap] initialized"));
	}

	[Fact]
	public void ChartboostCachesShowsOnceWhenAskedAndHoldsTheEndButtonsWhileOnScreen()
	{
		StartLevel(inLevel: () => Weights(0, 0, 1));
		Core.ovladani.palivo = 0;
		// While the interstitial is on screen, Menu stays in Level; only after closead does the
		// next click load the menu.
		Do("wait 2.5", "click Button Menu", "wait 1");
		Assert.Equal("Level", Application.loadedLevelName);
		Do("closead", "click Button Menu", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(new[] { "[Chartboost] interstitial cached at Default", "[Chartboost] interstitial (cached) at Default shown", "[Chartboost] interstitial (cached) at Default closed" },
			Lines(Said(), "[Chartboost]"));
		Find<Menu>("Menu").Play("LEVEL SURVIVE");
		while (Application.loadedLevelName != "Level") StandInHost.Frame();
		Weights(0, 0, 1);
		Do("wait 0.5");
		Core.ovladani.palivo = 0;
		Do("wait 2.5");
		// The cached interstitial is shown once, so the second run writes no Chartboost line.
		Assert.Empty(Lines(Said(), "[Chartboost]"));
	}

	[Fact]
	public void RewardedVideoAsksChartboostAtItsPlaceAndWaitsWhileAnotherAdIsOnScreen()
	{
		StartLevel();
		Core.ovladani.palivo = 0;
		// The second Video Konec click comes while the first video is on screen and adds nothing;
		// the menu video then plays at MainMenu.
		Do("wait 2.5", "click Button Video Konec", "click Button Video Konec", "closead", "click Button Menu", "wait 1", "click Button Video");
		Assert.Equal(new[] { "[Chartboost] rewarded video at GameOver shown", "[Chartboost] rewarded video at GameOver closed", "[Chartboost] rewarded video at MainMenu shown" },
			Lines(Said(), "[Chartboost]"));
		// After the game-over video closes, the flag for a video shown after game over is false
		// again.
		Assert.False(ButtonEventy.zobrazenoPoGameOveruCB);
	}

	[Fact]
	public void EveryplayRecordsARunWhenOnAndPlaysTheLastRecording()
	{
		PlayerPrefs.SetInt("everyplay", 1);
		StartLevel();
		Calm();
		// Pause and resume stop and restart the recording before the run ends.
		Do("click Button Pauza", "click Button Odpauzuj", "wait 1");
		Core.ovladani.palivo = 0;
		Do("wait 2.5", "click Button Everyplay");
		string[] said = Lines(Said(), "[Everyplay]");
		Assert.Equal(new[] { "[Everyplay] recording started", "[Everyplay] recording paused", "[Everyplay] recording resumed", "[Everyplay] recording paused",
			"[Everyplay] metadata score = " + Core.engine.score }, said.Take(5));
		Assert.StartsWith("[Everyplay] recording stopped:", said[5]);
		Assert.EndsWith("score " + Core.engine.score, said[6]);
		// With Everyplay off, no run is recorded, so the button finds nothing to play.
		PlayerPrefs.SetInt("everyplay", 0);
		StartLevel();
		Core.ovladani.palivo = 0;
		Do("wait 2.5", "click Button Everyplay");
		Assert.Equal(new[] { "[Everyplay] no recording to play" }, Lines(Said(), "[Everyplay]"));
	}
}
