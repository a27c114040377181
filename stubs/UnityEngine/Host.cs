/*
 * Stand-in for the Unity player loop, the host's side of the engine: it builds scenes, wakes and
 * starts scripts, runs frames of 0.02 s with their messages, Invokes and Destroys, keeps prefabs out
 * of the scene and clones objects for Instantiate. Unity itself is not rebuilt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Host {
		public const float frameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		static readonly List<KeyValuePair<float, Action>> destroys = new List<KeyValuePair<float, Action>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;
		static double fixedTime;

		public static bool quit { get; internal set; }

		/// <summary>Runs a scene builder; its scripts wake once it returns, with their fields set.</summary>
		public static void Build(Action builder) {
			building = true;
			try {
				builder();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null) Wake(go);
			}
		}

		/// <summary>Keeps an object out of the scene, like a prefab asset: Instantiate puts clones in.</summary>
		public static GameObject Prefab(GameObject go) {
			go.prefab = true;
			return go;
		}

		/// <summary>
		/// Run always moves in whole frames of frameTime, unlike Unity's variable frame time. For
		/// example, Run(1) gives RoundToInt(50) = 50 frames and Run(0.1f) gives 5 frames. Setting
		/// quit stops it early.
		/// </summary>
		public static void Run(float seconds) {
			for (int i = Mathf.RoundToInt(seconds / frameTime); i > 0 && !quit; i--) Frame();
		}

		public static void Frame() {
			if (!Application.isPlaying) {
				Phase("Update", true);
				Phase("OnRenderObject", true);
				return;
			}
			SceneManager.LoadPending();
			Time.unscaledDeltaTime = frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts()) {
				if (script.awoken && !script.started && script.enabled && script.gameObject.activeInHierarchy) {
					script.started = true;
					Send(script, "Start");
				}
			}
			// Each frame adds the scaled deltaTime to fixedTime, then runs one FixedUpdate and one
			// physics step for every 0.02 s saved up. The 0.999 factor keeps float drift from
			// skipping a step. At timeScale 1 that is one step a frame, at 0.5 one step every
			// second frame, and at 0 none.
			for (fixedTime += Time.deltaTime; fixedTime >= frameTime * 0.999; fixedTime -= frameTime) {
				Phase("FixedUpdate", false);
				Physics2D.Step(frameTime);
			}
			Phase("Update", false);
			RunDue(invokes);
			Phase("LateUpdate", false);
			GUI.drawn.Clear();
			Phase("OnRenderObject", false);
			Phase("OnGUI", false);
			RunDue(destroys);
			Input.EndFrame();
		}

		/// <summary>Destroys every object and forgets the engine's state, as a fresh start of the player.</summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			invokes.Clear();
			destroys.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			fixedTime = 0;
			quit = false;
			Application.isPlaying = true;
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Physics2D.Reset();
			Social.Reset();
			SceneManager.Reset();
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (c is MonoBehaviour script) scripts.Add(script);
				}
			}
			return scripts;
		}

		static void Phase(string message, bool editMode) {
			foreach (MonoBehaviour script in Scripts()) {
				if (editMode ? script.GetType().IsDefined(typeof(ExecuteInEditMode), true) : script.started) Send(script, message);
			}
		}

		internal static void Wake(GameObject go) {
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour script && !script.awoken && go.activeInHierarchy) {
					script.awoken = true;
					Send(script, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		/// <summary>Sends a message to an enabled script on an active object, logging what it throws.</summary>
		internal static void Send(MonoBehaviour script, string message, params object[] args) {
			if (!script.destroyed && script.gameObject.activeInHierarchy && (script.enabled || message == "Awake")) {
				Call(script, message, args);
			}
		}

		internal static void Call(object target, string method, params object[] args) {
			Type type = target.GetType();
			(Type, string, int) key = (type, method, args.Length);
			MethodInfo info;
			if (!methods.TryGetValue(key, out info)) {
				for (Type t = type; info == null && t != null; t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == method && m.GetParameters().Length == args.Length) info = m;
					}
				}
				methods[key] = info;
			}
			// Methods are matched by name and parameter count only, searching up the base types. A
			// missing method is cached as null and the message is quietly ignored.
			if (info == null) return;
			try {
				info.Invoke(target, args);
			} catch (TargetInvocationException e) {
				// An exception thrown by a script goes to standard error with its type and method
				// name instead of to a Unity log, and the frame carries on.
				Console.Error.WriteLine(type.Name + "." + method + ": " + e.InnerException);
			}
		}

		internal static void Invoke(MonoBehaviour script, string method, float delay) {
			At(invokes, Time.time + delay, () => {
				if (!script.destroyed) Call(script, method);
			});
		}

		internal static void Destroy(Object obj, float delay) {
			if (!ReferenceEquals(obj, null)) At(destroys, Time.time + delay, () => DestroyNow(obj));
		}

		static void At(List<KeyValuePair<float, Action>> list, float time, Action action) {
			int i = list.Count;
			while (i > 0 && list[i - 1].Key > time) i--;
			list.Insert(i, new KeyValuePair<float, Action>(time, action));
		}

		/// <summary>Runs, in time order, what is due by now; what those add waits for a later frame.</summary>
		static void RunDue(List<KeyValuePair<float, Action>> list) {
			int count = 0;
			while (count < list.Count && list[count].Key <= Time.time + 1e-4f) count++;
			List<KeyValuePair<float, Action>> due = list.GetRange(0, count);
			list.RemoveRange(0, count);
			foreach (KeyValuePair<float, Action> item in due) item.Value();
		}

		internal static void DestroyNow(Object obj) {
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null) {
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				MarkDestroyed(go);
			} else if (component != null) {
				component.go.components.Remove(component);
			}
			obj.destroyedSelf = true;
		}

		static void MarkDestroyed(GameObject go) {
			go.destroyedSelf = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			// Without a position, the clone takes the original's world position and rotation.
			// These are written as local values, which holds because the clone has no parent.
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			Wake(copy);
			ParticleSystem effect = copy.GetComponent<ParticleSystem>();
			if (effect && effect.lifetime > 0) Destroy(copy, effect.lifetime);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeValue = source.activeValue;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component clone = IsScript(c) ? (Component)Activator.CreateInstance(c.GetType(), true) : (Component)c.CloneRaw();
				if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
				copy.Attach(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children) {
				CloneTree(child.gameObject, map).transform.SetParentLocal(copy.transform);
			}
			return copy;
		}

		static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map) {
			Transform transform = source as Transform;
			if (transform != null) {
				Transform target = (Transform)copy;
				target.localPosition = transform.localPosition;
				target.localRotation = transform.localRotation;
				target.localScale = transform.localScale;
				return;
			}
			bool script = IsScript(source);
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Scripts are made anew and get only their public and SerializeField fields
					// copied, so their other fields keep what the constructor set. Engine
					// components were memberwise cloned and have every field copied.
					if (!script || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) f.SetValue(copy, CopyValue(f.GetValue(source), map));
				}
			}
			if (source is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)source).enabled;
			((Component)copy).Cloned();
		}

		/// <summary>A game script, made anew on Instantiate; engine components are copied whole.</summary>
		static bool IsScript(Object c) { return c.GetType().Assembly != typeof(Host).Assembly; }

		static object CopyValue(object value, Dictionary<Object, Object> map) {
			Object obj = value as Object;
			Array array = value as Array;
			IList list = value as IList;
			IDictionary dictionary = value as IDictionary;
			if (!ReferenceEquals(obj, null)) {
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			if (array != null) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (list != null) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (dictionary != null) {
				IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry entry in dictionary) copy[entry.Key] = entry.Value;
				return copy;
			}
			UnityEventBase unityEvent = value as UnityEventBase;
			return unityEvent != null ? unityEvent.Copy(call => CopyValue(call, map)) : value;
		}
	}
}
