/*
 * Plays levels through missions, survival and the ways a run ends, then checks the UI texts,
 * animator states, saved prefs and log lines each one leaves. StartLevel picks the level, Do plays
 * clicks and waits, and Engine fields such as pocetMozku or palivo are set directly to meet or
 * break a goal.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Missions and their achievement, survival and the end of a run.</summary>
public class RunTests : Play
{
	/// <summary>
	/// Shortcut to the running level's engine, read again on each use so it follows level reloads.
	/// </summary>
	static Engine Engine => Core.engine;

	[Fact]
	public void AMissionShowsItsTextMovesItsBarAndCountsASuccessOnce()
	{
		StartLevel("LEVEL 1");
		Calm();
		Assert.Equal("<color=#9999>KILL <color=#FFFF>15</color> MORE ZOMBIES</color> ", Text("Text Ingame"));
		// Six kills of fifteen leave 9, which the next check reads in the mission text.
		Engine.pocetMozku = 6;
		Do("wait 2");
		Assert.Contains("KILL <color=#FFFF>9</color>", Text("Text Ingame"));
		// Six of fifteen is 0.4, so after two seconds the bar must lie between 0.05 and that
		// value.
		Assert.InRange(Core.ingameui.imageMissionProgress.fillAmount, 0.05f, 0.4f);
		Engine.pocetMozku = 15;
		Do("wait 0.5");
		Assert.True(Engine.miseSplnena && Engine.konecHry);
		// The success count and the achievement's own key "1" are both saved as 1.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("pocetUspesnychMisi"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("1"));
		Assert.Equal("1", Text("Text Achievment"));
		Assert.Contains("Zobraz", Find<Animator>("Panel Achievment").triggers);
		Assert.Equal("Achievment", GameObject.Find("ACHIEVMENTY").GetComponent<AudioSource>().oneShots.Single().name);
		Assert.Contains("Ukladam nove splneny achievment 1", Said());
		Do("wait 0.5");
		Assert.Equal("<size=60>MISSION COMPLETE!</size>\n15 ZOMBIES KILLED", Text("Text Konec"));
		Assert.True(Shown("Button Next"));
		// Meeting the same mission again leaves the count at 1 and logs that the achievement was
		// already met.
		StartLevel("LEVEL 1");
		Engine.pocetMozku = 15;
		Do("wait 1");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("pocetUspesnychMisi"));
		Assert.Contains("Achievment 1 byl jiz splnen drive, neukladam", Said());
	}

	[Fact]
	public void AMissionMetAsTheLevelOpensBeforeInitEndsWithoutTheAchievementStore()
	{
		Start();
		PlayerPrefs.SetString("jakyLevelHraju", "LEVEL 1");
		// Clearing init before the load lets the level open before initialisation ends.
		SystemTrabi.init = false;
		StandInHost.LoadScene("Level");
		// A target of 0 means the mission is met on the first frame, which must end the run
		// without storing the achievement.
		Find<MiseNastaveni>("LEVEL 1").hodnotaSplneniMise = 0;
		StandInHost.Frame();
		Assert.Contains("Mise splnena", Said());
	}

	[Fact]
	public void AMissionFailsByItsFailureTest()
	{
		StartLevel("LEVEL 2");
		Calm();
		// LEVEL 2 allows 4 seconds of jet, so holding it for 5.5 fails the mission by its failure
		// test.
		Assert.Contains("\nJET LEFT <color=#FFFF>4</color> S", Text("Text Ingame"));
		Do("hold Jet", "wait 5.5");
		Assert.True(Engine.konecHry && !Engine.miseSplnena);
		// The end text appears only after the extra wait, with Restart shown and Next hidden.
		Do("wait 2.5");
		Assert.Equal("<size=60>MISSION FAILED</size>\nTHE JET RAN TOO LONG", Text("Text Konec"));
		Assert.True(Shown("Button Restart") && !Shown("Button Next"));
	}

	[Fact]
	public void AWonMissionGoesToTheNextLevelAndTheLastOneToTheMenu()
	{
		StartLevel("LEVEL 1");
		Engine.pocetMozku = 15;
		Do("wait 1", "click Button Next", "wait 0.5");
		Assert.True(Shown("LEVEL 2") && !Shown("LEVEL 1"));
		StartLevel("LEVEL 3");
		Calm();
		// Two barrels meet LEVEL 3, the last level, so Next returns to the menu.
		Engine.pocetSudu = 2;
		Do("wait 1", "click Button Next", "wait 0.5");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SurvivalShowsItsTimeBarBestScoreAndPlacesTheRecordLineOnce()
	{
		Start();
		// Best score 30 is passed within the 15 second wait, which turns the text into the new
		// best and places the record line once.
		EncryptedPlayerPrefs.SetInt("nejlepsiScore", 30);
		StartLevel();
		Calm();
		Do("wait 1");
		Assert.StartsWith("<color=#9999>BEST SCORE </color>30\n<color=#9999>SCORE </color>", Text("Text Ingame"));
		// The survival bar is play time over 100 and is compared to three decimals.
		Assert.Equal(Engine.casHrani / 100f, Core.ingameui.imageMissionProgress.fillAmount, 3);
		Do("wait 15");
		Assert.StartsWith("!!! NEW BEST SCORE !!!", Text("Text Ingame"));
		Assert.Single(StandInHost.ActiveObjects, o => o.name == "Rekord Cara");
	}

	[Fact]
	public void SurvivalIsWonAtItsEndTime()
	{
		// The inLevel callback runs inside the loaded level, here setting the survival end time to
		// 3 seconds.
		StartLevel(inLevel: () => GameObject.Find("LEVEL SURVIVE").GetComponent<SurviveNastaveni>().casKonceHry = 3);
		Calm();
		Do("wait 3");
		Assert.True(Engine.miseSplnena);
		Assert.Equal("<size=60>CONGRATULATION!\nYOU SURVIVED</size>\n<color=#9999>SCORE</color> " + Engine.score, Text("Text Konec"));
	}

	[Fact]
	public void ACrashShowsTheCrashPanelWaitsThenEndsAddingTheBrainsOnce()
	{
		// 40 stored brains plus the one zombie hit before the barrier at 10 give the 41 checked
		// later.
		EncryptedPlayerPrefs.SetInt("pocetMozku", 40);
		StartLevel();
		Calm();
		Place(Core.objektyZasobnik.zombie[0], 0, 6);
		Place(Core.objektyZasobnik.zabrany[0], 0, 10);
		Do("wait 1.5");
		Assert.True(Engine.konecHry && Shown("Panel Crack"));
		// While the crash panel shows, the end panel is not yet animated; it gets Zvetsi after a
		// further 1.5 seconds.
		Assert.Null(Find<Animator>("Panel Konec").state);
		Do("wait 1.5");
		Assert.Equal("Zvetsi", Find<Animator>("Panel Konec").state);
		// The end screen stops time with timeScale 0, and Restart sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("<size=44>NO BEST SCORE ELSE</size>\n<color=#9999>SCORE</color> " + Engine.score, Text("Text Konec"));
		// No best score was stored, so this run's score becomes the best.
		Assert.Equal(Engine.score, EncryptedPlayerPrefs.GetInt("nejlepsiScore"));
		Do("wait 1");
		Assert.Equal("41", Text("Label Brains Konec"));
		Assert.Equal("Button Restart", Selected);
		Do("click Button Restart", "wait 0.5");
		Assert.False(Engine.konecHry);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EndingTheRunFromThePausePanelShowsTheEndPanel()
	{
		StartLevel();
		Calm();
		Do("click Button Pauza", "click Button Konec Hry", "wait 0.5");
		Assert.True(Engine.konecHry && !Shown("Panel Pauza"));
		Assert.Equal("Zvetsi", Find<Animator>("Panel Konec").state);
		// Brains are read before leaving, so the menu label must show the same count, not one
		// added twice.
		int brains = EncryptedPlayerPrefs.GetInt("pocetMozku");
		Do("click Button Menu", "wait 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(brains.ToString(), Text("Label Mozky"));
	}

	[Fact]
	public void AnEmptyTankEndsTheRunWithoutTheCrashPanel()
	{
		StartLevel();
		Calm();
		// An empty tank ends the run with no crash, so the crash panel stays hidden.
		Core.ovladani.palivo = 0;
		Do("wait 2.5");
		Assert.True(Engine.konecHry && !Shown("Panel Crack"));
		Assert.Equal("Zvetsi", Find<Animator>("Panel Konec").state);
	}

	[Fact]
	public void TheBladeIsBoughtInGameWith500BrainsAndThenHidden()
	{
		StartLevel();
		Calm();
		Core.ovladani.palivo = 0;
		Do("wait 2.5", "click Button Blade");
		Assert.Equal("YOU NEED 500 BRAINS,\nGET IT <color=red>FREE</color>!", Text("Text Dialog"));
		// 600 brains cover the 500 price, leaving 100 on the label and radlice set to 1.
		EncryptedPlayerPrefs.SetInt("pocetMozku", 600);
		Do("click Button Blade", "wait 0.3");
		Assert.Equal("YOU HAVE GOT\nBLADE NOW!", Text("Text Dialog"));
		Assert.Equal((1, "100"), (EncryptedPlayerPrefs.GetInt("radlice"), Text("Label Brains Konec")));
		Assert.False(Shown("Button Blade"));
		// With Blade hidden, Menu navigates up to Button Video Konec; Blade stays hidden in the
		// next level too.
		Assert.Equal("Button Video Konec", Find<UnityEngine.UI.Button>("Button Menu").navigation.selectOnUp.name);
		StartLevel();
		Assert.False(Shown("Button Blade"));
	}
}
