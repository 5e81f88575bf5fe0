/*
 * Registers the game's four scenes with StandInHost by name and builds each in code when it loads.
 * Init makes objects kept across loads with DontDestroy: the system object with its music, the
 * achievement popup and the ad object. Menu builds the menu canvas, with the level list and its
 * explicit navigation, the garage, the settings and the prompt panels, wiring buttons to Menu,
 * ButtonEventy and GPlay_moje; Tutorial builds a slide and three start panels for SpustHru. Events
 * gives Menu, Tutorial and LevelScene their EventSystem, and Build.sounds is set only while the
 * Menu canvas is built.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The host's part: the game's scenes, built in code in the build order Init, Menu, Tutorial,
/// Level, with the components, references and inspector values the scripts rely on.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// These names are what StandInHost.LoadScene and Program's --scene accept.
		StandInHost.AddScene("Init", Init);
		StandInHost.AddScene("Menu", Menu);
		StandInHost.AddScene("Tutorial", Tutorial);
		StandInHost.AddScene("Level", LevelScene.Build);
	}

	static void Init()
	{
		GameObject system = Go("SystemTrabi", null, true, "SystemTrabi");
		system.Add<SystemTrabi>();
		system.Add<DontDestroy>();
		// The music source loops; Hudba picks from three clips.
		system.Add<AudioSource>(a => a.loop = true);
		system.Add<Hudba>(h => h.hudbaSeznam = Clips("Zombie Polka", "Trabant Rock", "Dalnice Blues"));

		GameObject achievmenty = Go("ACHIEVMENTY");
		GameObject popup = Panel("Panel Achievment", achievmenty.transform);
		achievmenty.Add<AudioSource>();
		achievmenty.Add<AchievmentyZasobnik>(a =>
		{
			// The names "1" to "3" are what LevelScene's missions pass as jmenoAchievmentu; the
			// Android and Apple IDs are matched to them by index.
			a.achievmentyJmena = new[] { "1", "2", "3" };
			a.androidID = new[] { "CgkIach_level1", "CgkIach_level2", "CgkIach_level3" };
			a.appleID = new[] { "ach.level1", "ach.level2", "ach.level3" };
			a.achievmentGameObject = popup;
			a.achievmentText = Label("Text Achievment", popup.transform);
			a.achievmentAnimator = popup.Add<Animator>();
			a.achievmentAnimatorTrigger = "Zobraz";
			a.zvukObecnyAchievmentu = new AudioClip("Achievment");
			// An empty array of per-achievement sounds.
			a.zvukKonkretniAchievmentu = new AudioClip[0];
		});
		achievmenty.Add<DontDestroy>();

		GameObject admob = Go("AdMob", null, true, "System");
		admob.Add<AdMob_moje>(a => { a.idReklamyAndroid = "ca-app-pub-0000000000000000/0000000000"; a.poziceBaneru = GoogleMobileAds.Api.AdPosition.Bottom; });
		admob.Add<DontDestroy>();
	}

	/// <summary>The EventSystem with its input module and the joystick set-up.</summary>
	internal static KonfigurujJoysticky Events(GameObject touchPanel, GameObject keyPanel)
	{
		// Each call makes a new EventSystem with a StandaloneInputModule; Tutorial passes null for
		// both panels.
		GameObject es = Go("EventSystem");
		es.Add<EventSystem>();
		StandaloneInputModule input = es.Add<StandaloneInputModule>();
		return es.Add<KonfigurujJoysticky>(k =>
		{
			k.inputModul = input;
			k.najdiSelectable = true;
			k.klavesoveOvladaniProDesktop = true;
			k.vypniHoverProDesktop = true;
			k.schovaneSelectable = new Selectable[0];
			k.dotykovyPanel = touchPanel;
			k.klavesovyPanel = keyPanel;
		});
	}

	static void Menu()
	{
		GameObject canvas = Go("Canvas Menu", null, true, null, true);
		canvas.Add<AudioSource>();
		// While sounds is set, every Btn below also plays the click; it is cleared when the menu
		// is done.
		sounds = canvas.Add<GUIZvukyTlacitek>();
		GameObject main = Panel("Panel Hlavni", canvas.transform);
		GameObject keys = Panel("Panel Klavesy", main.transform);
		GameObject touch = Panel("Panel Dotyk", main.transform);
		KonfigurujJoysticky joysticks = Events(touch, keys);
		GameObject menuObject = Go("Menu");
		Menu menu = menuObject.Add<Menu>();
		GPlay_moje gplay = menuObject.Add<GPlay_moje>(g =>
		{
			// There is one leaderboard, index 0, the one the leaderboard button shows.
			g.idTabulkySkore = new[] { "CgkIleaderboard_survive" };
			g.promennaSkore = new[] { "nejlepsiScore" };
			g.maximalniSkore = new[] { 100000 };
		});
		ButtonEventy buttons = menuObject.Add<ButtonEventy>();
		GUIZmenVybrane select = menuObject.Add<GUIZmenVybrane>();
		menuObject.Add<DebugDeleteAll>();
		menuObject.Add<GUILokalizaceNastaveni>();
		Go("Editor Poznamka").Add<DestroyOnAwake>();
		menu.konfigurujJoysticky = joysticks;
		menu.hlavniPanel = main;

		Label("Text Klavesy", keys.transform, "ARROWS STEER, SPACE JET, ENTER ROCKETS").gameObject.Add<GUILokalizace>();
		Label("Text Dotyk", touch.transform, "TAP THE BUTTONS TO DRIVE");

		Button survive = Btn("Button Play Survive", main.transform, () => menu.Play("LEVEL SURVIVE"));
		survive.gameObject.Add<GUINastavVybrane>();
		// The Hrat button on the key panel runs the survive button's action through ButtonEventy.
		Button play = Btn("Button Hrat", keys.transform, () => buttons.VolejFunkciTlacitka(survive));

		GameObject levels = Panel("Panel Levely", main.transform);
		ScrollRect scroll = levels.Add<ScrollRect>();
		GUISchovejKdyz[] hidden = new GUISchovejKdyz[3];
		Button[] levelButtons = new Button[3];
		for (int i = 0; i < 3; i++)
		{
			// level is declared inside the loop, so each button's lambda plays its own level.
			string level = "LEVEL " + (i + 1);
			levelButtons[i] = Btn("Button Level " + (i + 1), levels.transform, () => menu.Play(level));
			// Level 1 is never hidden and hidden[0] stays null. Hide runs its setter at once, so
			// button 2 checks the encrypted value "1" and button 3 checks "2".
			if (i > 0)
				hidden[i] = Hide(levelButtons[i].gameObject, s =>
				{
					s.schovejKdyzNeniJedna = true;
					s.encryptedPlayerPrefs = true;
					s.schovejKdyzNeniJednaPromenna = i.ToString();
				});
		}
		levels.Add<GUIKlavesoveOvladaniScrollRect>();
		for (int i = 0; i < 2; i++)
		{
			// Two arrows over the scroll view, one blinking at the top position and one at the
			// bottom.
			RawImage arrow = Panel(i == 0 ? "Sipka Nahoru" : "Sipka Dolu", levels.transform).Add<RawImage>();
			var side = i == 0 ? GUIScrollRectIndikator.NastavBlikani.KdyzJsemNahore : GUIScrollRectIndikator.NastavBlikani.KdyzJsemDole;
			arrow.gameObject.Add<GUIScrollRectIndikator>(a => { a.scrollRect = scroll; a.nastavBlikani = side; });
		}

		GameObject garage = Panel("Panel Garaz", main.transform);
		(Image, Text) Upgrade(string name, System.Action buy)
		{
			Btn("Button " + name, garage.transform, buy);
			return (Img("Progress " + name, garage.transform), Label("Label " + name, garage.transform));
		}
		(menu.progressGasSize, menu.labelGasSize) = Upgrade("Gas Size", menu.GasSizeZmena);
		(menu.progressRocket, menu.labelRocket) = Upgrade("Rocket", menu.RocketZmena);
		(menu.progressJetPower, menu.labelJetPower) = Upgrade("Jet Power", menu.JetPowerZmena);
		(menu.progressRadlice, menu.labelRadlice) = Upgrade("Radlice", menu.RadliceZmena);
		menu.labelMozky = Label("Label Mozky", garage.transform);
		Go("Model Palivo", garage.transform).Add<PalivoAnimace>();
		Btn("Button Video", garage.transform, () => buttons.VideoOdmena(false)).Schovej(s => { s.neniInternet = true; });

		GameObject settings = Panel("Panel Nastaveni", main.transform);
		menu.toggleHudba = Tgl("Toggle Hudba", settings.transform, on => menu.VypniZapniHudbu());
		menu.toggleEveryplay = Tgl("Toggle Everyplay", settings.transform, on => menu.VypniZapniEveryplay())
			.Schovej(s => { s.kdyzNeniPodporaEveryplay = true; });
		// The graphics slider runs from 0 to 5 in whole steps, and each change calls
		// NastavGrafiku.
		menu.sliderGrafika = Panel("Slider Grafika", settings.transform).Add<Slider>(s => { s.maxValue = 5; s.wholeNumbers = true; });
		menu.sliderGrafika.onValueChanged.AddListener(v => menu.NastavGrafiku());
		menu.popisText = Label("Text Popis Grafiky", settings.transform);
		menu.nejlepsiSkoreText = Label("Text Nejlepsi Skore", main.transform);
		GameObject layouts = Panel("Panel Rozlozeni", settings.transform);
		// The layout buttons hide when a gamepad is present, and the gamepad text hides when none
		// is.
		Hide(layouts, s => { s.mamGamepad = true; });
		for (int i = 0; i < 3; i++)
		{
			int layout = i;
			// Button names come from the three IngameUI.RozlozeniTlacitek values; layout is copied
			// per loop so each button passes its own index.
			Btn("Button Rozlozeni " + (IngameUI.RozlozeniTlacitek)i, layouts.transform, () => buttons.NastavOvladaniRozlozeni(layout));
		}
		Label("Text Gamepad", settings.transform, "GAMEPAD CONNECTED").Schovej(s => { s.nemamGamepad = true; });

		Btn("Button Leaderboard", main.transform, () => gplay.ZobrazGooglePlaySkore(0)).Schovej(s => { s.jeToWebPlayer = true; });
		Btn("Button Leaderboard Vsechna", main.transform, gplay.ZobrazGooglePlaySkoreVsechna);
		Btn("Button Achievements", main.transform, gplay.ZobrazGooglePlayAchievmenty).Schovej(s => { s.deaktivujKdyzNeniInternet = true; });
		Btn("Button Facebook", main.transform, menu.JdiNaFacebook);
		Btn("Button Store", main.transform, menu.JdiDoStoru).Schovej(s => { s.jeToAndroid = true; });
		GameObject web = Label("Text Web", main.transform, "PLAY IT ON ANDROID TOO").gameObject;
		// The web text starts inactive and is the object the quit button's GUISchovejKdyz shows in
		// its place.
		web.SetActive(false);
		Button quit = Btn("Button Quit", main.transform, menu.QuitMenu).Schovej(s => { s.zobrazGameObject = new[] { web }; s.jeToWebPlayer = true; });
		Label("Text Tip", main.transform, "TIP: THE TUTORIAL COMES FIRST").Schovej(s => { s.schovejKdyzJeJedna = true; s.schovejKdyzJeJednaPromenna = "tutorialZobrazen"; });
		Label("Text Diky", main.transform, "THANKS FOR RATING!").Schovej(s => { s.schovejKdyzNeniJedna = true; s.schovejKdyzNeniJednaPromenna = "rateZobrazen"; });
		// Explicit navigation, as set in the inspector, and where it is rewritten.
		Nav(survive, quit, levelButtons[0]);
		Nav(levelButtons[0], survive, levelButtons[1]);
		// When level 2's button is hidden, level 1 navigates up to survive and down to quit.
		levelButtons[0].gameObject.Add<GUIPredelejNavigaci>(n => { n.kdyzJeSchovany = true; n.guiSchovejKdyz = hidden[1]; n.onUp = survive; n.onDown = quit; });
		Nav(levelButtons[1], levelButtons[0], quit);
		// Once the encrypted value "2" is one, level 2 navigates down to level 3.
		levelButtons[1].gameObject.Add<GUIPredelejNavigaci>(n => { n.kdyzJeJedna = true; n.encryptedPlayerPrefs = true; n.kdyzJeJednaPromenna = "2"; n.onUp = levelButtons[0]; n.onDown = levelButtons[2]; });
		Nav(levelButtons[2], levelButtons[1], quit);
		Nav(quit, levelButtons[0], survive);
		// With keyboard control, quit navigates up to the Hrat button instead of level 1.
		quit.gameObject.Add<GUIPredelejNavigaci>(n => { n.kdyzMamKlavesoveOvladani = true; n.onUp = play; n.onDown = survive; });
		Nav(play, survive, quit);
		play.gameObject.Add<GUIPredelejNavigaci>(n => { n.kdyzJeJedna = true; n.kdyzJeJednaPromenna = "tutorialZobrazen"; n.onUp = survive; n.onDown = levelButtons[0]; });
		GameObject news = Label("Text Novinka", main.transform, "NEW: THREE MISSIONS!").gameObject;
		news.Add<GUIZobrazJednou>(z => z.jmenoPlayerPrefs = "novinkaZobrazena");
		news.Add<GUIAnimace>();

		menu.quitPanel = Panel("Panel Quit", canvas.transform);
		Label("Text Quit", menu.quitPanel.transform, "DO YOU WANT TO QUIT?");
		Btn("Button Quit Ano", menu.quitPanel.transform, menu.VypniHru);
		menu.buttonQuitBack = Btn("Button Quit Zpet", menu.quitPanel.transform, menu.QuitMenu).gameObject;

		menu.ratePanel = Panel("Panel Rate", canvas.transform);
		menu.tutorialRankPanel = Panel("Panel Tutorial Rank", canvas.transform);
		menu.tutorialFacebookPanel = Panel("Panel Tutorial Facebook", canvas.transform);
		Label("Text Rate", menu.ratePanel.transform, "DO YOU LIKE THE GAME? RATE IT!");
		Btn("Button Rate", menu.ratePanel.transform, menu.Rate);
		Label("Text Rank", menu.tutorialRankPanel.transform, "SURVIVE LONGER TO CLIMB THE LEADERBOARD");
		Label("Text Facebook", menu.tutorialFacebookPanel.transform, "LIKE US ON FACEBOOK");
		Btn("Button Facebook Panel", menu.tutorialFacebookPanel.transform, menu.JdiNaFacebook);
		// Substring(6) drops "Panel ", naming buttons such as "Button Zavrit Rate"; closing hides
		// the prompt, shows the main panel and selects level 1.
		foreach (GameObject prompt in new[] { menu.ratePanel, menu.tutorialRankPanel, menu.tutorialFacebookPanel })
			Btn("Button Zavrit " + prompt.name.Substring(6), prompt.transform, () =>
			{
				prompt.SetActive(false);
				main.SetActive(true);
				select.ZmenVybranyObjekt(levelButtons[0].gameObject);
			});
		// The four panels are built active and switched off by SetActivePriStartu at start.
		menuObject.Add<SetActivePriStartu>(s => { s.aktivuj = false; s.objekty = new[] { menu.quitPanel, menu.ratePanel, menu.tutorialRankPanel, menu.tutorialFacebookPanel }; });

		GameObject dialog = Panel("Dialog", canvas.transform);
		menu.dialogAnimator = dialog.Add<Animator>();
		menu.textDialogu = Label("Text Dialog", dialog.transform);
		sounds = null;
	}

	/// <summary>
	/// Only up and down are set; the other Navigation fields keep their defaults.
	/// </summary>
	static void Nav(Selectable s, Selectable up, Selectable down) => s.navigation = new Navigation { selectOnUp = up, selectOnDown = down };

	static void Tutorial()
	{
		Events(null, null);
		GameObject canvas = Go("Canvas Tutorial", null, true, null, true);
		SpustHru start = Go("SpustHru").Add<SpustHru>();
		GameObject slides = Panel("Panel Tutorial", canvas.transform);
		Label("Text Tutorial", slides.transform, "RUN ZOMBIES OVER, JUMP WITH THE JET, SHOOT ROCKETS AT OBSTACLES");
		// Dalsi hides the slide before calling PosledniObrazovka.
		Btn("Button Dalsi", slides.transform, () => { slides.SetActive(false); start.PosledniObrazovka(); }).gameObject.Add<GUINastavVybrane>();
		foreach (string kind in new[] { "Gamepad", "Desktop", "Touch" })
		{
			GameObject panel = Panel("Panel " + kind, canvas.transform, false);
			GameObject button = Btn("Button Start " + kind, panel.transform, start.SpustHruMetoda).gameObject;
			// All three start panels begin inactive, and every start button calls SpustHruMetoda;
			// each panel and button goes to SpustHru's field for its kind.
			if (kind == "Gamepad") { start.panelGamepad = panel; start.buttonStartGamepad = button; }
			else if (kind == "Desktop") { start.panelDesktop = panel; start.buttonStartDesktop = button; }
			else { start.panelTouch = panel; start.buttonStartTouch = button; }
		}
	}
}
