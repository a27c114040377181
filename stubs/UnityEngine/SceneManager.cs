/*
 * Stand-in for Unity's scene manager. Scenes are not files here: the host registers a builder for
 * each scene name, and a load destroys the current scene's objects and runs the builder at the
 * start of the next frame.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AsyncOperation {
		public float progress { get; internal set; }
		public bool isDone { get { return progress >= 1; } }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static string next;
		static AsyncOperation operation;

		/// <summary>Host: the name of the scene loaded last.</summary>
		public static string loadedScene { get; private set; }
		/// <summary>Host: told each scene's name once it is built.</summary>
		public static event Action<string> sceneLoaded;

		/// <summary>Host: registers the builder that makes a scene's objects.</summary>
		public static void Register(string sceneName, Action builder) { builders[sceneName] = builder; }

		public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName) {
			if (!builders.ContainsKey(sceneName ?? "")) {
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			next = sceneName;
			operation = new AsyncOperation();
			return operation;
		}

		internal static void LoadPending() {
			if (next == null) return;
			string sceneName = next;
			next = null;
			foreach (GameObject go in Host.objects.ToArray()) Host.DestroyNow(go);
			loadedScene = sceneName;
			Host.Build(builders[sceneName]);
			operation.progress = 1;
			if (sceneLoaded != null) sceneLoaded(sceneName);
		}

		internal static void Reset() {
			next = null;
			loadedScene = null;
		}
	}
}
