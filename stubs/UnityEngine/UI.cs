// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): controls
// keep their state and fire their events as Unity's do, also when the value is set from code.
// Nothing is drawn; the host reads the texts and taps the controls.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action>();
		public void AddListener(Action call) => listeners.Add(call);
		public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
	}

	public class UnityEvent<T>
	{
		readonly List<Action<T>> listeners = new List<Action<T>>();
		public void AddListener(Action<T> call) => listeners.Add(call);
		public void Invoke(T value) { foreach (Action<T> a in listeners.ToArray()) a(value); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; }
	public class RawImage : Graphic { }
	public class Image : Graphic
	{
		float fill = 1f;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public struct Navigation
	{
		public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite;
	}

	public struct ColorBlock
	{
		public Color normalColor, highlightedColor;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public Navigation navigation;
		public SpriteState spriteState;
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f) };
	}

	public class Button : Selectable { public UnityEvent onClick = new UnityEvent(); }

	public class Toggle : Selectable
	{
		bool on = true;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		public bool isOn
		{
			get => on;
			set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
		}
	}

	public class Slider : Selectable
	{
		float current;
		public float maxValue = 1f;
		public bool wholeNumbers;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
		public float value
		{
			get => current;
			set
			{
				float v = Mathf.Clamp(value, 0f, maxValue);
				if (wholeNumbers) v = (float)Math.Round(v);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		float vertical = 1f;
		public float verticalNormalizedPosition { get => vertical; set => vertical = Mathf.Clamp01(value); }
	}
}

namespace UnityEngine.EventSystems
{
	using UnityEngine.UI;

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class EventSystem : MonoBehaviour
	{
		static EventSystem last;
		/// <summary>
		/// Here current is the last enabled event system, or null once that one is disabled; Unity
		/// returns the first of all enabled ones.
		/// </summary>
		public static EventSystem current => last != null && last.enabled ? last : null;
		public GameObject currentSelectedGameObject { get; private set; }

		void OnEnable() => last = this;

		/// <summary>
		/// Only stores the object; Unity also sends deselect and select events.
		/// </summary>
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer) => currentSelectedGameObject = selected;
		public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
	}

	/// <summary>Active off mobile platforms, and on them only with allowActivationOnMobileDevice: a new push
	/// of Horizontal or Vertical (from rest or the other way) moves the selection along the selected
	/// control's navigation to an active, interactable control; Submit presses the selected control.</summary>
	public class StandaloneInputModule : MonoBehaviour
	{
		public bool allowActivationOnMobileDevice;
		float lastHorizontal, lastVertical;

		void Update()
		{
			float x = Input.GetAxisRaw("Horizontal"), y = Input.GetAxisRaw("Vertical");
			bool mobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player;
			Selectable selected = EventSystem.current?.currentSelectedGameObject?.GetComponent<Selectable>();
			if ((allowActivationOnMobileDevice || !mobile) && selected != null)
			{
				// Submit presses controls that are not interactable; Unity's Button and Toggle
				// ignore it then.
				if (Input.GetButtonDown("Submit"))
					if (selected is Button b) b.onClick.Invoke();
					else if (selected is Toggle t) t.isOn = !t.isOn;
				// Only explicit targets are followed, with no repeat while held; Unity also
				// navigates by position and repeats held moves.
				Navigation n = selected.navigation;
				Selectable next = y != 0 && Math.Sign(y) != Math.Sign(lastVertical) ? (y > 0 ? n.selectOnUp : n.selectOnDown)
					: x != 0 && Math.Sign(x) != Math.Sign(lastHorizontal) ? (x > 0 ? n.selectOnRight : n.selectOnLeft) : null;
				if (next != null && next.gameObject.activeInHierarchy && next.interactable) EventSystem.current.SetSelectedGameObject(next.gameObject);
			}
			lastHorizontal = x;
			lastVertical = y;
		}
	}
}
