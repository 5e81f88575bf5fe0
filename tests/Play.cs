using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, with its scenes and commands, on a fresh PlayerPrefs
/// file, and reads what the game printed.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play()
	{
		File.Delete(prefs);
		Console.SetOut(output);
		StandInHost.Reset(prefs);
	}

	/// <summary>A start of the example: statics back to their first values, the scene loaded, a second run.</summary>
	protected void Start(string scene = "Init", RuntimePlatform platform = RuntimePlatform.Android, bool offline = false, Action before = null, params string[] joysticks)
	{
		foreach (Type t in typeof(Engine).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
			foreach (var f in t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		StandInHost.Reset(prefs);
		Application.platform = platform;
		if (offline) Application.internetReachability = NetworkReachability.NotReachable;
		Input.joystickNames = joysticks;
		before?.Invoke();
		Scenes.Register();
		StandInHost.LoadScene(scene);
		StandInHost.Run(1f);
	}

	protected void Do(params string[] commands)
	{
		foreach (string c in commands) Commands.Run(c);
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string Said()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	/// <summary>A start, then Play of the level from the menu, past the tutorial.</summary>
	protected void StartLevel(string level = "LEVEL SURVIVE", int grafika = 3, int palivo = 100, Action inLevel = null)
	{
		Start();
		PlayerPrefs.SetInt("tutorialZobrazen", 1);
		PlayerPrefs.SetInt("grafika", grafika);
		EncryptedPlayerPrefs.SetInt("palivo", palivo);
		Find<Menu>("Menu").Play(level);
		while (Application.loadedLevelName != "Level") StandInHost.Frame();
		inLevel?.Invoke();
		Do("wait 0.5");
	}

	/// <summary>Only the road spawner of the level keeps working.</summary>
	protected static void Calm()
	{
		Transform level = GameObject.Find(PlayerPrefs.GetString("jakyLevelHraju")).transform;
		for (int i = 0; i < level.childCount; i++)
			if (level.GetChild(i).name != "Cesta") level.GetChild(i).gameObject.SetActive(false);
	}

	/// <summary>A prefab of the level put on the road, ahead of the car.</summary>
	protected static GameObject Place(GameObject prefab, float x, float ahead) =>
		(GameObject)UnityEngine.Object.Instantiate(prefab, Core.autoTR.position + new Vector3(x, 0, ahead), Quaternion.identity);

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static string Text(string name) => Find<UnityEngine.UI.Text>(name).text;
	protected static bool Shown(string name) => GameObject.Find(name) != null;
	protected static string Selected => UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject?.name;
	protected static Core Core => GameObject.FindWithTag("Engine").GetComponent<Core>();

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(StandInHost.Errors);
		File.Delete(prefs);
	}
}
