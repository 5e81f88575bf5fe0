/*
 * Exercises start-up, the menu, the garage and the tutorial through the Play base. Each Start
 * resets statics and loads a scene, on Android unless another platform is given. Tests then act
 * through Do commands and read back scene objects, PlayerPrefs and printed output. PlayerPrefs
 * written between two Start calls are what the next start sees, so a test fakes an earlier session
 * by setting keys and starting again.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Start-up and the menu.</summary>
public class MenuTests : Play
{
	const string Shield = "NVIDIA Corporation NVIDIA Controller v01.03";

	[Fact]
	public void BootGoesThroughInitToMenuOrStaysInTheEditor()
	{
		// In the editor an Init start stays in Init. Outside it, a Level start is sent through
		// Init, which initialises SystemTrabi and ends on Menu, while an editor Level start stays
		// in Level.
		Start(platform: RuntimePlatform.WindowsEditor);
		Assert.Equal("Init", Application.loadedLevelName);
		Start("Level");
		Assert.True(SystemTrabi.init);
		Assert.Contains("System Trabi inicializovan", Said());
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(GameObject.FindWithTag("SystemTrabi") && GameObject.FindWithTag("System") && Shown("ACHIEVMENTY"));
		Start("Level", RuntimePlatform.WindowsEditor);
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.True(Shown("ACHIEVMENTY"));
	}

	[Fact]
	public void JoysticksPickTheKeyOrTouchPanel()
	{
		// The Shield name switches on key control, 60 frames a second and a saved grafika of 5,
		// and shows Panel Klavesy instead of Panel Dotyk.
		Start(joysticks: Shield);
		Assert.True(KonfigurujJoysticky.shield && KonfigurujJoysticky.klavesoveOvladani);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(5, PlayerPrefs.GetInt("grafika"));
		Assert.True(Shown("Panel Klavesy") && !Shown("Panel Dotyk"));
		Start(joysticks: "Xbox Controller");
		Assert.True(KonfigurujJoysticky.gamepad && !KonfigurujJoysticky.shield);
		// With no joystick on the default Android platform control is by touch; on a Windows
		// player the keys panel returns without any joystick.
		Start();
		Assert.True(KonfigurujJoysticky.dotykoveOvladani && !KonfigurujJoysticky.klavesoveOvladani);
		Assert.True(Shown("Panel Dotyk") && !Shown("Panel Klavesy"));
		Start(platform: RuntimePlatform.WindowsPlayer);
		Assert.True(Shown("Panel Klavesy") && !Shown("Panel Dotyk"));
	}

	[Fact]
	public void AGamepadMovesTheSelectionAlongItsNavigationAndSubmitPressesButTouchDoesNot()
	{
		Start(joysticks: "Xbox Controller");
		// The stub input module moves only on a new push, when the axis sign differs from the
		// previous frame, so each move is followed by a return to 0 before the next push.
		Do("axis Vertical -1", "wait 0.1", "axis Vertical 0", "wait 0.1");
		Assert.Equal("Button Level 1", Selected);
		Do("axis Vertical -1", "wait 0.2", "axis Vertical 0", "wait 0.1", "axis Vertical 1", "wait 0.1");
		Assert.Equal("Button Hrat", Selected);
		Do("axis Vertical 0", "wait 0.1", "axis Vertical -1", "wait 0.1", "axis Vertical 0", "press Submit");
		Assert.True(Shown("Panel Quit"));
		Start();
		Do("axis Vertical -1", "wait 0.1", "press Submit");
		Assert.Equal("Button Play Survive", Selected);
		Assert.False(Shown("Panel Quit"));
	}

	[Fact]
	public void FirstStartSetsTheDefaultsAndASecondStartKeepsWhatWasSaved()
	{
		Start();
		Assert.Equal(new[] { "100 %", "10", "100 %" }, new[] { Text("Label Gas Size"), Text("Label Rocket"), Text("Label Jet Power") });
		AudioSource music = GameObject.FindWithTag("SystemTrabi").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal(3, PlayerPrefs.GetInt("grafika"));
		Assert.Contains("[Social] sign-in asked: signed in", Said());
		Assert.Equal(1, PlayerPrefs.GetInt("autologinGPlus"));
		// Label Rocket follows the encrypted pocetStrel key, so 12 set here shows on the next
		// start, which no longer prints Spoustim poprve.
		EncryptedPlayerPrefs.SetInt("pocetStrel", 12);
		Start();
		Assert.Equal("12", Text("Label Rocket"));
		Assert.DoesNotContain("Spoustim poprve", Said());
	}

	[Fact]
	public void PromptsComeOnceEachOneAStartRankFirst()
	{
		Start();
		// With pocetSpusteni at 12 the next three starts each show one prompt, in this order, in
		// place of Panel Hlavni; as each is shown only once, the fourth start reaches Panel
		// Hlavni.
		PlayerPrefs.SetInt("pocetSpusteni", 12);
		foreach (string prompt in new[] { "Panel Tutorial Rank", "Panel Rate", "Panel Tutorial Facebook" })
		{
			Start();
			Assert.True(Shown(prompt));
			Assert.False(Shown("Panel Hlavni"));
		}
		Start();
		Assert.True(Shown("Panel Hlavni"));
	}

	[Fact]
	public void MusicToggleStopsAndStartsATrackOfHudba()
	{
		Start();
		AudioSource music = GameObject.FindWithTag("SystemTrabi").GetComponent<AudioSource>();
		Do("click Toggle Hudba");
		Assert.False(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("hudba"));
		Do("click Toggle Hudba");
		Assert.True(music.isPlaying);
		Assert.Equal(music.clip.name, GameObject.FindWithTag("SystemTrabi").GetComponent<Hudba>().jmenoSkladby);
	}

	[Fact]
	public void EveryplayToggleAndGraphicsSliderAreSaved()
	{
		Start();
		Do("click Toggle Everyplay");
		Assert.Equal(1, PlayerPrefs.GetInt("everyplay"));
		string[] texts = { "No effects & No environment", "+Simple Environment & Better view distance", "+Better textures & Better view distance",
			"+More Particles & Detailed Environment", "+Post Effects & Best view distance", "+Lights & Shadows & Extra explosions" };
		// Slides 5, 4, … 0 in turn. Each value differs from the slider's previous one, which the
		// stub Slider needs before it fires onValueChanged; texts[v] is the description for value
		// v.
		for (int v = 5; v >= 0; v--)
		{
			Do("slide Slider Grafika " + v);
			Assert.Equal(v, PlayerPrefs.GetInt("grafika"));
			Assert.Equal(texts[v], Text("Text Popis Grafiky"));
		}
	}

	[Fact]
	public void BestScoreLabelShowsTheRecord()
	{
		Start();
		Assert.Equal("", Text("Text Nejlepsi Skore"));
		EncryptedPlayerPrefs.SetInt("nejlepsiScore", 250);
		Start();
		Assert.Equal("BEST SCORE\n<size=80>250</size>", Text("Text Nejlepsi Skore"));
	}

	[Fact]
	public void GarageBuysEachUpgradeWithEnoughBrains()
	{
		Start();
		EncryptedPlayerPrefs.SetInt("pocetMozku", 1100);
		// 1100 pocetMozku is exactly the price of the four purchases, leaving Label Mozky at 0:
		// Gas Size goes 100 → 101 %, Rocket 10 → 11, Jet Power 100 → 116 %, and the plough shows
		// BOUGHT.
		Do("click Button Gas Size", "click Button Rocket", "click Button Jet Power", "click Button Radlice");
		Assert.Equal(new[] { "101 %", "11", "116 %", "BOUGHT", "0" },
			new[] { "Label Gas Size", "Label Rocket", "Label Jet Power", "Label Radlice", "Label Mozky" }.Select(Text));
		Assert.Equal(0.02f, Find<Image>("Progress Gas Size").fillAmount, 3);
		Assert.Equal(1f, Find<Image>("Progress Radlice").fillAmount);
	}

	[Fact]
	public void GarageCapsAndTheSinglePloughHoldWithoutSpending()
	{
		Start();
		EncryptedPlayerPrefs.SetInt("palivo", 150);
		EncryptedPlayerPrefs.SetInt("pocetStrel", 50);
		EncryptedPlayerPrefs.SetInt("silaTrysek", 12);
		EncryptedPlayerPrefs.SetInt("radlice", 1);
		EncryptedPlayerPrefs.SetInt("pocetMozku", 5000);
		// These are the values the garage stops at, so even with 5000 pocetMozku every click
		// leaves both the balance and the values unchanged.
		Do("click Button Gas Size", "click Button Rocket", "click Button Jet Power", "click Button Radlice");
		Assert.Equal(5000, EncryptedPlayerPrefs.GetInt("pocetMozku"));
		Assert.Equal(new[] { 150, 50, 12, 1 }, new[] { "palivo", "pocetStrel", "silaTrysek", "radlice" }.Select(EncryptedPlayerPrefs.GetInt));
	}

	[Fact]
	public void GarageWithoutBrainsShowsThePopupAndWaitsForAnAd()
	{
		Start();
		Do("click Button Rocket");
		Assert.Equal("YOU DON´T HAVE\nENOUGH BRAINS,\nGET IT <color=red>FREE</color>!", Text("Text Dialog"));
		Assert.Equal("VyskakovaciOkno", Find<Animator>("Dialog").state);
		Assert.Equal("10", Text("Label Rocket"));
		EncryptedPlayerPrefs.SetInt("pocetMozku", 200);
		// While this interstitial is open a click buys nothing even with 200 pocetMozku; after the
		// closead command the same click raises Rocket to 11.
		Chartboost.showInterstitial(CBLocation.Default);
		Do("click Button Rocket");
		Assert.Equal("10", Text("Label Rocket"));
		Do("closead", "click Button Rocket");
		Assert.Equal("11", Text("Label Rocket"));
	}

	[Fact]
	public void PauzaTogglesTheQuitPanelKeepingTheSelectionAndQuitQuits()
	{
		Start();
		Do("press Pauza");
		Assert.True(Shown("Panel Quit"));
		Assert.Equal("Button Quit Zpet", Selected);
		Do("press Pauza");
		Assert.False(Shown("Panel Quit"));
		Assert.Equal("Button Play Survive", Selected);
		Do("click Button Quit", "click Button Quit Ano");
		Assert.True(StandInHost.QuitRequested);
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		Start(platform: RuntimePlatform.WindowsPlayer);
		// Discards the start-up output so only the OpenURL lines of the clicks are read.
		// pocetSpusteni 6 with rankZobrazen 1 lets the next start offer Button Rate.
		Said();
		Do("click Button Facebook", "click Button Store");
		PlayerPrefs.SetInt("pocetSpusteni", 6);
		PlayerPrefs.SetInt("rankZobrazen", 1);
		Start();
		Do("click Button Rate");
		// Substring(22) drops the 21-character "[Application] OpenURL" and the space after it;
		// Trim removes trailing whitespace.
		Assert.Equal(new[] { "http://www.facebook.com/ExampleStudio", "https://play.google.com/store/apps/details?id=com.example.TrabieVsZombies",
			"https://play.google.com/store/apps/details?id=com.example.TrabieVsZombies" },
			Said().Split('\n').Where(l => l.StartsWith("[Application] OpenURL")).Select(l => l.Substring(22).Trim()));
	}

	[Fact]
	public void FirstPlayGoesThroughTheTutorialLaterOnesStraightToTheChosenLevel()
	{
		Start();
		// The first Play goes to the Tutorial scene. Dalsi and Start Touch then load Level with
		// only LEVEL 2 active, fog on and the Obloha Noc skybox.
		Find<Menu>("Menu").Play("LEVEL 2");
		Do("wait 1");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Do("click Button Dalsi", "click Button Start Touch", "wait 1");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.True(Shown("LEVEL 2") && !Shown("LEVEL 1"));
		Assert.True(RenderSettings.fog);
		Assert.Equal("Obloha Noc", RenderSettings.skybox.name);
		Do("click Button Pauza", "click Button Menu Pauza", "wait 1", "click Button Level 1", "wait 1");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.True(Shown("LEVEL 1") && !Shown("LEVEL 2"));
		Assert.False(RenderSettings.fog);
		Assert.Equal(60, Core.ovladani.zakladniRychlost);
		Assert.Equal(0.02f, Core.ovladani.zrychlovani);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "Xbox Controller", "Gamepad")]
	[InlineData(RuntimePlatform.WindowsPlayer, null, "Desktop")]
	[InlineData(RuntimePlatform.Android, null, "Touch")]
	public void TutorialShowsTheStartPanelForTheInputMethod(RuntimePlatform platform, string joystick, string panel)
	{
		// Android with a gamepad picks Gamepad, a Windows player without a joystick picks Desktop,
		// and Android without one picks Touch; a null joystick becomes an empty name list.
		Start(platform: platform, joysticks: joystick == null ? new string[0] : new[] { joystick });
		Do("click Button Play Survive", "wait 1", "click Button Dalsi");
		Assert.True(Shown("Panel " + panel));
		Assert.Equal("Button Start " + panel, Selected);
	}

	[Fact]
	public void SelectionComesOnEnableAndAfterADelay()
	{
		Start();
		// Button Play Survive is selected on enable. With pocetSpusteni 3 the next start shows the
		// rank prompt, and after it is closed the selection moves to Button Level 1 only once 0.5
		// s pass.
		Assert.Equal("Button Play Survive", Selected);
		PlayerPrefs.SetInt("pocetSpusteni", 3);
		Start();
		Do("click Button Zavrit Tutorial Rank");
		Assert.Equal("Button Play Survive", Selected);
		Do("wait 0.5");
		Assert.Equal("Button Level 1", Selected);
	}

	[Fact]
	public void NavigationIsRewrittenUnderEachCondition()
	{
		Start();
		Do("wait 0.2");
		string Down(string name) => Find<Button>(name).navigation.selectOnDown.name;
		// By default Level 1 and Button Quit point at each other.
		Assert.Equal(("Button Quit", "Button Level 1"), (Down("Button Level 1"), Find<Button>("Button Quit").navigation.selectOnUp.name));
		// With the tutorial seen, encrypted keys 1 and 2 set and a gamepad, the chain runs Hrat →
		// Level 1 → Level 2 → Level 3, and Quit's up is Hrat.
		PlayerPrefs.SetInt("tutorialZobrazen", 1);
		EncryptedPlayerPrefs.SetInt("1", 1);
		EncryptedPlayerPrefs.SetInt("2", 1);
		Start(joysticks: "Xbox Controller");
		Assert.Equal(("Button Level 2", "Button Level 3", "Button Level 1"), (Down("Button Level 1"), Down("Button Level 2"), Down("Button Hrat")));
		Assert.Equal("Button Hrat", Find<Button>("Button Quit").navigation.selectOnUp.name);
	}

	[Fact]
	public void LevelListScrollsToTheSelectionWithKeysAndShowsItsArrowsAtTheEnds()
	{
		Start();
		ScrollRect scroll = Find<ScrollRect>("Panel Levely");
		// Without a joystick the scroll stays at the stub's starting 1 even with the last button
		// selected, and only the up arrow shows.
		EventSystem.current.SetSelectedGameObject(scroll.GetComponentsInChildren<Button>(true).Last().gameObject);
		Do("wait 1");
		Assert.Equal(1f, scroll.verticalNormalizedPosition);
		Assert.True(Find<RawImage>("Sipka Nahoru").enabled && !Find<RawImage>("Sipka Dolu").enabled);
		Start(joysticks: "Xbox Controller");
		Transform arrow = GameObject.Find("Sipka Dolu").transform;
		float rest = arrow.localPosition.y, farthest = 0;
		scroll = Find<ScrollRect>("Panel Levely");
		EventSystem.current.SetSelectedGameObject(scroll.GetComponentsInChildren<Button>(true).Last().gameObject);
		// With a gamepad the list scrolls over time: about halfway after 0.25 s with no arrows,
		// then at 0 after 0.5 s more with the down arrow shown.
		Do("wait 0.25");
		Assert.Equal(0.5f, scroll.verticalNormalizedPosition, 1);
		Assert.False(Find<RawImage>("Sipka Nahoru").enabled || Find<RawImage>("Sipka Dolu").enabled);
		Do("wait 0.5");
		Assert.Equal(0f, scroll.verticalNormalizedPosition);
		Assert.True(Find<RawImage>("Sipka Dolu").enabled);
		// Samples 60 frames for the down arrow's largest offset from its rest height, which must
		// lie between 0.5 and 1.
		for (int i = 0; i < 60; i++, StandInHost.Frame()) farthest = System.Math.Max(farthest, System.Math.Abs(arrow.localPosition.y - rest));
		Assert.InRange(farthest, 0.5f, 1f);
	}

	[Fact]
	public void HighlightsAreOffWithoutAGamepadOrOnADesktop()
	{
		Start();
		ColorBlock colors = Find<Button>("Button Quit").colors;
		// Equal colours mean highlighting is off, since the stub's default highlightedColor
		// differs from white; of these three starts only Android with a gamepad keeps it.
		Assert.Equal(colors.normalColor, colors.highlightedColor);
		Start(joysticks: "Xbox Controller");
		colors = Find<Button>("Button Quit").colors;
		Assert.NotEqual(colors.normalColor, colors.highlightedColor);
		Start(platform: RuntimePlatform.WindowsPlayer, joysticks: "Xbox Controller");
		colors = Find<Button>("Button Quit").colors;
		Assert.Equal(colors.normalColor, colors.highlightedColor);
	}

	[Fact]
	public void HiddenByNetworkPlatformGamepadAndEveryplaySupport()
	{
		// Offline hides Video and Store and disables Achievements. The web player with a gamepad
		// shows them, hides Leaderboard and swaps Panel Rozlozeni for Text Gamepad.
		Start(offline: true);
		Assert.False(Shown("Button Video"));
		Assert.False(Find<Button>("Button Achievements").interactable);
		Assert.True(Shown("Panel Rozlozeni") && !Shown("Text Gamepad") && Shown("Toggle Everyplay"));
		Assert.False(Shown("Button Store"));
		Start(platform: RuntimePlatform.WindowsWebPlayer, joysticks: "Xbox Controller");
		Assert.True(Shown("Button Video") && Find<Button>("Button Achievements").interactable && Shown("Button Store"));
		Assert.False(Shown("Button Leaderboard"));
		Assert.True(Shown("Text Web") && Shown("Button Quit"));
		Assert.True(!Shown("Panel Rozlozeni") && Shown("Text Gamepad"));
		// The before action runs after Start resets statics, so Everyplay.unsupported stays set
		// for this start and hides the Everyplay toggle.
		Start(before: () => Everyplay.unsupported = true);
		Assert.False(Shown("Toggle Everyplay"));
	}

	[Fact]
	public void HiddenBySavedValuesPlainAndEncrypted()
	{
		Start();
		Assert.True(Shown("Text Tip") && !Shown("Text Diky") && !Shown("Button Level 2"));
		PlayerPrefs.SetInt("tutorialZobrazen", 1);
		PlayerPrefs.SetInt("rateZobrazen", 1);
		EncryptedPlayerPrefs.SetInt("1", 1);
		Start();
		Assert.True(!Shown("Text Tip") && Shown("Text Diky") && Shown("Button Level 2") && !Shown("Button Level 3"));
		// Level 2 unlocks from the encrypted key 1, while a plain PlayerPrefs key 2 leaves Level 3
		// hidden.
		PlayerPrefs.SetInt("2", 1);
		Start();
		Assert.False(Shown("Button Level 3"));
	}

	[Fact]
	public void ShownOnceDeactivatedAtStartAndDestroyedOnAwake()
	{
		Start();
		// Text Novinka shows on the first start only; Panel Quit and Panel Rate start deactivated,
		// and Editor Poznamka is gone on an Android start.
		Assert.True(Shown("Text Novinka"));
		Assert.False(Shown("Panel Quit") || Shown("Panel Rate"));
		Assert.False(Shown("Editor Poznamka"));
		Start();
		Assert.False(Shown("Text Novinka"));
	}

	[Fact]
	public void CtrlAltRWipesPlayerPrefsInTheEditorOnly()
	{
		Start("Menu");
		EncryptedPlayerPrefs.SetInt("pocetMozku", 500);
		// On Android Ctrl+Alt+R changes nothing; in the editor it wipes the saved values, bringing
		// pocetMozku to 0 and the first-start message back.
		Do("key LeftControl LeftAlt R", "wait 0.5");
		Assert.Equal(500, EncryptedPlayerPrefs.GetInt("pocetMozku"));
		Start("Menu", RuntimePlatform.WindowsEditor);
		Assert.Equal("Menu", Application.loadedLevelName);
		Said();
		Do("key LeftControl LeftAlt R", "wait 0.5");
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("pocetMozku"));
		Assert.Contains("Spoustim poprve", Said());
	}
}
