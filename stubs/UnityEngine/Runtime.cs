// Stand-in for Unity's runtime services: Time, Input (set by the host), Application, PlayerPrefs
// kept in a file, Debug, and the platform enums.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float frameDelta;
		internal static bool inFixedStep;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;
		internal static int FrameRate => Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;

		internal static void Reset() { timeScale = 1f; time = frameDelta = 0f; frameCount = 0; inFixedStep = false; }
		internal static void BeginFrame()
		{
			frameCount++;
			// Every frame lasts exactly timeScale / FrameRate, so 1/30 s while targetFrameRate
			// stays at -1. Unity's deltaTime measures real frame time instead.
			frameDelta = timeScale / FrameRate;
			time += frameDelta;
		}
	}

	/// <summary>Input as the host sets it through Hold, Press, SetAxis and the public fields.</summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static int touchCount;
		public static string[] joystickNames = new string[0];

		internal static void Reset() { held.Clear(); downFrame.Clear(); axes.Clear(); acceleration = Vector3.zero; touchCount = 0; joystickNames = new string[0]; }

		/// <summary>Host: a button or key held from the next frame on; pressed (down) in that frame.</summary>
		public static void Hold(string name, bool down)
		{
			if (down && held.Add(name)) downFrame[name] = Time.frameCount + 1;
			if (!down) held.Remove(name);
		}
		public static void SetAxis(string name, float value) => axes[name] = value;

		public static bool GetButton(string name) => held.Contains(name);
		public static bool GetButtonDown(string name) => downFrame.TryGetValue(name, out int f) && f == Time.frameCount;
		public static float GetAxisRaw(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
		public static bool GetKey(KeyCode key) => GetButton(key.ToString());
		public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
		public static string[] GetJoystickNames() => joystickNames;
	}

	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow, DownArrow, RightArrow, LeftArrow, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt }

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, WebGLPlayer, WP8Player }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate = -1;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => StandInHost.SceneName;

		internal static void Reset() { platform = RuntimePlatform.Android; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; targetFrameRate = -1; loadedLevel = 0; }

		/// <summary>Carried out at the end of the frame, in the order asked.</summary>
		public static void LoadLevel(string name) => StandInHost.QueueLoad(name);
		public static void LoadLevel(int index) => StandInHost.QueueLoad(index);
		public static void OpenURL(string url) => Console.WriteLine("[Application] OpenURL " + url);
		/// <summary>
		/// This only prints a line and sets a flag, whereas Unity's Quit closes the player.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("[Application] Quit");
			StandInHost.QuitRequested = true;
		}
	}

	/// <summary>Keys and values kept in a text file, one "key TAB type TAB value" a line.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				values[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
		}

		public static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "i" : "s") + "\t"
				+ Convert.ToString(v.Value, CultureInfo.InvariantCulture).Replace('\n', ' ')));
		}

		/// <summary>
		/// Every change is written to the file at once, whereas Unity keeps changes in memory until
		/// Save or quit.
		/// </summary>
		static void Set(string key, object value) { values[key] = value; Save(); }
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void DeleteKey(string key) { values.Remove(key); Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
