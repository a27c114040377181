/*
 * The start. It does the engine's part: registers the game's scenes, loads the logo and runs the
 * frames, reading typed commands from standard input, one a line, until the input ends or the game
 * quits. It shows the screen as text: each scene as it loads, and after each wait the objects that
 * came onto the screen or left it, the texts, sliders and GUI on screen and the settings and saved
 * values that changed. An object is on screen while it is active and neither it nor a parent has
 * shrunk away.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game headless from typed commands. Main hooks scene loads, loads the first scene, steps
/// one frame and then passes each input line to Command, which either advances time through Frames
/// or feeds input, clicks and values into the scene. Frames calls Watch after every Host.Frame, so
/// the on-screen sets are compared frame by frame. Print runs only after a wait: it empties the
/// came and left tallies and reports texts, sliders, GUI and settings against what was last
/// printed. The shown, settings and gui fields hold those last printed values between waits, and
/// the loaded flag makes Watch skip the comparison for the frame in which a scene arrived.
/// </summary>
public static class Program {
	/// <summary>
	/// Last value printed for each text or slider on screen; an entry is dropped when its component
	/// leaves the screen, so it prints again when it returns.
	/// </summary>
	static readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
	/// <summary>
	/// Last seen value of each settings line, keyed by its label including the trailing separator.
	/// </summary>
	static readonly Dictionary<string, string> settings = new Dictionary<string, string>();
	/// <summary>
	/// Per-name tallies of topmost objects that appeared or vanished since the last print; Print
	/// empties them and a scene load clears them.
	/// </summary>
	static readonly Dictionary<string, int> came = new Dictionary<string, int>(), left = new Dictionary<string, int>();
	/// <summary>
	/// Objects on screen after the previous frame, compared by reference.
	/// </summary>
	static HashSet<GameObject> onScreen = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
	/// <summary>
	/// Set by the sceneLoaded hook and cleared by the next Watch, so that frame counts nothing;
	/// otherwise the whole new scene would print as came and the old one as left.
	/// </summary>
	static bool loaded;
	static string gui = "";

	public static void Main() {
		Scenes.Register();
		// Clearing the tallies here means a wait that crosses a scene change reports only what
		// changed after the new scene arrived.
		SceneManager.sceneLoaded += scene => {
			Console.WriteLine("== scene " + scene);
			came.Clear();
			left.Clear();
			loaded = true;
		};
		// Records the starting settings without printing them, so the first wait prints only
		// values that changed.
		Settings(false);
		SceneManager.LoadScene("Logo");
		// One frame builds the logo scene and fills onScreen, the baseline that the first wait
		// compares against.
		Frames(1);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines whose first word starts with # are skipped without being
			// echoed.
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (!Command(words)) Console.WriteLine("unknown command, skipped: " + line.Trim());
		}
		if (Host.quit) Console.WriteLine("== the game quit");
	}

	static bool Command(string[] words) {
		// For example, "axis Horizontal 0.5" gives name "Horizontal" and value 0.5, while "0,5"
		// fails to parse in invariant culture and leaves number false.
		string name = words.Length > 1 ? words[1] : "";
		float value = 0;
		bool number = words.Length > 2 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		// The key joins the word count and the verb, so "wait 2" becomes "2 wait"; "wait 2 3"
		// becomes "3 wait", matches no case and is reported as unknown.
		switch (words.Length + " " + words[0]) {
			case "2 wait":
				if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return false;
				// Seconds become whole frames: with a frame time of 0.02, "wait 1" runs 50 frames.
				// A wait under half a frame rounds to 0 and runs none, but still prints.
				Frames(Mathf.RoundToInt(value / Host.frameTime));
				Print();
				return true;
			case "2 seed":
				int seed;
				if (!int.TryParse(name, out seed)) return false;
				UnityEngine.Random.InitState(seed);
				return true;
			case "2 show":
				Show(name);
				return true;
			case "2 hold":
				Input.Hold(name);
				return true;
			case "2 release":
				Input.Release(name);
				return true;
			case "3 axis":
				if (number) Input.SetAxis(name, value);
				// A value that does not parse leaves the axis untouched and reports the command as
				// unknown.
				return number;
			case "2 click":
				// Click and Set print their own failures and return true, so a missing object
				// never produces the unknown-command line.
				return Click(name);
			case "3 set":
				return number && Set(name, value);
		}
		return false;
	}

	static void Frames(int count) {
		// Stops early once a frame sets Host.quit.
		for (int i = 0; i < count && !Host.quit; i++) {
			Host.Frame();
			Watch();
		}
	}

	/// <summary>
	/// Checks activeInHierarchy first, then walks from the object up to the root. An x or y scale
	/// under 0.01, of either sign, on any link hides the object, so a panel scaled to (0, 0, 1)
	/// hides all its children.
	/// </summary>
	static bool OnScreen(Transform transform) {
		if (!transform.gameObject.activeInHierarchy) return false;
		for (; transform != null; transform = transform.parent) {
			if (Mathf.Abs(transform.localScale.x) < 0.01f || Mathf.Abs(transform.localScale.y) < 0.01f) return false;
		}
		return true;
	}

	/// <summary>After each frame, counts the topmost objects that came onto the screen or left it; a new scene starts afresh.</summary>
	static void Watch() {
		HashSet<GameObject> now = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
		// Every Transform is tested, so children are collected as well as roots; Count later keeps
		// only the topmost of each group.
		foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>()) {
			if (OnScreen(transform)) now.Add(transform.gameObject);
		}
		if (!loaded) {
			// came gets what is in now but not before, and left gets what was before but is not in
			// now.
			Count(now, onScreen, came);
			Count(onScreen, now, left);
		}
		loaded = false;
		// The new set replaces the old one even on a load frame, so the next frame compares
		// against the new scene.
		onScreen = now;
	}

	/// <summary>
	/// Counts by name each object that is in these but not in notThose. An object is skipped when
	/// its parent also changed in the same way. Example: a dialog and its two buttons appear
	/// together; each button's parent is in these and not in notThose, so only the dialog is
	/// counted.
	/// </summary>
	static void Count(HashSet<GameObject> these, HashSet<GameObject> notThose, Dictionary<string, int> counts) {
		foreach (GameObject go in these) {
			Transform parent = go.transform.parent;
			if (notThose.Contains(go) || (!ReferenceEquals(parent, null) && these.Contains(parent.gameObject) && !notThose.Contains(parent.gameObject))) continue;
			int count;
			// A name seen for the first time starts at zero, because TryGetValue leaves count at
			// its default.
			counts.TryGetValue(go.name, out count);
			counts[go.name] = count + 1;
		}
	}

	static void Print() {
		PrintCounts("+ ", came);
		PrintCounts("- ", left);
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) Changed(text, text.text);
		// Newlines are flattened so a multi-line label stays on one output line. An empty GUI is
		// never printed but is still remembered, so the same GUI shows again when it comes back.
		string drawn = string.Join(" ", GUI.drawn).Replace("\n", " ");
		if (drawn != "" && drawn != gui) Console.WriteLine("GUI: " + drawn);
		gui = drawn;
		foreach (Slider slider in UnityEngine.Object.FindObjectsOfType<Slider>()) Changed(slider, Format(slider.value));
		Settings(true);
	}

	static void PrintCounts(string sign, Dictionary<string, int> counts) {
		// Several objects with the same name print once with a count, as "+ Coin x2".
		foreach (KeyValuePair<string, int> count in counts) Console.WriteLine(sign + count.Key + (count.Value > 1 ? " x" + count.Value : ""));
		// Clearing after printing makes each wait report only its own changes.
		counts.Clear();
	}

	/// <summary>Prints a text or slider on screen whose value changed since it was last shown.</summary>
	static void Changed(Component component, string value) {
		string before;
		// A component off screen is forgotten, so when it comes back its value prints again even
		// if unchanged.
		if (!OnScreen(component.transform)) {
			shown.Remove(component);
			return;
		}
		// An empty value is never printed but is still stored, so a later non-empty value counts
		// as a change.
		if (value != "" && (!shown.TryGetValue(component, out before) || before != value)) Console.WriteLine(component.name + ": " + value);
		shown[component] = value;
	}

	/// <summary>Prints the engine's settings and the saved values that changed; the first call only takes note of them.</summary>
	static void Settings(bool print) {
		// Each label carries its separator, so the key is printed as the start of its line.
		Dictionary<string, string> now = new Dictionary<string, string>();
		now["time scale: "] = Format(Time.timeScale);
		now["sound volume: "] = Format(AudioListener.volume);
		now["antialiasing: "] = Format(QualitySettings.antiAliasing);
		foreach (KeyValuePair<string, object> saved in PlayerPrefs.saved) now["saved: " + saved.Key + " = "] = Format(saved.Value);
		foreach (KeyValuePair<string, string> setting in now) {
			string before;
			// With print false only the baseline is stored. A key seen for the first time prints,
			// and a saved value that disappears prints nothing.
			if (print && (!settings.TryGetValue(setting.Key, out before) || before != setting.Value)) Console.WriteLine(setting.Key + setting.Value);
			settings[setting.Key] = setting.Value;
		}
	}

	/// <summary>
	/// Member types that Show prints; members of any other type are left out.
	/// </summary>
	static bool Plain(Type type) {
		return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color);
	}

	static string Format(object value) {
		// Floats print in invariant culture with at most three decimals, so 0.12345 prints as
		// 0.123 and 2.0 prints as 2.
		if (value is float || value is double) return Convert.ToDouble(value).ToString("0.###", CultureInfo.InvariantCulture);
		// A Vector2 is widened to a Vector3, so it prints with a zero z, as (1, 2, 0).
		if (value is Vector2) return Format((Vector3)(Vector2)value);
		if (value is Vector3) {
			Vector3 v = (Vector3)value;
			return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
		}
		if (value is Color) {
			Color c = (Color)value;
			return "(" + Format(c.r) + ", " + Format(c.g) + ", " + Format(c.b) + ", " + Format(c.a) + ")";
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>Prints an object: on screen or not, its pose, and its components' plain public values and an animator's parameters.</summary>
	static void Show(string name) {
		// GameObject.Find reaches only active objects, so an inactive object is reported as
		// absent.
		GameObject go = GameObject.Find(name);
		if (!go) {
			Console.WriteLine("no active object named " + name);
			return;
		}
		Console.WriteLine(name + (OnScreen(go.transform) ? " is on screen" : " is not on screen") + ", position " + Format(go.transform.position) + ", scale " + Format(go.transform.localScale));
		foreach (Component component in go.GetComponents<Component>()) {
			// The Transform is skipped because its pose is already on the first line.
			if (component is Transform) continue;
			List<string> values = new List<string>();
			foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)) {
				FieldInfo field = member as FieldInfo;
				PropertyInfo property = member as PropertyInfo;
				// Fields are always read; a property is read only when it has a getter and no
				// index parameters, since an indexer needs arguments.
				Type type = field != null ? field.FieldType : property != null && property.CanRead && property.GetIndexParameters().Length == 0 ? property.PropertyType : null;
				// Members declared on UnityEngine.Object or Component themselves are left out, so
				// each line shows values from the component's own type and the types between.
				if (type == null || !Plain(type) || member.DeclaringType == typeof(UnityEngine.Object) || member.DeclaringType == typeof(Component)) continue;
				values.Add(member.Name + " = " + Format(field != null ? field.GetValue(component) : property.GetValue(component)));
			}
			Animator animator = component as Animator;
			// The animator's parameters come as name-value pairs and are added after the reflected
			// values.
			if (animator) foreach (KeyValuePair<string, object> parameter in animator.parameters) values.Add(parameter.Key + " = " + Format(parameter.Value));
			Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	static bool Click(string name) {
		GameObject go = GameObject.Find(name);
		Button button = go ? go.GetComponent<Button>() : null;
		Toggle toggle = go ? go.GetComponent<Toggle>() : null;
		// A button or toggle that is off screen is refused before anything else.
		if ((button || toggle) && !OnScreen(go.transform)) {
			Console.WriteLine(name + " is not on screen");
		} else if (button && button.interactable) {
			button.onClick.Invoke();
		} else if (toggle) {
			toggle.isOn = !toggle.isOn;
			Console.WriteLine(name + " is " + (toggle.isOn ? "on" : "off"));
		} else {
			Console.WriteLine(button ? name + " is not interactable" : "no active button or toggle named " + name);
		}
		return true;
	}

	static bool Set(string name, float value) {
		GameObject go = GameObject.Find(name);
		Scrollbar scrollbar = go ? go.GetComponent<Scrollbar>() : null;
		Slider slider = go ? go.GetComponent<Slider>() : null;
		Dropdown dropdown = go ? go.GetComponent<Dropdown>() : null;
		// When one object has several of these, a scrollbar wins over a slider and a slider over a
		// dropdown. A dropdown takes the value truncated toward zero, so 1.9 selects 1.
		if (scrollbar) scrollbar.value = value;
		else if (slider) slider.value = value;
		else if (dropdown) dropdown.value = (int)value;
		else Console.WriteLine("no active scrollbar, slider or dropdown named " + name);
		return true;
	}
}
