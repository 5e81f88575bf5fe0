using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's press and release on a touch control, as an EventTrigger's PointerDown and PointerUp
/// entries wire them in the Unity inspector.
/// </summary>
public class TouchControl : MonoBehaviour
{
	public Action down = () => { }, up = () => { };
}

/// <summary>Small helpers that build scene objects as the Unity editor would hold them.</summary>
static class Build
{
	/// <summary>Where the buttons of the scene being built play their click sound.</summary>
	internal static GUIZvukyTlacitek sounds;
	internal static AudioClip click = new AudioClip("Klik");

	internal static GameObject Go(string name, Transform parent = null, bool active = true, string tag = null, bool ui = false)
	{
		var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		return go;
	}

	internal static GameObject Go(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Go(name, parent);
		go.transform.localPosition = localPosition;
		return go;
	}

	internal static GameObject Panel(string name, Transform parent, bool active = true) => Go(name, parent, active, null, true);

	internal static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	internal static Text Label(string name, Transform parent, string text = "") => Panel(name, parent).Add<Text>(t => t.text = text);
	internal static Image Img(string name, Transform parent, bool active = true) => Panel(name, parent, active).Add<Image>();

	internal static Button Btn(string name, Transform parent, Action onClick, bool active = true)
	{
		Button b = Panel(name, parent, active).Add<Button>();
		b.onClick.AddListener(onClick);
		GUIZvukyTlacitek s = sounds;
		if (s != null) b.onClick.AddListener(() => s.PrehrejZvuk(click));
		return b;
	}

	internal static Toggle Tgl(string name, Transform parent, Action<bool> onChange)
	{
		Toggle t = Panel(name, parent).Add<Toggle>();
		t.onValueChanged.AddListener(onChange);
		return t;
	}

	/// <summary>A GUISchovejKdyz as the inspector adds it: an empty list of objects shown instead.</summary>
	internal static GUISchovejKdyz Hide(GameObject go, Action<GUISchovejKdyz> set) =>
		go.Add<GUISchovejKdyz>(s => { s.zobrazGameObject = new GameObject[0]; set(s); });

	internal static T Schovej<T>(this T c, Action<GUISchovejKdyz> set) where T : Component
	{
		Hide(c.gameObject, set);
		return c;
	}

	internal static AudioClip[] Clips(params string[] names) => Array.ConvertAll(names, n => new AudioClip(n));

	/// <summary>An object with a collider, so that Mazani can clear it; a blank placeholder of its art.</summary>
	internal static GameObject Solid(string name, Vector3 size, Vector3 center, Transform parent = null, int layer = 0)
	{
		GameObject go = Go(name, parent);
		go.layer = layer;
		go.Add<MeshFilter>(m => m.mesh = new Mesh(name));
		go.Add<MeshRenderer>(r => r.sharedMaterial = new Material(name));
		go.Add<BoxCollider>(c => { c.size = size; c.center = center; });
		return go;
	}
}
