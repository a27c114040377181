/*
 * Stand-in for the Unity engine's object model: objects that read as null once destroyed, game
 * objects with their components, transforms with parents, and the script base classes.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyedSelf;
		string ownName;

		public virtual string name { get { return ownName; } set { ownName = value; } }
		internal virtual bool destroyed { get { return destroyedSelf; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return id; }

		internal Object CloneRaw() {
			Object copy = (Object)MemberwiseClone();
			copy.id = ++lastId;
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object { return Host.Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Host.Clone(original, position, rotation); }
		public static void Destroy(Object obj, float t = 0) { Host.Destroy(obj, t); }
		public static void DestroyObject(Object obj, float t = 0) { Host.Destroy(obj, t); }

		public static T FindObjectOfType<T>() where T : Object {
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject go in Host.objects.ToArray()) {
				if (go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		internal bool activeValue = true;
		/// <summary>
		/// Any string is taken as a tag in this stub, whereas Unity gives an error for a tag that
		/// is not defined in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			Attach(transform);
			Host.objects.Add(this);
			foreach (Type type in components) {
				if (type != typeof(RectTransform)) AddComponent(type);
			}
		}

		public bool activeSelf { get { return activeValue; } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool activeInHierarchy {
			get { return !destroyedSelf && activeValue && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (activeValue == value) return;
			activeValue = value;
			if (value && activeInHierarchy) Host.Wake(this);
		}

		internal void Attach(Component component) {
			component.go = this;
			components.Add(component);
		}

		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type, true);
			Attach(component);
			if (component is MonoBehaviour && activeInHierarchy) Host.Wake(this);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found && !c.destroyedSelf) return found;
			}
			return default(T);
		}

		public T[] GetComponents<T>() {
			List<T> list = new List<T>();
			foreach (Component c in components) {
				if (c is T found && !c.destroyedSelf) list.Add(found);
			}
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() {
			List<T> list = new List<T>();
			Collect(list);
			return list.ToArray();
		}

		void Collect<T>(List<T> list) {
			if (!activeValue) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Collect(list);
		}

		public T GetComponentInChildren<T>() {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>
		/// Only an exact name match on an active object is found here, unlike Unity, which also
		/// reads a name with slashes as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			return Host.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Host.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		internal override bool destroyed { get { return destroyedSelf || go.destroyed; } }

		internal virtual void Cloned() { }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
	}

	public enum Space { World, Self }

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentValue;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentValue; }
			set {
				Vector3 position = this.position;
				Quaternion rotation = this.rotation;
				Vector3 scale = lossyScale;
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
				this.position = position;
				this.rotation = rotation;
				localScale = value == null ? scale : Divide(scale, value.lossyScale);
			}
		}

		internal void SetParentLocal(Transform value) {
			parentValue = value;
			value.children.Add(this);
		}

		public Vector3 position {
			get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		internal Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		static Vector3 Divide(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		internal Vector3 TransformPoint(Vector3 point) {
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentValue == null ? local : parentValue.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 point) {
			Vector3 local = parentValue == null ? point : parentValue.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(localRotation) * (local - localPosition), localScale);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public Vector3 TransformVector(Vector3 vector) {
			Vector3 local = localRotation * Vector3.Scale(localScale, vector);
			return parentValue == null ? local : parentValue.TransformVector(local);
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) {
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}

	public class RectTransform : Transform { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
