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

	/// <summary>The next start as on a new install.</summary>
	protected void NewInstall() => File.Delete(prefs);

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
