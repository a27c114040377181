/*
 * Stand-in for the Unity engine's services: saved preferences in memory, input that the host holds
 * and releases, time, logging, the application, quality and audio settings, the movie player, GUI,
 * gizmos, and Social's local platform that signs a local player in and records achievements.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key) {
			object value;
			return key != null && values.TryGetValue(key, out value) && value is T ? (T)value : default(T);
		}

		public static int GetInt(string key) { return Get<int>(key); }
		public static float GetFloat(string key) { return Get<float>(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>Host: the saved keys and their values.</summary>
		public static IReadOnlyDictionary<string, object> saved { get { return values; } }
	}

	public static class Input {
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> pressed = new HashSet<string>();
		static readonly HashSet<string> released = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return pressed.Contains(name); }
		public static bool GetKeyUp(string name) { return released.Contains(name); }
		public static float GetAxis(string name) { float value; return axes.TryGetValue(name, out value) ? value : 0; }

		/// <summary>Host: holds a button or key down; GetButtonDown is true in the next frame.</summary>
		public static void Hold(string name) { if (held.Add(name)) pressed.Add(name); }
		/// <summary>Host: releases a button or key; GetKeyUp is true in the next frame.</summary>
		public static void Release(string name) { if (held.Remove(name)) released.Add(name); }
		/// <summary>Host: sets an axis, kept within -1 and 1 as the engine's axes are.</summary>
		public static void SetAxis(string name, float value) { axes[name] = Mathf.Clamp(value, -1, 1); }

		internal static void EndFrame() {
			pressed.Clear();
			released.Clear();
		}

		internal static void Reset() {
			held.Clear();
			axes.Clear();
			EndFrame();
		}
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

	public static class Application {
		public static bool isPlaying = true;
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void Quit() { Host.quit = true; }
	}

	public static class QualitySettings {
		public static int antiAliasing;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public enum FullScreenMovieControlMode { CancelOnInput }

	public static class Handheld {
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) {
			Debug.Log("Movie: " + path);
			return true;
		}
	}

	public static class GUI {
		/// <summary>Host: the texts drawn in this frame's OnGUI.</summary>
		public static readonly List<string> drawn = new List<string>();

		public static string TextArea(Rect position, string text) {
			drawn.Add(text);
			return text;
		}
	}

	public static class Gizmos {
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public class LocalUser {
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			callback(true);
		}
	}

	public static class Social {
		/// <summary>Host: the progress reported for each achievement id.</summary>
		public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		public static LocalUser localUser { get; private set; } = new LocalUser();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			double before;
			if (progress >= 100 && !(Social.progress.TryGetValue(achievementID, out before) && before >= 100)) Debug.Log("Achievement unlocked: " + achievementID);
			Social.progress[achievementID] = progress;
			callback(true);
		}

		internal static void Reset() {
			progress.Clear();
			localUser = new LocalUser();
		}
	}
}
