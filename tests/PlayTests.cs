/*
 * Plays runs of the game level. Most tests use three helpers: StartLevel, which starts the game,
 * skips the tutorial, saves grafika and palivo and plays a level; Calm, which leaves only the
 * level's Cesta child active; and Place, which drops a prefab ahead of the car. Do commands steer
 * and press controls, and the assertions read Core components, PlayerPrefs, printed output and
 * StandInHost.ActiveObjects. As every Start resets statics and the scene, one test can run several
 * levels in a row.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The run itself.</summary>
public class PlayTests : Play
{
	static ObjektyZasobnik Prefabs => Core.objektyZasobnik;

	/// <summary>Randomness that always rolls high: a Random.value of 0.99.</summary>
	class High : System.Random { public override double NextDouble() => 0.99; }

	[Fact]
	public void GraphicsLevelsFromTheSliderSetUpTheLevel()
	{
		int[] view = { 60, 65, 70, 80, 90, 90 };
		foreach (string prompt in new[] { "rankZobrazen", "rateZobrazen", "facebookZobrazen" }) PlayerPrefs.SetInt(prompt, 1);
		for (int g = 0; g <= 5; g++)
		{
			Start();
			// Skipping the tutorial lets Play load the level directly; otherwise the first Play
			// goes to the Tutorial scene.
			PlayerPrefs.SetInt("tutorialZobrazen", 1);
			Do("slide Slider Grafika " + g);
			Find<Menu>("Menu").Play("LEVEL 2");
			Do("wait 1");
			Engine e = Core.engine;
			Assert.Equal(view[g], e.dohled);
			// Expected by level: quality 1 from 2, extra particles and HQ environment from 3,
			// fisheye and colour curves from 4, and hard shadows, car lights, explosions and
			// lepsiShadery only at 5.
			Assert.Equal(g < 2 ? 0 : 1, QualitySettings.GetQualityLevel());
			Assert.Equal(g >= 4, Camera.main.GetComponent<Fisheye>().enabled && Camera.main.GetComponent<ColorCorrectionCurves>().enabled);
			Assert.Equal(g == 5 ? LightShadows.Hard : LightShadows.None, e.hlavniSvetlo.shadows);
			Assert.Equal(g == 5, e.svetlaTrabika[0].activeSelf && e.nastaveniVybuchy && Engine.lepsiShadery);
			Assert.Equal(g >= 3, e.nastaveniExtraCastice && e.nastaveniProstrediHQ);
		}
		Do("wait 3");
		// Runs on after the g = 5 level, where every object named Panelak uses a material whose
		// name ends in Shader HQ.
		Assert.All(StandInHost.ActiveObjects.Where(o => o.name.StartsWith("Panelak ")), b => Assert.EndsWith("Shader HQ", b.GetComponent<MeshRenderer>().material.name));
	}

	[Fact]
	public void KeysSteerLiftBurnFuelAndTheCarSoundsAndSmokesFollow()
	{
		StartLevel();
		Calm();
		Ovladani car = Core.ovladani;
		// Fuel drops 16 during the jet second and 4 more in the following second without jet, so
		// the jet burns about 12 a second on top of the base burn.
		float z = Core.autoTR.position.z, fuel = car.palivo;
		Do("hold Jet", "axis Horizontal 1", "wait 1");
		Assert.True(KonfigurujJoysticky.klavesoveOvladani);
		Assert.True(Core.autoTR.position.x > 3 && Core.autoTR.position.y > 2);
		Assert.Equal(fuel - 16, car.palivo, 0);
		Assert.Contains("Open", Core.autoANIM.triggers);
		Assert.True(car.zvukTrysek.GetComponent<AudioSource>().volume == 1);
		Assert.Equal(600, GameObject.Find("Dym Trysek").GetComponent<ParticleSystem>().emissionRate);
		float firstSecond = Core.autoTR.position.z - z;
		Do("release Jet", "axis Horizontal 0", "wait 1");
		Assert.Equal(fuel - 20, car.palivo, 0);
		Assert.True(Core.autoTR.position.y < 0.5f);
		Assert.True(Core.autoTR.position.z - z > 2 * firstSecond);
		Assert.Equal(Core.autoTR.position.z - 7, Camera.main.transform.position.z, 1);
		Assert.Equal(0, GameObject.Find("Dym Trysek").GetComponent<ParticleSystem>().emissionRate);
		// The fuel needle turns to 360 minus the fuel, e.g. 280° at 80. The warning light is off
		// there and comes on within 0.6 s at fuel 39.
		Assert.Equal(360 - car.palivo, Core.ingameui.fuelRucicka.eulerAngles.z, 0);
		Assert.False(Core.ingameui.fuelKontrolka.activeSelf);
		car.palivo = 39;
		Do("wait 0.6");
		Assert.True(Core.ingameui.fuelKontrolka.activeSelf);
	}

	[Fact]
	public void TouchButtonsSteerAndTheFirstTouchAfterKeysSwitchesBack()
	{
		StartLevel();
		Calm();
		// The on-screen right and jet buttons, held for 0.5 s, move the car right and take palivo
		// below 92. An axis then switches to keys with Panel Gamepad, and the touch command
		// switches back to Panel Dotyk.
		Do("down Button Doprava", "down Button Trysky", "wait 0.5", "up Button Doprava", "up Button Trysky");
		Assert.True(Core.autoTR.position.x > 1 && Core.ovladani.palivo < 92);
		Do("axis Horizontal -1", "wait 0.1", "axis Horizontal 0");
		Assert.True(KonfigurujJoysticky.klavesoveOvladani && GameObject.Find("Panel Gamepad") != null);
		Do("touch");
		Assert.True(KonfigurujJoysticky.dotykoveOvladani && GameObject.Find("Panel Dotyk") != null);
	}

	[Fact]
	public void LayoutsPlaceTheButtonsAndTiltSteersWithoutSteeringButtons()
	{
		// Placeholder numbers per layout for Trysky, Doleva, Doprava, Rakety, LevyZombie and
		// PravyZombie in that order; 0 means the button is hidden, as with both steering buttons
		// of layout 2.
		int[][] places = { new[] { 6, 2, 5, 1, 3, 4 }, new[] { 5, 2, 3, 4, 1, 6 }, new[] { 5, 0, 0, 2, 1, 6 } };
		for (int layout = 0; layout < 3; layout++)
		{
			Start();
			// The layout is chosen in the menu by the enum value's name and survives the restart
			// inside StartLevel.
			Do("click Button Rozlozeni " + (IngameUI.RozlozeniTlacitek)layout);
			StartLevel();
			IngameUI ui = Core.ingameui;
			RectTransform[] buttons = { ui.buttonTrysky, ui.buttonDoleva, ui.buttonDoprava, ui.buttonRakety, ui.buttonLevyZombie, ui.buttonPravyZombie };
			for (int b = 0; b < 6; b++)
				if (places[layout][b] == 0) Assert.False(buttons[b].gameObject.activeSelf);
				else Assert.Equal(GameObject.Find("Placeholder " + places[layout][b]).transform.position, buttons[b].position);
		}
		Calm();
		// The loop ends on layout 2, which has no steering buttons, so tilt alone must move the
		// car past x = 3.
		Do("axis tilt 0.2", "wait 1");
		Assert.True(Core.autoTR.position.x > 3);
	}

	[Fact]
	public void RoadPanelsLieTenApartAheadAndWhatIsBehindIsCleared()
	{
		StartLevel();
		Calm();
		Do("wait 20");
		float car = Core.autoTR.position.z;
		// Root objects named Cesta are the road panels. After 20 s they lie 10 apart, reach at
		// least twice dohled ahead of the car and start no more than 45 behind it.
		var panels = StandInHost.ActiveObjects.Where(o => o.name.StartsWith("Cesta") && o.transform.parent == null).Select(o => o.transform.position.z).OrderBy(z => z).ToList();
		Assert.All(panels.Zip(panels.Skip(1)), p => Assert.Equal(10, p.Second - p.First, 1));
		Assert.True(panels.Last() >= car + 2 * Core.engine.dohled && panels.First() >= car - 45);
		Assert.Contains(StandInHost.ActiveObjects, o => o.name.StartsWith("Cesta Pletivo Strana"));
		// With pletivoStrana off on the level's single road spawner, no side fence is left after 5
		// s; casHrani 31 then brings a Cesta Pletivo Cele within 10 s.
		GameObject.Find("LEVEL SURVIVE").GetComponentsInChildren<Cesta_LevelObjekt>().Single().pletivoStrana = false;
		Core.ovladani.palivo = 100;
		Do("wait 5");
		Assert.DoesNotContain(StandInHost.ActiveObjects, o => o.name.StartsWith("Cesta Pletivo Strana"));
		Core.engine.casHrani = 31;
		Do("wait 10");
		Assert.Contains(StandInHost.ActiveObjects, o => o.name == "Cesta Pletivo Cele");
	}

	[Fact]
	public void AtFullJetTheCarClearsTheBrokenBridge()
	{
		StartLevel();
		Calm();
		Do("hold Jet", "wait 1.5");
		Object.Instantiate(Prefabs.mostZriceny[0], new Vector3(0, 0, Core.autoTR.position.z + 8), Quaternion.identity);
		Do("wait 1");
		Assert.False(Core.engine.konecHry);
	}

	[Fact]
	public void AStandingZombieBangsOnWhatStopsIt()
	{
		StartLevel();
		Calm();
		Zombie zombie = Place(Prefabs.zombie[0], 0, 60).GetComponent<Zombie>();
		// The barrier 1.5 beyond the zombie stops it; within 2 s the game prints Zastavuji zombika
		// and plays the Bouchani clip.
		Place(Prefabs.zabrany[0], 0, 61.5f);
		Do("wait 2");
		Assert.Contains("Zastavuji zombika", Said());
		Assert.Contains(zombie.au.oneShots, c => c.name == "Bouchani");
	}

	[Fact]
	public void SpawnersPlaceTheirObjectsInTheirTimeWindowWithinViewOnFreeSpots()
	{
		StartLevel(palivo: 150);
		// With a 150 tank there are no wrecks at the start. After 9 s, zombies and barriers lie
		// from 70 behind to dohled plus 120 ahead, and no two zombies are under 2 apart.
		Assert.DoesNotContain(StandInHost.ActiveObjects, o => o.name.StartsWith("Auto Vrak") || o.name == "Autobus Vrak");
		Do("wait 9");
		float car = Core.autoTR.position.z;
		var spawned = StandInHost.ActiveObjects.Where(o => o.transform.parent == null && (o.tag == "Zombie" || o.GetComponent<Prekazka>() || o.GetComponent<Palivo>())).ToList();
		Assert.Contains(spawned, o => o.tag == "Zombie");
		Assert.Contains(spawned, o => o.name.StartsWith("Zabrana"));
		Assert.All(spawned, o => Assert.InRange(o.transform.position.z, car - 70, car + Core.engine.dohled + 120));
		Assert.All(spawned.Where(o => o.tag == "Zombie"), z => Assert.DoesNotContain(spawned, o => o != z && o.tag == "Zombie" && Vector3.Distance(o.transform.position, z.transform.position) < 2));
	}

	[Fact]
	public void TheCarKillsAZombieOnceWithBloodRagdollAndFloatingScore()
	{
		StartLevel();
		Calm();
		Zombie zombie = Place(Prefabs.zombie[0], 0, 8).GetComponent<Zombie>();
		// From here every Random.value is 0.99 (see High), so the random choices of the kill come
		// out the same on each run.
		UnityEngine.Random.rng = new High();
		Do("wait 0.5");
		Assert.Contains(Core.ingameui.splashe, s => s.activeSelf);
		Do("wait 0.5");
		Assert.True(zombie.zapocitano);
		Assert.Equal((1, 10), (Core.engine.pocetMozku, Core.engine.score));
		Assert.True(zombie.krev.activeSelf && !zombie.ragdollObjekty[0].isKinematic && zombie.ragdollCollidery[0].enabled && !zombie.zombieAnimator.enabled);
		// A second ZabijZombika on the counted zombie adds no brain; the kill leaves a floating
		// +10 Skore text.
		zombie.ZabijZombika();
		Assert.Equal(1, Core.engine.pocetMozku);
		Assert.Contains(StandInHost.ActiveObjects, o => o.GetComponent<Skore>() && o.GetComponent<TextMesh>().text == "+10");
	}

	[Fact]
	public void AnObstacleEndsTheRunOrWithThePloughTakesOnlyThePlough()
	{
		void HitWith(bool plough, System.Func<GameObject> obstacle, float ahead = 8, float speed = 0)
		{
			// Each plough hit spends the plough and saves radlice as 0, so every call sets it
			// again before the start.
			if (plough) EncryptedPlayerPrefs.SetInt("radlice", 1);
			StartLevel();
			Calm();
			if (speed > 0) Core.ovladani.zakladniRychlost = speed;
			Place(obstacle(), 0, ahead);
			Do("wait 1");
		}
		HitWith(false, () => Prefabs.zabrany[0]);
		Assert.True(Core.engine.konecHry && !Core.autoRB.isKinematic);
		Assert.Equal("Trabant Rozbity", Core.ovladani.meshFilter.mesh.name);
		Assert.Contains(StandInHost.ActiveObjects, o => o.name.StartsWith("Vybuch"));
		Assert.Contains(StandInHost.ActiveObjects, o => o.name == "Zabrana Trosky(Clone)" || o.name == "Zabrana Trosky");

		HitWith(true, () => Prefabs.zabrany[0]);
		Assert.False(Core.engine.konecHry);
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("radlice"));
		Assert.Null(Core.ovladani.radliceRB.transform.parent);
		// Repeats the plough hit at base speed 450 with the barrier 40 to 43 ahead; a failure
		// message carries the distance and the printed output.
		foreach (float ahead in new[] { 40f, 41f, 42f, 43f })
		{
			HitWith(true, () => Prefabs.zabrany[0], ahead, 450);
			Assert.False(Core.engine.konecHry, ahead + " " + Said());
		}

		HitWith(true, () => Prefabs.mostZriceny[0]);
		Assert.True(Core.engine.konecHry);

		// Placed in the ended run's scene: a Center Of Mass child given to a Prekazka is applied
		// to the wreck's Rigidbody after one frame.
		GameObject wreck = Place(Prefabs.auta[0], 2, 50);
		Prekazka heavy = wreck.GetComponent<Prekazka>();
		heavy.centerOfMass = new GameObject("Center Of Mass").transform;
		heavy.centerOfMass.parent = wreck.transform;
		heavy.centerOfMass.localPosition = new Vector3(0, 0.5f, 0);
		StandInHost.Frame();
		Assert.Equal(new Vector3(0, 0.5f, 0), wreck.GetComponent<Rigidbody>().centerOfMass);
	}

	[Fact]
	public void ABarrelCountsOnceAndSplashesAndAFuelCanFillsUpToTheTank()
	{
		// With a 120 tank, a barrel counts once without ending the run, and its screen splashes
		// stay until 1.5 s after the barrel is destroyed.
		StartLevel(palivo: 120);
		Calm();
		Sud barrel = Place(Prefabs.sud, 0, 8).GetComponent<Sud>();
		Do("wait 1");
		Assert.Equal(1, Core.engine.pocetSudu);
		Assert.False(Core.engine.konecHry);
		Assert.True(barrel.splash.activeSelf);
		Assert.Contains(Core.ingameui.splasheZeSudu, s => s.activeSelf);
		Object.Destroy(barrel.gameObject);
		Do("wait 1.5");
		Assert.DoesNotContain(Core.ingameui.splasheZeSudu, s => s.activeSelf);
		Core.ovladani.palivo = 50;
		Place(Prefabs.palivo, 0, 8);
		Do("wait 1");
		// A can at 50 fuel gives about 96 after the second, while at 100 it lands between 115 and
		// 120, as the fill stops at the 120 tank.
		Assert.Equal(96, Core.ovladani.palivo, 0);
		Core.ovladani.palivo = 100;
		Place(Prefabs.palivo, 0, 8);
		Do("wait 1");
		Assert.InRange(Core.ovladani.palivo, 115, 120);
		Assert.Equal(2, Core.engine.pocetPaliva);
	}

	[Fact]
	public void RocketsFlyExplodeOnAnObstacleShakeKillAndScoreItOnce()
	{
		StartLevel();
		Calm();
		GameObject obstacle = Place(Prefabs.auta[0], 0, 40);
		Zombie zombie = Place(Prefabs.zombie[0], 4, 38).GetComponent<Zombie>();
		// One Fire takes the rocket label from 10 to 9 and puts two Strela objects in flight.
		Do("press Fire");
		Assert.Equal("9", Core.ingameui.labelRaketyPocetGamepad.text);
		Assert.Equal(2, StandInHost.ActiveObjects.Count(o => o.GetComponent<Strela>()));
		Do("wait 0.5");
		Assert.True(obstacle.GetComponent<Prekazka>().zapocitano && zombie.zapocitano);
		// 110 matches the 10 the kill test gets for a zombie plus 100 for the obstacle, each
		// counted once.
		Assert.Equal(110, Core.engine.score);
		Assert.Equal("Camera_Shake_2", Core.nastaveniTrepani.anim.playing);
		Core.ovladani.pocetStrel = 0;
		// Neither setting pocetStrel directly nor pressing Fire while paused alters the label,
		// which still reads 9.
		Do("press Fire", "click Button Pauza");
		Core.ovladani.pocetStrel = 4;
		Do("press Fire");
		Assert.Equal("9", Core.ingameui.labelRaketyPocet.text);
	}

	[Fact]
	public void AJumpingZombieRidesDrainsLightsItsSideAndDiesByButtonKeyOrJet()
	{
		StartLevel(palivo: 150);
		Calm();
		// Child index 10 of LEVEL SURVIVE holds the ZombieSkakajici_LevelObjekt spawner, tuned
		// here to start at once and jump every 0.3 s.
		GameObject spawner = GameObject.Find("LEVEL SURVIVE").transform.GetChild(10).gameObject;
		ZombieSkakajici_LevelObjekt jumping = spawner.GetComponent<ZombieSkakajici_LevelObjekt>();
		jumping.casHraniMin = 0;
		jumping.jakCastoSkaceMin = jumping.jakCastoSkaceMax = 0.3f;
		spawner.SetActive(true);
		foreach (string kill in new[] { "click", "press", "hold Jet" })
		{
			// Runs up to 400 frames until a rider whose zapocitano is false is on zombikNaAute;
			// Single then needs exactly one such rider.
			for (int i = 0; i < 400 && Core.ovladani.zombikNaAute.GetComponentsInChildren<ZombieSkakajici>().All(z => z.zombie.zapocitano); i++) StandInHost.Frame();
			ZombieSkakajici rider = Core.ovladani.zombikNaAute.GetComponentsInChildren<ZombieSkakajici>().Single(z => !z.zombie.zapocitano);
			spawner.SetActive(false);
			float health = Core.ovladani.zivoty;
			Do("wait 1.5");
			Assert.True(Core.ovladani.zivoty < health && Core.ovladani.jeNaAuteZombik);
			Image lit = rider.skocilZleva ? Core.ingameui.buttonLevyZombieImage : Core.ingameui.buttonPravyZombieImage;
			Assert.True(lit.enabled);
			string side = rider.skocilZleva ? "Levy" : "Pravy";
			// Kills the rider by the on-screen side button, the side key or 1.2 s of jet.
			// Afterwards it is counted, the side light is off and jeNaAuteZombik is false.
			Do(kill == "click" ? "click Button " + side + " Zombie" : kill == "press" ? "press Zombie " + side : "hold Jet", "wait 1.2", "release Jet");
			Assert.True(rider.zombie.zapocitano && !lit.enabled && !Core.ovladani.jeNaAuteZombik);
			spawner.SetActive(true);
		}
		spawner.SetActive(false);
		// With the spawner off, zivoty rises within a second. A rider whose kolikUbiraZombik is
		// set to 5 then drains it to 0 and ends the run within 1.5 s.
		float low = Core.ovladani.zivoty;
		Do("wait 1");
		Assert.True(Core.ovladani.zivoty > low);
		spawner.SetActive(true);
		for (int i = 0; i < 400 && Core.ovladani.zombikNaAute.GetComponentsInChildren<ZombieSkakajici>().All(z => z.zombie.zapocitano); i++) StandInHost.Frame();
		Core.ovladani.zombikNaAute.GetComponentsInChildren<ZombieSkakajici>().Single(z => !z.zombie.zapocitano).kolikUbiraZombik = 5;
		Do("wait 1.5");
		Assert.True(Core.engine.konecHry && Core.ovladani.zivoty <= 0);
	}

	[Fact]
	public void PauseStopsTimeBlursAndPausesTheRecording()
	{
		// With Everyplay recording on, each of the two pauses, one by button and one by key,
		// prints one recording paused line.
		PlayerPrefs.SetInt("everyplay", 1);
		StartLevel();
		Said();
		Do("click Button Pauza", "wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Core.blur.enabled && GameObject.Find("Panel Pauza") != null);
		Do("click Button Odpauzuj");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Core.blur.enabled || GameObject.Find("Panel Pauza") != null);
		Do("press Pauza");
		Assert.Equal(0f, Time.timeScale);
		Do("press Pauza");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(2, Said().Split('\n').Count(l => l == "[Everyplay] recording paused"));
	}

	[Fact]
	public void SmallEffectsMoveSoundFadeAndTear()
	{
		Start();
		Transform arrow = GameObject.Find("Text Novinka").transform;
		Vector3 before = arrow.localPosition;
		AudioSource menuSounds = GameObject.Find("Canvas Menu").GetComponent<AudioSource>();
		Do("click Button Gas Size", "wait 0.3");
		Assert.NotEqual(before, arrow.localPosition);
		Assert.Equal("Klik", menuSounds.oneShots.Single().name);
		Assert.NotEqual(0f, GameObject.Find("Model Palivo").transform.eulerAngles.y);

		StartLevel();
		Calm();
		GameObject meteor = Place(Prefabs.meteory[0], 20, 30);
		GameObject explosion = (GameObject)Object.Instantiate(Core.engine.vybuchyLQ[0].gameObject);
		Zombie zombie = Place(Prefabs.zombie[0], 0, 8).GetComponent<Zombie>();
		// A sanceNaUtrzeni of 1 leaves at least one joint with breakForce 0 after the hit.
		zombie.ragdollTrhani.sanceNaUtrzeni = 1;
		Do("wait 0.5");
		Assert.NotEqual(0f, meteor.transform.eulerAngles.x);
		Assert.True(explosion.GetComponent<AudioSource>().isPlaying);
		Assert.Contains(zombie.ragdollTrhani.joint, j => j.breakForce == 0);
		TextMesh score = StandInHost.ActiveObjects.Select(o => o.GetComponent<TextMesh>()).Single(t => t != null);
		float y = score.transform.position.y;
		Do("wait 0.3");
		Assert.True(score.transform.position.y > y && score.color.a < 0.5f);
		Do("wait 3");
		// A destroyed Unity object compares as false, so the floating score is gone within the 3
		// s.
		Assert.False(score);
		zombie.ragdollPrepinac.Ragdoll(false);
		Assert.True(zombie.ragdollObjekty[0].isKinematic && !zombie.ragdollCollidery[0].enabled && zombie.zombieAnimator.enabled);
	}
}
