// Stand-in for Unity's audio, animation, rendering and Social components. There is no renderer,
// mixer or animation player: each keeps the state the scripts set (an animator also calls its
// clips' animation events), and assets are named placeholders.
// Social is the sign-in service's plain stand-in and says what it got.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		internal readonly List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => oneShots.Add(clip);
	}

	public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

	/// <summary>Keeps the triggers set and the state the last trigger or Play went to. The host gives a
	/// state's looping clip an animation event: every length seconds in that state the function is
	/// called on the object's scripts.</summary>
	public class Animator : Behaviour
	{
		public AnimatorCullingMode cullingMode;
		internal readonly List<string> triggers = new List<string>();
		internal Dictionary<string, (float length, string function)> clipEvents = new Dictionary<string, (float, string)>();
		internal string state;
		float clipTime;
		public void SetTrigger(string name) { triggers.Add(name); state = name; clipTime = 0; }
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { state = stateName; clipTime = 0; }

		internal void Tick()
		{
			if (state == null || !clipEvents.TryGetValue(state, out var clip) || (clipTime += Time.deltaTime) < clip.length) return;
			clipTime -= clip.length;
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList()) StandInHost.Send(m, clip.function);
		}
	}

	public class Animation : Behaviour
	{
		internal string playing;
		public bool Play(string animation) { playing = animation; return true; }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public static Camera main
		{
			get
			{
				foreach (GameObject g in StandInHost.ActiveObjects)
					if (g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightShadows shadows;
		public float intensity = 1f;
		public Color color = Color.white;
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight, fogColor;
		public static bool fog;
		/// <summary>Each scene load starts from the scene's own settings; the example's scenes set none.</summary>
		internal static void Reset() { skybox = null; ambientLight = fogColor = default; fog = false; }
	}

	public static class QualitySettings
	{
		internal static int level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
		public static int GetQualityLevel() => level;
	}

	public class Texture : Object { public Texture(string name) { this.name = name; } }
	public class Sprite : Object { }
	public class Mesh : Object { public Mesh(string name) { this.name = name; } }

	public class Material : Object
	{
		public Texture mainTexture;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name + " (Instance)"; mainTexture = source.mainTexture; }
	}

	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool instanced;
		/// <summary>Unity's renderer.material: this renderer's own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!instanced && sharedMaterial != null) { sharedMaterial = new Material(sharedMaterial); instanced = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; instanced = true; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

	public class ParticleSystem : Component { public float emissionRate; }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Canvas : Behaviour { }

	/// <summary>The sign-in service's stand-in: online the sign-in succeeds, offline it fails; scores and
	/// achievements are taken only while signed in and online.</summary>
	public static class Social
	{
		public class LocalUser
		{
			public bool authenticated { get; internal set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = Application.internetReachability != NetworkReachability.NotReachable;
				Console.WriteLine("[Social] sign-in asked: " + (authenticated ? "signed in" : "failed, offline"));
				callback(authenticated);
			}
		}

		public static LocalUser localUser { get; private set; } = new LocalUser();
		internal static void Reset() { localUser = new LocalUser(); }

		static void Answer(string what, Action<bool> callback)
		{
			bool online = Application.internetReachability != NetworkReachability.NotReachable, taken = online && localUser.authenticated;
			Console.WriteLine("[Social] " + what + (taken ? "" : online ? " refused: not signed in" : " refused: offline"));
			callback(taken);
		}
		public static void ReportScore(long score, string board, Action<bool> callback) => Answer("score " + score + " to leaderboard " + board, callback);
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Answer("achievement " + achievementID + " at " + progress + " %", callback);
		public static void ShowAchievementsUI() => Console.WriteLine("[Social] achievements shown");
		public static void ShowLeaderboardUI() => Console.WriteLine("[Social] leaderboard of every table shown");
	}
}
