/*
 * Turns each typed line into one player action or into a printout of what is on screen. Run splits
 * the line into words, takes the first as the command and the rest as a control name, button, axis
 * or number. Control commands act only on a visible, interactable object of that name among
 * StandInHost.ActiveObjects. Button, key and touch commands set Input state, and where a single
 * tap is meant they advance one StandInHost.Frame before clearing it. Screen reads the same active
 * objects and empties every AudioSource's one-shot list, so each printout reports only the sounds
 * since the previous one.
 */
using System;
using System.Globalization;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>The player's taps, keys and buttons, typed one command a line (see README).</summary>
public static class Commands
{
	/// <summary>
	/// These are the only names that hold, release and press accept; any other name is reported and
	/// Input is left untouched.
	/// </summary>
	static readonly string[] buttons = { "Jet", "Fire", "Pauza", "Zombie Levy", "Zombie Pravy", "Submit" };

	public static void Run(string line)
	{
		// RemoveEmptyEntries makes repeated spaces count as one, so a blank or all-space line
		// yields no words and returns here.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Everything after the command is rejoined with single spaces, which lets control names
		// contain spaces, such as "Button Play Survive".
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "wait": StandInHost.Run(Number(words[1])); break;
			case "click": Control(rest, c => Click(c)); break;
			case "slide":
				// For slide, the last word is the value and the words between are the name: "slide
				// Slider Grafika 3" sets the control "Slider Grafika" to 3.
				string name = string.Join(" ", words.Skip(1).SkipLast(1));
				Control(name, c => { if (c is Slider s) s.value = Number(words.Last()); else Console.WriteLine(name + " is not a slider"); });
				break;
			case "down": case "up":
				// Each of down and up calls only its own delegate, so a touch button can stay held
				// across other commands such as wait; a Selectable with that name is reported
				// rather than pressed.
				Control(rest, c => { if (!(c is TouchControl t)) Console.WriteLine(rest + " is not a touch button"); else if (words[0] == "down") t.down(); else t.up(); });
				break;
			case "hold": case "release": case "press":
				if (!buttons.Contains(rest)) { Console.WriteLine("Unknown button: " + rest); break; }
				Input.Hold(rest, words[0] != "release");
				// press holds the button for exactly one StandInHost.Frame and then releases it,
				// so scripts see it down in that one frame only.
				if (words[0] == "press") { StandInHost.Frame(); Input.Hold(rest, false); }
				break;
			case "axis":
				// "axis tilt 0.5" sets the accelerometer to (0.5, 0, 0); any other axis name goes
				// to Input.SetAxis.
				if (words[1] == "tilt") Input.acceleration = new Vector3(Number(words[2]), 0, 0);
				else Input.SetAxis(words[1], Number(words[2]));
				break;
			case "key":
				// Words that don't parse as a KeyCode are dropped without a message; the valid
				// keys are all held in the same frame, so "key LeftShift Return" presses them
				// together.
				var keys = words.Skip(1).Where(k => Enum.TryParse(k, out KeyCode _)).ToList();
				keys.ForEach(k => Input.Hold(k, true));
				StandInHost.Frame();
				keys.ForEach(k => Input.Hold(k, false));
				break;
			// One touch is present for a single frame, then touchCount goes back to zero.
			case "touch": Input.touchCount = 1; StandInHost.Frame(); Input.touchCount = 0; break;
			case "closead": Chartboost.CloseImpression(); break;
			case "screen": Screen(); break;
			default: Console.WriteLine("Unknown command: " + line); break;
		}
	}

	/// <summary>
	/// InvariantCulture makes '.' the decimal separator whatever the machine's locale, so "0.5"
	/// parses the same everywhere.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Control(string name, Action<Component> act)
	{
		// Every active object with exactly this name is a candidate; a Selectable on it is taken
		// before a TouchControl, and objects with neither are dropped.
		var all = StandInHost.ActiveObjects.Where(g => g.name == name)
			.Select(g => (Component)g.GetComponent<Selectable>() ?? g.GetComponent<TouchControl>()).Where(x => x != null).ToList();
		// The first candidate that Visible accepts wins, so a same-named control on a hidden panel
		// doesn't shadow one on screen.
		Component c = all.FirstOrDefault(x => Visible(x.gameObject));
		// The messages tell "no such control" apart from "only hidden ones"; act runs only on a
		// visible control that is not a non-interactable Selectable.
		if (c == null) Console.WriteLine(all.Count > 0 ? name + " is not on screen" : "No active control named " + name);
		else if (c is Selectable s && !s.interactable) Console.WriteLine(name + " is not interactable");
		else act(c);
	}

	/// <summary>A pointer press selects the control, as Unity's EventSystem does, then the tap acts.</summary>
	static void Click(Component c)
	{
		// Selecting before acting makes the tapped control the one Screen reports as "selected";
		// with no current EventSystem this step is skipped.
		EventSystem.current?.SetSelectedGameObject(c.gameObject);
		// A Toggle is flipped through isOn, which raises its onValueChanged listeners; a
		// TouchControl gets down and then up in the same step.
		if (c is Button b) b.onClick.Invoke();
		else if (c is Toggle t) t.isOn = !t.isOn;
		else if (c is TouchControl h) { h.down(); h.up(); }
		else Console.WriteLine(c.name + " is not tapped");
	}

	/// <summary>The loaded scene; the panels, lights, lit buttons and arrows on screen; every active text; the
	/// bars with their fill; the sounds played once since the last screen; in play the graphics settings,
	/// the car and what lies on the road ahead.</summary>
	static void Screen()
	{
		Console.WriteLine("== scene " + Application.loadedLevelName);
		// The visible objects are gathered once and reused for the panel list, the texts and the
		// bars.
		var shown = StandInHost.ActiveObjects.Where(Visible).ToList();
		// An object counts as on screen if it is named "Panel …" or "Splash…", is the fuel warning
		// light, has an enabled RawImage, or is a Button with an enabled Image.
		Console.WriteLine("on screen: " + string.Join(", ", shown.Where(g => g.name.StartsWith("Panel ") || g.name.StartsWith("Splash") || g.name == "Fuel Kontrolka"
			|| g.GetComponent<RawImage>() is RawImage r && r.enabled || g.GetComponent<Button>() && g.GetComponent<Image>() is Image i && i.enabled).Select(g => g.name)));
		// Empty texts are skipped, and newlines become " | " so each text prints on one line.
		foreach (Text t in shown.Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled && t.text != ""))
			Console.WriteLine("  " + t.name + ": " + t.text.Replace("\n", " | "));
		// Progress images print fillAmount as a percent (0.35 gives "35 %"). The fuel needle's z
		// angle is read as a percent: a z of 315 is above 180, so it prints 360 − 315 = "45 %".
		var bars = shown.Where(g => g.name.Contains("Progress")).Select(g => g.GetComponent<Image>()).Where(i => i != null && i.enabled).Select(i => i.name + " " + Math.Round(i.fillAmount * 100) + " %")
			.Concat(shown.Where(g => g.name == "Fuel Rucicka").Select(g => "Fuel " + Math.Round(g.transform.eulerAngles.z > 180 ? 360 - g.transform.eulerAngles.z : -g.transform.eulerAngles.z) + " %")).ToList();
		if (bars.Count > 0) Console.WriteLine("bars: " + string.Join(", ", bars));
		var sources = StandInHost.ActiveObjects.Select(g => g.GetComponent<AudioSource>()).Where(a => a != null).ToList();
		if (sources.Any(a => a.oneShots.Count > 0)) Console.WriteLine("heard: " + string.Join(", ", sources.SelectMany(a => a.oneShots).Select(c => c.name)));
		// Clearing after printing means the next Screen reports only sounds played after this one.
		sources.ForEach(a => a.oneShots.Clear());
		// The "Engine" tag is only set in the Level scene, so the graphics line is printed in play
		// only.
		Engine engine = GameObject.FindWithTag("Engine")?.GetComponent<Engine>();
		if (engine != null)
			Console.WriteLine("graphics: view " + engine.dohled + ", quality " + QualitySettings.GetQualityLevel() + ", shadows " + engine.hlavniSvetlo.shadows + ", post effects "
				+ OnOff(Camera.main.GetComponent<Fisheye>().enabled) + ", car lights " + OnOff(engine.svetlaTrabika[0].activeSelf) + ", fog " + OnOff(RenderSettings.fog));
		GameObject car = GameObject.FindWithTag("Player");
		if (car != null)
			Console.WriteLine("car: x " + Math.Round(car.transform.position.x, 1) + ", ahead: " + string.Join("; ", StandInHost.ActiveObjects
				.Where(g => g.tag == "Zombie" || g.GetComponent<Prekazka>() || g.GetComponent<Palivo>())
				.Select(g => (g, d: g.transform.position.z - car.transform.position.z)).Where(o => o.d > 1 && o.d < 80).OrderBy(o => o.d)
				.Select(o => o.g.name + " x " + Math.Round(o.g.transform.position.x, 1) + " in " + Math.Round(o.d))));
		GameObject selected = EventSystem.current?.currentSelectedGameObject;
		if (selected != null) Console.WriteLine("selected: " + selected.name);
	}

	static string OnOff(bool on) => on ? "on" : "off";

	/// <summary>A panel whose animator shrank it ("Zmensi"), or that waits for "Zvetsi", or under a disabled
	/// Canvas, is not seen.</summary>
	static bool Visible(GameObject g)
	{
		// The walk starts at the object itself and goes up through every parent to the root.
		for (Transform t = g.transform; t != null; t = t.parent)
		{
			Animator a = t.GetComponent<Animator>();
			// Panel Konec with no animator state yet counts as hidden, so the end panel, built
			// active, stays unseen until "Zvetsi" plays on it.
			if (a != null && (a.state == "Zmensi" || a.state == null && t.name == "Panel Konec") || t.GetComponent<Canvas>() is Canvas c && !c.enabled) return false;
		}
		return true;
	}
}
