/*
 * Builds the Level scene in code: the engine object carrying Core, Engine, ad settings, the
 * in-game UI controller and the prefab store; the car with its wheels, plough, jets and health
 * bar; the camera and its effects; the in-game canvas; and one settings object per level with its
 * spawners. Each component is stored in a field of Core, Engine, Ovladani or IngameUI as soon as
 * it is created, so the scripts find their references already filled. Prefabs go through
 * StandInHost.Prefab into ObjektyZasobnik and Engine, for the level spawners to draw from.
 * Build.sounds is set only while the in-game canvas is built.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>The Level scene: engine, car, camera, in-game UI, the four levels and their prefabs.</summary>
static class LevelScene
{
	/// <summary>
	/// Core is the hub: the engine, car, camera, UI and prefab store created below are all reached
	/// through its fields.
	/// </summary>
	internal static void Build()
	{
		GameObject engineObject = Go("Engine", null, true, "Engine");
		Core core = engineObject.Add<Core>();
		Engine engine = core.engine = engineObject.Add<Engine>();
		Reklama reklama = engine.reklama = engineObject.Add<Reklama>(r => { r.bezReklamy = 10; r.tapForTapAdView = true; r.tapForInterstitial = true; r.pozice = Reklama.Pozice.Dole; r.chartboostJednou = true; });
		engineObject.Add<GUIZmenVybrane>();
		// Prefabs takes the engine too, because it also fills Engine's explosion arrays and score
		// prefab.
		core.objektyZasobnik = Prefabs(engineObject.Add<ObjektyZasobnik>(), engine);
		IngameUI ui = core.ingameui = engineObject.Add<IngameUI>();

		Car(core, engine);
		// The camera starts 3 up and 7 behind the origin; its "MainCamera" tag makes it
		// Camera.main, from which Commands.Screen reads the Fisheye state.
		GameObject cam = Go("Main Camera", null, true, "MainCamera");
		cam.transform.localPosition = new Vector3(0, 3, -7);
		core.kamera = cam.Add<Camera>();
		cam.Add<ColorCorrectionCurves>();
		cam.Add<Fisheye>();
		// The blur effect is added disabled.
		core.blur = cam.Add<BlurEffect>(b => b.enabled = false);
		cam.Add<Kamera>();
		// NastaveniTrepani gets both an Animation and an Animator, both on the camera itself.
		core.nastaveniTrepani = cam.Add<NastaveniTrepani>(n => { n.anim = cam.Add<Animation>(); n.animator = cam.Add<Animator>(); });
		engine.hlavniSvetlo = Go("Hlavni Svetlo").Add<Light>();
		// Mazani stands 30 units behind the origin, matching its vzdalenostOdAuta of −30, with a
		// 200 by 200 trigger 10 deep, so objects with colliders, as Build.Solid makes them, can
		// reach it.
		Go("Mazani", null, new Vector3(0, 0, -30)).Add<Mazani>(m => { m.vzdalenostOdAuta = -30; m.gameObject.Add<BoxCollider>(c => { c.isTrigger = true; c.size = new Vector3(200, 200, 10); }); });

		IngameUi(ui, engine);
		Levels(engine);
	}

	static void Car(Core core, Engine engine)
	{
		// The "Player" tag is how Commands.Screen finds the car.
		GameObject car = core.auto = Go("Trabant", null, true, "Player");
		core.autoTR = car.transform;
		core.autoRB = car.Add<Rigidbody>(r => r.isKinematic = true);
		core.autoAU = car.Add<AudioSource>(a => a.clip = new AudioClip("Motor"));
		core.autoANIM = car.Add<Animator>();
		// The box is 1.8 wide, 1.5 tall and 4 long; its centre 0.75 up puts the box's base at the
		// car's origin.
		car.Add<BoxCollider>(c => { c.size = new Vector3(1.8f, 1.5f, 4f); c.center = new Vector3(0, 0.75f, 0); });
		Ovladani o = core.ovladani = car.Add<Ovladani>();
		o.meshFilter = car.Add<MeshFilter>(m => m.mesh = new Mesh("Trabant"));
		// The wrecked mesh is kept in a field only; the MeshFilter starts with the whole "Trabant"
		// mesh.
		o.meshRozbity = new Mesh("Trabant Rozbity");
		Transform t = car.transform;
		// The rocket prefab is built once by Rocket and only its transform is kept.
		o.raketaPrefab = StandInHost.Prefab(Rocket).transform;
		// The front wheels hang under their steering pivots at x ±0.8, z 1.3, so they turn with
		// them; the rear wheels at z −1.3 hang straight from the car.
		o.leveKoloZataceni = Go("Leve Kolo Zataceni", t, new Vector3(-0.8f, 0.3f, 1.3f)).transform;
		o.praveKoloZataceni = Go("Prave Kolo Zataceni", t, new Vector3(0.8f, 0.3f, 1.3f)).transform;
		o.leveKolo = Go("Leve Kolo", o.leveKoloZataceni).transform;
		o.praveKolo = Go("Prave Kolo", o.praveKoloZataceni).transform;
		o.leveKoloZadni = Go("Leve Kolo Zadni", t, new Vector3(-0.8f, 0.3f, -1.3f)).transform;
		o.praveKoloZadni = Go("Prave Kolo Zadni", t, new Vector3(0.8f, 0.3f, -1.3f)).transform;
		o.centerOfMass = Go("Center Of Mass", t, new Vector3(0, 0.4f, 0)).transform;
		o.zombikNaAute = Go("Zombik Na Aute", t, new Vector3(0, 1.5f, 0)).transform;
		// The plough sits 4 ahead of the car, tagged "Radlice", with its own kinematic rigidbody
		// and a box as wide as the car.
		GameObject plough = Go("Radlice", t, new Vector3(0, 0.4f, 4f));
		plough.tag = "Radlice";
		o.radliceRB = plough.Add<Rigidbody>(r => r.isKinematic = true);
		plough.Add<BoxCollider>(c => c.size = new Vector3(1.8f, 0.6f, 4f));
		GameObject jet = Go("Zvuk Trysek", t);
		// The jet sound source starts at volume 0.
		jet.Add<AudioSource>(a => { a.clip = new AudioClip("Trysky"); a.volume = 0; });
		o.zvukTrysek = jet.Add<AktivujZvukTrysek>();
		Go("Dym Trysek", t, new Vector3(0, 0.5f, -2)).Add<ParticleSystem>().gameObject.Add<TryskyDym>();
		Go("Vyfuk", t, new Vector3(0.5f, 0.2f, -2)).Add<ParticleSystem>(p => p.emissionRate = 30).gameObject.Add<VyfukovePlyny>();
		// The health canvas is a child of the car and starts disabled; Visible hides everything
		// under a disabled Canvas, so Progress Zivoty is not listed as a bar until the canvas is
		// enabled.
		GameObject health = Go("Canvas Zivoty", t, true, null, true);
		o.canvasZivoty = health.Add<Canvas>(c => c.enabled = false);
		o.progressZivoty = Img("Progress Zivoty", health.transform);
		// Both car lights start inactive; Screen's "car lights" reports the first one's
		// activeSelf.
		engine.svetlaTrabika = new[] { Go("Svetlo Leve", t, false), Go("Svetlo Prave", t, false) };
		foreach (GameObject light in engine.svetlaTrabika) light.Add<Light>();
	}

	static void IngameUi(IngameUI ui, Engine engine)
	{
		// Setting Build.sounds to this canvas's GUIZvukyTlacitek makes every Btn below also play
		// the click; it is cleared at the end of this method.
		GameObject canvas = Go("Canvas Ingame", null, true, null, true);
		canvas.Add<AudioSource>();
		sounds = canvas.Add<GUIZvukyTlacitek>();
		Transform c = canvas.transform;
		GameObject ingame = ui.panelIngame = Panel("Panel Ingame", c);
		ingame.Add<Animator>();
		ui.textIngame = Label("Text Ingame", ingame.transform);
		ui.labelBrains = Label("Label Brains", ingame.transform);
		ui.imageMissionProgress = Img("Mission Progress", ingame.transform);
		ui.fuelRucicka = Panel("Fuel Rucicka", ingame.transform).transform;
		ui.fuelKontrolka = Panel("Fuel Kontrolka", ingame.transform);

		GameObject touch = Panel("Panel Dotyk", ingame.transform);
		GameObject keys = Panel("Panel Gamepad", ingame.transform);
		// Events creates the scene's EventSystem and a KonfigurujJoysticky that knows the touch
		// and gamepad panels.
		ui.konfigurujJoysticky = Scenes.Events(touch, keys);
		RectTransform[] places = new RectTransform[6];
		for (int i = 0; i < 6; i++)
		{
			places[i] = (RectTransform)Panel("Placeholder " + (i + 1), touch.transform).transform;
			// The six slots form a row at y −250: the first three at x −400, −280 and −160, the
			// last three at 160, 280 and 400 (slot i 4 gives 160 + 1 · 120 = 280).
			places[i].localPosition = new Vector3(i < 3 ? -400 + i * 120 : 160 + (i - 3) * 120, -250, 0);
		}
		ui.placeholder1 = places[0]; ui.placeholder2 = places[1]; ui.placeholder3 = places[2];
		ui.placeholder4 = places[3]; ui.placeholder5 = places[4]; ui.placeholder6 = places[5];
		// Steering and jet are hold controls, a TouchControl whose down and up call the paired
		// actions; rockets and the two zombie buttons are ordinary Buttons that act on click.
		ui.buttonDoleva = Hold("Button Doleva", touch.transform, ui.Doleva, ui.DolevaVypni);
		ui.buttonDoprava = Hold("Button Doprava", touch.transform, ui.Doprava, ui.DopravaVypni);
		ui.buttonTrysky = Hold("Button Trysky", touch.transform, ui.Trysky, ui.TryskyVypni);
		Button rockets = Btn("Button Rakety", touch.transform, ui.Vystrel);
		ui.buttonRakety = (RectTransform)rockets.transform;
		ui.labelRaketyPocet = Label("Label Rakety", rockets.transform);
		Button left = Btn("Button Levy Zombie", touch.transform, ui.ZabijLeveho);
		ui.buttonLevyZombie = (RectTransform)left.transform;
		// The Image goes on the button's own object, which is what Screen's lit-button check
		// reads.
		ui.buttonLevyZombieImage = left.gameObject.Add<Image>();
		Button right = Btn("Button Pravy Zombie", touch.transform, ui.ZabijPraveho);
		ui.buttonPravyZombie = (RectTransform)right.transform;
		ui.buttonPravyZombieImage = right.gameObject.Add<Image>();
		ui.raketyPodklad = Panel("Rakety Podklad", keys.transform);
		ui.labelRaketyPocetGamepad = Label("Label Rakety Gamepad", keys.transform);
		ui.splashe = new GameObject[3];
		// The three splashes and the two barrel splashes start inactive.
		for (int i = 0; i < 3; i++) ui.splashe[i] = Panel("Splash " + (i + 1), c, false);
		ui.splasheZeSudu = new[] { Panel("Splash Sud 1", c, false), Panel("Splash Sud 2", c, false) };
		GameObject dialog = Panel("Dialog", c);
		ui.dialogAnimator = dialog.Add<Animator>();
		ui.textDialog = Label("Text Dialog", dialog.transform);

		GameObject pause = ui.panelPauza = Panel("Panel Pauza", c, false);
		// The pause button lives on the in-game panel; pause and resume both call engine.Pauza and
		// differ only in showing or hiding the pause panel.
		ui.pauzaButton = Btn("Button Pauza", ingame.transform, () => { engine.Pauza(); pause.SetActive(true); });
		ui.odpauzujButton = Btn("Button Odpauzuj", pause.transform, () => { engine.Pauza(); pause.SetActive(false); });
		// Ending from pause hides the pause panel, shrinks the in-game panel (which Visible then
		// treats as not seen), grows the end panel, and only then calls KonecHry.
		ui.konecHryButton = Btn("Button Konec Hry", pause.transform, () =>
		{
			pause.SetActive(false);
			ingame.GetComponent<Animator>().Play("Zmensi");
			ui.panelKonec.GetComponent<Animator>().Play("Zvetsi");
			engine.KonecHry();
		});
		Btn("Button Restart Pauza", pause.transform, engine.RestartLevelu);
		Btn("Button Menu Pauza", pause.transform, engine.DoMenu);

		ui.panelLoading = Panel("Panel Loading", c, false);
		ui.panelCrack = Panel("Panel Crack", c, false);
		// The end panel is active from the start but counts as unseen until its animator plays
		// "Zvetsi".
		GameObject end = ui.panelKonec = Panel("Panel Konec", c);
		end.Add<Animator>();
		ui.konecText = Label("Text Konec", end.transform);
		ui.labelBrainsKonec = Label("Label Brains Konec", end.transform);
		// The restart button is kept in two IngameUI fields; it and Next start inactive, and both
		// call RestartLevelu.
		ui.restartButton = ui.konecRestart = Btn("Button Restart", end.transform, engine.RestartLevelu, false).gameObject;
		ui.konecNext = Btn("Button Next", end.transform, engine.RestartLevelu, false).gameObject;
		Button menu = Btn("Button Menu", end.transform, engine.DoMenu);
		Button blade = Btn("Button Blade", end.transform, engine.RadliceKup);
		ui.textBuyBlade = Label("Text Buy Blade", blade.transform, "BLADE 500");
		ButtonEventy buttons = end.Add<ButtonEventy>();
		Button video = Btn("Button Video Konec", end.transform, () => buttons.VideoOdmena(true));
		Button everyplay = Btn("Button Everyplay", end.transform, engine.ZobrazEveryplay);
		// The blade button's hiding is set by schovejKdyzJeJedna on the encrypted PlayerPrefs
		// value "radlice".
		GUISchovejKdyz bladeHide = Hide(blade.gameObject, s => { s.schovejKdyzJeJedna = true; s.encryptedPlayerPrefs = true; s.schovejKdyzJeJednaPromenna = "radlice"; });
		ui.schovejKdyz = new[] { bladeHide, Hide(everyplay.gameObject, s => { s.kdyzNeniPodporaEveryplay = true; s.nastavVeStartu = false; }) };
		// The menu button's navigation is rewritten from the blade button's GUISchovejKdyz, with
		// video above and Everyplay below, and not at Start.
		ui.predelejNavigaci = new[] { menu.gameObject.Add<GUIPredelejNavigaci>(n => { n.nastavVeStartu = false; n.kdyzJeSchovany = true; n.guiSchovejKdyz = bladeHide; n.onUp = video; n.onDown = everyplay; }) };
		// Clearing sounds keeps later scenes' buttons from adding this canvas's click.
		sounds = null;
	}

	/// <summary>
	/// A hold control is a panel with an Image and a TouchControl, returned as its RectTransform
	/// for the IngameUI fields.
	/// </summary>
	static RectTransform Hold(string name, Transform parent, Action down, Action up)
	{
		GameObject go = Panel(name, parent);
		go.Add<Image>();
		go.Add<TouchControl>(t => { t.down = down; t.up = up; });
		return (RectTransform)go.transform;
	}

	static void Levels(Engine engine)
	{
		// The survive level is a day level with a SurviveNastaveni and the full set of spawners,
		// bridges and meteors included.
		GameObject survive = Level("LEVEL SURVIVE", false, new Color(0.5f, 0.7f, 1f));
		engine.surviveNastaveni = survive.Add<SurviveNastaveni>(s => s.casKonceHry = 100);
		Spawners(survive.transform, true);
		// Levels 1 and 3 have no failure test (Netestuj, limit 0); level 2 is the only night level
		// and fails once jet time reaches 4.
		Mission("LEVEL 1", false, "KILL <zhsm> MORE ZOMBIES", MiseNastaveni.Promenna.PocetMozku, 15, "<size=60>MISSION COMPLETE!</size><br>15 ZOMBIES KILLED", MiseNastaveni.Promenna.Netestuj, 0, "<size=60>MISSION FAILED</size><br>THE TRABANT IS WRECKED");
		Mission("LEVEL 2", true, "DRIVE <zhsm> M MORE<br>JET LEFT <zhnm> S", MiseNastaveni.Promenna.Dojezd, 600, "<size=60>MISSION COMPLETE!</size><br>600 M AT NIGHT", MiseNastaveni.Promenna.CasPouzivaniJetu, 4, "<size=60>MISSION FAILED</size><br>THE JET RAN TOO LONG");
		Mission("LEVEL 3", false, "SMASH <zhsm> MORE BARRELS", MiseNastaveni.Promenna.PocetSudu, 2, "<size=60>MISSION COMPLETE!</size><br>BARRELS SMASHED", MiseNastaveni.Promenna.Netestuj, 0, "<size=60>MISSION FAILED</size><br>THE TRABANT IS WRECKED");
	}

	/// <summary>
	/// The night flag switches on the car lights and fog and picks the darker light, ambient and
	/// sky material; the fog colour is the same either way.
	/// </summary>
	static GameObject Level(string name, bool night, Color sky) => Go(name).Add<Level>(l =>
	{
		l.zapniSvetlaTrabika = night;
		// Night light is lower and dimmer: pitch 20 against 50, intensity 0.3 against 0.8 in low
		// quality and 0.2 against 0.6 in high.
		l.hlavniSvetloOrientace = new Vector3(night ? 20 : 50, -30, 0);
		l.hlavniSvetloIntenzitaLQ = night ? 0.3f : 0.8f;
		l.hlavniSvetloIntenzitaHQ = night ? 0.2f : 0.6f;
		l.hlavniSvetloBarva = night ? new Color(0.6f, 0.6f, 1f) : Color.white;
		l.obloha = new Material(night ? "Obloha Noc" : "Obloha Den");
		l.oblohaBarva = sky;
		l.ambientniSvetlo = night ? new Color(0.1f, 0.1f, 0.2f) : new Color(0.5f, 0.5f, 0.5f);
		l.fog = night;
		l.fogBarva = new Color(0.1f, 0.1f, 0.15f);
	}).gameObject;

	static void Mission(string name, bool night, string text, MiseNastaveni.Promenna success, int goal, string successText, MiseNastaveni.Promenna failure, int limit, string failureText)
	{
		// Missions get their sky colour from the night flag alone.
		GameObject level = Level(name, night, night ? new Color(0.05f, 0.05f, 0.1f) : new Color(0.6f, 0.8f, 1f));
		level.Add<MiseNastaveni>(m =>
		{
			m.popisek = text;
			// Success and failure both use JeVetsiRovno, so a goal of 15 is met once the value
			// reaches 15.
			m.promennaUspech = success; m.miseSplnenaKdyz = MiseNastaveni.TestPromenne.JeVetsiRovno; m.hodnotaSplneniMise = goal; m.miseSplnenaText = successText;
			m.promennaNeuspech = failure; m.miseNesplnenaKdyz = MiseNastaveni.TestPromenne.JeVetsiRovno; m.hodnotaNesplneniMise = limit; m.miseNesplnenaText = failureText;
			// Substring(6) drops "LEVEL ", so "LEVEL 2" gives "2", one of the achievement names
			// Scenes.Init lists.
			m.jmenoAchievmentu = name.Substring(6);
		});
		// Among the missions only LEVEL 3 also spawns collapsed bridges and meteors.
		Spawners(level.transform, name == "LEVEL 3");
	}

	static void Spawners(Transform level, bool all)
	{
		Go("Cesta", level).Add<Cesta_LevelObjekt>(c => { c.pletivoStranaCasHraniMax = 30; c.pletivoCeleCasHraniMin = 30; });
		Go("Zombie", level).Add<Zombie_LevelObjekt>();
		Go("Zombie Parici", level).Add<Zombie_LevelObjekt>(z => { z.typZombika = Zombie.TypZombika.Parici; z.casHraniMin = 15; z.zMin = 30; z.zMax = 50; });
		Go("Palivo", level).Add<Palivo_LevelObjekt>(p => p.sanceNaVytvoreniMin = 0.6f);
		Go("Zabrany", level).Add<Zabrany_LevelObjekt>(z => z.casHraniMin = 3);
		Go("Auta", level).Add<Auta_LevelObjekt>(a => a.casHraniMin = 8);
		Go("Lampy", level).Add<Lampa_LevelObjekt>();
		Go("Panelaky", level).Add<Panelaky_LevelObjekt>();
		Go("Domecky", level).Add<Domecky_LevelObjekt>();
		Go("Sudy", level).Add<Sud_LevelObjekt>(s => s.casHraniMin = 2);
		Go("Zombie Skakajici", level).Add<ZombieSkakajici_LevelObjekt>(z => z.casHraniMin = 10);
		// With all false, only the eleven common spawners above are created.
		if (!all) return;
		Go("Most Zriceny", level).Add<MostZriceny_LevelObjekt>(m => m.casHraniMin = 20);
		Go("Meteory", level).Add<Meteor_LevelObjekt>(m => m.casHraniMin = 30);
	}

	/// <summary>The prefabs, kept out of the scene until a spawner instantiates them.</summary>
	static ObjektyZasobnik Prefabs(ObjektyZasobnik z, Engine engine)
	{
		// A road segment is 12 wide and 10 long with its top at y −0.1, on layer 2, Unity's
		// built-in Ignore Raycast layer.
		z.cesta = StandInHost.Prefab(() => Solid("Cesta", new Vector3(12, 1, 10), new Vector3(0, -0.6f, 0), null, 2));
		// The fenced roads are the same segment with a fence child: 5 wide at x −3.5 or 3.5 for
		// one side, or 12 wide across the whole road.
		z.cestaPletivoStrany = new[] { Fence("Cesta Pletivo Strana Leva", "Pletivo Leve", -3.5f, 5), Fence("Cesta Pletivo Strana Prava", "Pletivo Prave", 3.5f, 5) };
		z.cestaPletivoCele = Fence("Cesta Pletivo Cele", "Pletivo Cele", 0, 12);
		z.zombie = new[] { StandInHost.Prefab(() => ZombiePrefab("Zombie Muz")), StandInHost.Prefab(() => ZombiePrefab("Zombie Zena")) };
		z.palivo = StandInHost.Prefab(FuelCan);
		z.zabrany = new[] { Obstacle("Zabrana", new Vector3(3, 1.5f, 0.5f), 50, true), Obstacle("Zabrana Betonova", new Vector3(2, 1, 1), 50, true) };
		z.auta = new[] { Obstacle("Auto Vrak", new Vector3(2, 1.5f, 4), 100, true), Obstacle("Autobus Vrak", new Vector3(2.5f, 3, 9), 150, true) };
		z.lampaLQ = StandInHost.Prefab(() => Solid("Lampa", new Vector3(0.3f, 6, 0.3f), new Vector3(0, 3, 0)));
		z.lampaSeSvetlemHQ = StandInHost.Prefab(() => { GameObject l = Solid("Lampa Se Svetlem", new Vector3(0.3f, 6, 0.3f), new Vector3(0, 3, 0)); Go("Svetlo", l.transform).Add<Light>(); return l; });
		z.budovyLQ = new[] { Building("Panelak", false), Building("Panelak Vysoky", false) };
		z.budovyHQ = new[] { Building("Panelak HQ", true), Building("Panelak Vysoky HQ", true) };
		z.domeckyLQ = new[] { Building("Domek", false), Building("Chata", false) };
		z.domeckyHQ = new[] { Building("Domek HQ", true), Building("Chata HQ", true) };
		// The collapsed bridge gives no points, cannot be shot and gets no debris.
		z.mostZriceny = new[] { Obstacle("Most Zriceny", new Vector3(12, 3, 2), 0, false) };
		GameObject meteor = Obstacle("Meteor", new Vector3(2, 2, 2), 200, true);
		// The meteor is the only obstacle that falls under gravity and spins.
		meteor.GetComponent<Rigidbody>().useGravity = true;
		meteor.Add<AnimaceTransform>(a => { a.rotX = true; a.rotY = true; });
		z.meteory = new[] { meteor };
		z.sud = Barrel();
		// The record line is a flat trigger, so the car passes through it.
		z.rekordNapis = StandInHost.Prefab(() => { GameObject r = Solid("Rekord Cara", new Vector3(12, 0.1f, 0.5f), Vector3.zero); r.GetComponent<BoxCollider>().isTrigger = true; return r; });
		engine.vybuchyLQ = new[] { Explosion("Vybuch LQ").transform };
		engine.vybuchyHQ = new[] { Explosion("Vybuch HQ").transform, Explosion("Vybuch HQ Ohnivy").transform };
		engine.skorePrefab = StandInHost.Prefab(() => { GameObject s = Go("Skore"); s.Add<TextMesh>(); s.Add<Skore>(); return s; }).transform;
		return z;
	}

	/// <summary>
	/// The fence is the obstacle, with 0 points, neither shootable nor exploding; the road is
	/// returned, so the fence comes along as its child.
	/// </summary>
	static GameObject Fence(string name, string fenceName, float x, float width) => StandInHost.Prefab(() =>
	{
		GameObject road = Solid(name, new Vector3(12, 1, 10), new Vector3(0, -0.6f, 0), null, 2);
		GameObject fence = Solid(fenceName, new Vector3(width, 2, 0.3f), new Vector3(0, 1, 0), road.transform);
		fence.transform.localPosition = new Vector3(x, 0, 0);
		AddPrekazka(fence, 0, false, false);
		return road;
	});

	static GameObject Obstacle(string name, Vector3 size, int points, bool canBeShot) => StandInHost.Prefab(() =>
	{
		// Centring the box at half its height puts the obstacle's base at its origin: a 1.5 tall
		// barrier gets centre y 0.75.
		GameObject o = Solid(name, size, new Vector3(0, size.y / 2, 0));
		GameObject whole = Go(name + " Cely", o.transform);
		// The "Cely" child is the object replaced on destruction, and a separate "Trosky" debris
		// prefab is made for each obstacle prefab.
		AddPrekazka(o, points, canBeShot, true, whole);
		return o;
	});

	static void AddPrekazka(GameObject o, int points, bool canBeShot, bool explodes, GameObject whole = null)
	{
		// Every obstacle gets a rigidbody without gravity; the meteor turns gravity back on
		// afterwards.
		o.Add<Rigidbody>(r => r.useGravity = false);
		AudioSource au = o.Add<AudioSource>();
		o.Add<Prekazka>(p =>
		{
			// hracExploduje is set true for every obstacle this builds.
			p.pocetBodu = points; p.muzeBytSestrelena = canBeShot; p.hracExploduje = true; p.prekazkaExploduje = explodes;
			p.zvukNarazu = Clips("Naraz Plech", "Naraz Beton");
			p.meshFilter = o.GetComponent<MeshFilter>(); p.meshRenderer = o.GetComponent<MeshRenderer>();
			p.rozbityMesh = new Mesh(o.name + " Rozbity"); p.rozbitaTextura = new Texture(o.name + " Rozbita");
			p.au = au; p.tr = o.transform;
			// Without a whole object both arrays are empty rather than null.
			p.puvodniObjekty = whole == null ? new GameObject[0] : new[] { whole };
			p.nahrazeneObjekty = whole == null ? new Transform[0] : new[] { StandInHost.Prefab(() => Solid(o.name + " Trosky", Vector3.one, Vector3.zero)).transform };
		});
	}

	static GameObject Barrel() => StandInHost.Prefab(() =>
	{
		GameObject b = Solid("Sud", new Vector3(1, 1.2f, 1), new Vector3(0, 0.6f, 0));
		Sud sud = b.Add<Sud>(s => s.splash = Go("Sud Splash", b.transform, false));
		AddPrekazka(b, 20, true, false);
		// The barrel reuses the Prekazka that AddPrekazka just added, and is the only prefab here
		// that sets muzeZabitPlayera to false.
		sud.prekazka = b.GetComponent<Prekazka>();
		sud.prekazka.muzeZabitPlayera = false;
		return b;
	});

	static GameObject Building(string name, bool hq) => StandInHost.Prefab(() =>
	{
		GameObject b = Solid(name, new Vector3(8, 15, 8), new Vector3(0, 7.5f, 0));
		// Only HQ buildings get ShaderNejvyssiKvalita, with their own "Shader HQ" material.
		if (hq) b.Add<ShaderNejvyssiKvalita>(s => { s.meshRenderer = b.GetComponent<MeshRenderer>(); s.shaderHQ = new Material(name + " Shader HQ"); });
		return b;
	});

	static GameObject Explosion(string name) => StandInHost.Prefab(() =>
	{
		GameObject e = Go(name);
		e.Add<SphereCollider>(c => c.isTrigger = true);
		e.Add<AudioSource>();
		// An explosion is a trigger sphere, a 500-rate particle burst and a sound picked by
		// PrehrajNahodnyZvuk from two clips.
		e.Add<ParticleSystem>(p => p.emissionRate = 500);
		e.Add<PrehrajNahodnyZvuk>(z => z.zvuk = Clips("Vybuch 1", "Vybuch 2"));
		return e;
	});

	static GameObject Rocket()
	{
		GameObject r = Go("Raketa");
		r.Add<Rigidbody>(b => b.isKinematic = true);
		r.Add<AudioSource>(a => a.clip = new AudioClip("Raketa Let"));
		r.Add<Strela>(s =>
		{
			// The rocket's smoke starts inactive; its trigger sphere is kept in raketaCollider.
			s.kourZrakety = Go("Kour Z Rakety", r.transform, false);
			s.kourZrakety.Add<ParticleSystem>(p => p.emissionRate = 100);
			s.raketa = Go("Model Rakety", r.transform);
			s.raketaCollider = r.Add<SphereCollider>(c => c.isTrigger = true);
		});
		return r;
	}

	static GameObject FuelCan()
	{
		GameObject can = Go("Kanystr");
		// The can's trigger has radius 1 and is raised 0.8, the same height as the tank child.
		can.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 1; c.center = new Vector3(0, 0.8f, 0); });
		can.Add<Palivo>(p =>
		{
			p.nadrz = Go("Nadrz", can.transform, new Vector3(0, 0.8f, 0)).transform;
			p.podlkad = Go("Podklad", can.transform).transform;
			p.podlkad2 = Go("Podklad 2", can.transform).transform;
			p.au = can.Add<AudioSource>(a => a.clip = new AudioClip("Tankovani"));
		});
		return can;
	}

	static GameObject ZombiePrefab(string name)
	{
		// The "Zombie" tag is what Commands.Screen lists among objects ahead of the car.
		GameObject z = Go(name, null, true, "Zombie");
		Zombie zombie = z.Add<Zombie>();
		zombie.pocetBodu = 10;
		zombie.tr = z.transform;
		zombie.au = z.Add<AudioSource>();
		// The clip "Zastaveni" gets an animation event that calls ZvukRana.
		zombie.zombieAnimator = z.Add<Animator>(a => a.clipEvents["Zastaveni"] = (1f, "ZvukRana"));
		// The walking trigger starts disabled.
		zombie.triggerChodiciho = z.Add<CapsuleCollider>(c => { c.isTrigger = true; c.enabled = false; c.center = new Vector3(0, 1, 0); });
		zombie.zombieNormal = Clips("Zombie Vrceni");
		zombie.zombieSmrt = Clips("Zombie Smrt 1", "Zombie Smrt 2");
		zombie.zombieNaraz = Clips("Naraz Telo");
		zombie.zombieBouchani = Clips("Bouchani");
		zombie.zombieMaterial = new[] { new Material("Zombie Zelena"), new Material("Zombie Seda") };
		zombie.mesh = new SkinnedMeshRenderer[3];
		for (int i = 0; i < 3; i++) zombie.mesh[i] = Go("Mesh " + (i + 1), z.transform).Add<SkinnedMeshRenderer>();
		zombie.kolizeSobjektem = Go("Kolize S Objektem", z.transform, new Vector3(0, 1, 1.5f)).transform;
		zombie.krev = Go("Krev", z.transform, false);
		zombie.krevCastice = zombie.krev.Add<ParticleSystem>();

		// The rig root, tagged "ZombieRig" and 1 up, carries the jumping zombie's trigger and
		// ZombieSkakajici, both disabled.
		GameObject root = Go("Root", z.transform, true, "ZombieRig");
		root.transform.localPosition = new Vector3(0, 1, 0);
		zombie.triggerSkakajiciho = root.Add<CapsuleCollider>(c => { c.isTrigger = true; c.enabled = false; });
		zombie.skriptSkakajiciho = root.Add<ZombieSkakajici>(s => { s.zombie = zombie; s.zombieTR = z.transform; s.enabled = false; });
		string[] bones = { "Panev", "Hlava", "Ruka Leva", "Ruka Prava" };
		zombie.ragdollObjekty = new Rigidbody[bones.Length];
		zombie.ragdollCollidery = new Collider[bones.Length];
		var joints = new CharacterJoint[bones.Length];
		// Each bone gets a kinematic rigidbody, a disabled 0.2 sphere and a CharacterJoint; the
		// three arrays share the bone order, which RagdollPrepinac and RagdollTrhani rely on.
		for (int i = 0; i < bones.Length; i++)
		{
			GameObject bone = Go(bones[i], root.transform);
			zombie.ragdollObjekty[i] = bone.Add<Rigidbody>(r => r.isKinematic = true);
			zombie.ragdollCollidery[i] = bone.Add<SphereCollider>(c => { c.enabled = false; c.radius = 0.2f; });
			joints[i] = bone.Add<CharacterJoint>();
		}
		zombie.ragdollPrepinac = z.Add<RagdollPrepinac>(r => { r.rigidBody = zombie.ragdollObjekty; r.kolidery = zombie.ragdollCollidery; r.animator = zombie.zombieAnimator; });
		// Meshes follow the bone order: none for the pelvis, one for the head, and the same mesh
		// name for both arms.
		zombie.ragdollTrhani = z.Add<RagdollTrhani>(r => { r.puvodniMeshRenderer = zombie.mesh; r.joint = joints; r.pridruzenyMesh = new[] { null, new Mesh("Zombie Bez Hlavy"), new Mesh("Zombie Bez Ruky"), new Mesh("Zombie Bez Ruky") }; });
		return z;
	}
}
