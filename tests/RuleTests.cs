/*
 * Drives real scenes through the Play helpers, then sets spawner, ad and leaderboard fields
 * directly and checks what the game code decides from them. Each test starts its own level or
 * menu, so no state is carried between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: spawn windows, the free-spot search, the ad roll, score limits.</summary>
public class RuleTests : Play
{
	[Fact]
	public void ASpawnerWorksOnlyInsideItsTimeWindowAndWithinViewDistance()
	{
		StartLevel();
		Calm();
		// Single throws unless the survival level holds exactly one Zabrany_LevelObjekt, inactive
		// ones included because of the true argument.
		LevelObjekt spawner = GameObject.Find("LEVEL SURVIVE").GetComponentsInChildren<Zabrany_LevelObjekt>(true).Single();
		var ahead = new GenerovanyObjekt(Core.objektyZasobnik.sud) { poziceZ = Core.autoTR.position.z + 10 };
		var far = new GenerovanyObjekt(Core.objektyZasobnik.sud) { poziceZ = Core.autoTR.position.z + 100 };
		// Play time is fixed at 3, so every window in the table is judged against 3.
		Core.engine.casHrani = 3;
		(float, float, bool)[] windows = { (0, 0, true), (2, 0, true), (3, 0, false), (2, 4, true), (1, 3, false), (4, 6, false) };
		// The table shows the rule: a window is open only when play time is above min and max is 0
		// or above it. So (0,0) and (2,0) are open, (3,0) fails because 3 is not above 3, (2,4) is
		// open, (1,3) fails at its max, and (4,6) has not begun.
		foreach (var (min, max, open) in windows)
		{
			(spawner.casHraniMin, spawner.casHraniMax) = (min, max);
			Assert.Equal(open, spawner.TestujKdyGenerovatObjekt(ahead));
			// The barrel 100 ahead is refused in every window, so the distance check holds
			// whatever the time.
			Assert.False(spawner.TestujKdyGenerovatObjekt(far));
		}
		(spawner.casHraniMin, spawner.casHraniMax) = (0, 0);
		// With the extra argument 2, the same far barrel is accepted.
		Assert.True(spawner.TestujKdyGenerovatObjekt(far, 2));
	}

	[Fact]
	public void TheFreeSpotSearchGivesUpOnABlockedRoadButMovesOn()
	{
		StartLevel();
		Calm();
		float z = Core.autoTR.position.z + 30;
		// A broken bridge 30 ahead blocks the road where the barrel should go.
		Place(Core.objektyZasobnik.mostZriceny[0], 0, 30);
		var barrel = new GenerovanyObjekt(Core.objektyZasobnik.sud) { poziceZ = z };
		// The search over x from -5 to 5 finds no free spot, so it returns null and logs that it
		// skips.
		Assert.Null(barrel.VytvorObjektMinVzdalenost(-5, 5, 0, 0.5f, 2));
		Assert.Contains("Nebyla nalezena pozice, vynechavam", Said());
		// A failed search leaves poziceZ moved no further than the half unit it searched.
		Assert.InRange(barrel.poziceZ, z, z + 0.5f);
		// With 20 and 30 as the third and fourth arguments, the same barrel finds a place.
		Assert.NotNull(barrel.VytvorObjektMinVzdalenost(-5, 5, 20, 30, 2));
	}

	[Fact]
	public void AdMobBesideAnotherIsNeverThePrimaryAndAloneKeepsTheInspectorChoice()
	{
		StartLevel();
		Reklama ads = Core.engine.reklama;
		(ads.admob, ads.tapfortap, ads.chartboost, ads.bezReklamy, ads.admobAditivne) = (10, 1, 0, 0, true);
		// AdMob has weight 10 but is marked additive, so in twenty rolls TapForTap, weighted 1, is
		// always the primary.
		for (int i = 0; i < 20; i++) { ads.vyberReklamuNahodne = true; ads.InitReklamy(); Assert.Equal(Reklama.JakaReklama.TapForTap, ads.jakaReklama); }
		(ads.tapfortap, ads.jakaReklama, ads.vyberReklamuNahodne) = (0, Reklama.JakaReklama.Chartboost, true);
		ads.InitReklamy();
		Assert.Equal(Reklama.JakaReklama.Chartboost, ads.jakaReklama);
		Assert.False(ads.vyberReklamuNahodne);
	}

	[Fact]
	public void ALeaderboardWithMaximumZeroTakesAnyScore()
	{
		Start();
		// 900000 is above the first leaderboard's maximum, so the second start posts no score.
		EncryptedPlayerPrefs.SetInt("nejlepsiScore", 900000);
		Start();
		Assert.DoesNotContain("[Social] score", Said());
		GPlay_moje gplay = Find<GPlay_moje>("Menu");
		// A maximum of 0 removes the limit, so the Leaderboard button then posts 900000.
		gplay.maximalniSkore[0] = 0;
		Do("click Button Leaderboard", "wait 0.1");
		Assert.Contains("[Social] score 900000 to leaderboard", Said());
	}
}
