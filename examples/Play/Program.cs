/*
 * The start. It does the engine's part: registers the game's scenes, loads the logo and runs the
 * frames, reading typed commands from standard input, one a line, until the input ends or the game
 * quits. It prints each scene as it loads and the texts on screen that changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

	public static void Main() {
		Scenes.Register();
		SceneManager.sceneLoaded += scene => Console.WriteLine("== scene " + scene);
		SceneManager.LoadScene("Logo");
		Frames(1);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (!Command(words)) Console.WriteLine("unknown command, skipped: " + line.Trim());
		}
		if (Host.quit) Console.WriteLine("== the game quit");
	}

	static bool Command(string[] words) {
		string name = words.Length > 1 ? words[1] : "";
		float value = 0;
		bool number = words.Length > 2 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		switch (words.Length + " " + words[0]) {
			case "2 wait":
				if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return false;
				Frames(Mathf.RoundToInt(value / Host.frameTime));
				PrintTexts();
				return true;
			case "2 hold":
				Input.Hold(name);
				return true;
			case "2 release":
				Input.Release(name);
				return true;
			case "3 axis":
				if (number) Input.SetAxis(name, value);
				return number;
			case "2 click":
				return Click(name);
			case "3 set":
				return number && Set(name, value);
		}
		return false;
	}

	static void Frames(int count) {
		for (int i = 0; i < count && !Host.quit; i++) Host.Frame();
	}

	static void PrintTexts() {
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) {
			string before;
			if (text.text != "" && (!shown.TryGetValue(text, out before) || before != text.text)) Console.WriteLine(text.name + ": " + text.text);
			shown[text] = text.text;
		}
		foreach (string drawn in GUI.drawn) Console.WriteLine("GUI: " + drawn.Replace("\n", " "));
	}

	static bool Click(string name) {
		GameObject go = GameObject.Find(name);
		Button button = go ? go.GetComponent<Button>() : null;
		Toggle toggle = go ? go.GetComponent<Toggle>() : null;
		if (button && button.interactable) {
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
		if (scrollbar) scrollbar.value = value;
		else if (slider) slider.value = value;
		else if (dropdown) dropdown.value = (int)value;
		else Console.WriteLine("no active scrollbar, slider or dropdown named " + name);
		return true;
	}
}
