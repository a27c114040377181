/*
 * Stand-in for Unity's UI and events: graphics that keep their colour and material, texts, images,
 * buttons, toggles, sliders, scrollbars and dropdowns, and the UnityEvents that a scene wires to
 * its scripts. Nothing is drawn.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
	public class UnityEventBase {
		readonly List<KeyValuePair<Object, object[]>> targets = new List<KeyValuePair<Object, object[]>>();
		readonly List<string> methods = new List<string>();

		/// <summary>Host: a call that the scene keeps, as a serialized listener; Instantiate points it at the clone.</summary>
		public void AddListener(Object target, string method, params object[] args) {
			targets.Add(new KeyValuePair<Object, object[]>(target, args));
			methods.Add(method);
		}

		protected void Raise() {
			for (int i = 0; i < targets.Count; i++) {
				if (targets[i].Key) Host.Call(targets[i].Key, methods[i], (object[])targets[i].Value.Clone());
			}
		}

		internal UnityEventBase Copy(Func<object, object> copyValue) {
			UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
			for (int i = 0; i < targets.Count; i++) {
				copy.targets.Add(new KeyValuePair<Object, object[]>((Object)copyValue(targets[i].Key), (object[])copyValue(targets[i].Value)));
				copy.methods.Add(methods[i]);
			}
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase {
		public void Invoke() { Raise(); }
	}

	/// <summary>The scene's calls take their own arguments, as static parameters, not the event's value.</summary>
	public class UnityEvent<T> : UnityEventBase {
		public void Invoke(T value) { Raise(); }
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour {
		Material ownMaterial;
		public Color color = Color.white;
		public bool raycastTarget = true;

		public Material material { get { return ownMaterial ?? Material.standard; } set { ownMaterial = value; } }
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public float fillAmount = 1;
	}

	public class RawImage : Graphic { }

	public class Selectable : MonoBehaviour {
		public bool interactable = true;
	}

	public class Button : Selectable {
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : Selectable {
		bool on;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Slider : Selectable {
		float current;
		public float maxValue = 1;

		public float value {
			get { return current; }
			set { current = Mathf.Clamp(value, 0, maxValue); }
		}
	}

	public class Scrollbar : Selectable {
		float current;

		public float value {
			get { return current; }
			set { current = Mathf.Clamp01(value); }
		}
		public float size;
	}

	public class Dropdown : Selectable {
		int selected;
		public UnityEvent<int> onValueChanged = new UnityEvent<int>();

		public int value {
			get { return selected; }
			set {
				if (selected == value) return;
				selected = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
