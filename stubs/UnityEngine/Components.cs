/*
 * Stand-in for the Unity engine's audio, animation, particle and rendering components. Nothing is
 * heard or drawn: each keeps its state for the host and the tests to read.
 */
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get; private set; }

		/// <summary>Host: a blank clip with a name and a length.</summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationClip : Object {
		public float length { get; private set; }

		/// <summary>Host: a blank clip with a name and a length.</summary>
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState {
		public float length;
		public float speed = 1;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		float end;

		public AnimationState this[string name] { get { AnimationState state; return states.TryGetValue(name, out state) ? state : null; } }

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { length = clip.length }; }

		public bool Play(string animation) {
			if (!states.ContainsKey(animation)) return false;
			current = animation;
			end = Time.time + states[animation].length;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { current = null; }
		public bool IsPlaying(string name) { return current == name && Time.time < end; }
	}

	public class Animator : Behaviour {
		/// <summary>Host: the parameters set so far.</summary>
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		/// <summary>Host: a one-shot effect, made by Instantiate, destroys its object this long after (a stop action of Destroy); 0 keeps it.</summary>
		public float lifetime;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Material : Object {
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;

		internal Material() { name = "Default-Material"; }

		public Material(Material source) {
			name = source.name;
			color = source.color;
			floats = new Dictionary<string, float>(source.floats);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		internal static readonly Material standard = new Material();

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
		public Vector2 GetTextureOffset(string name) { Vector2 v; return offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
	}

	public class Renderer : Component {
		bool ownMaterial;
		public bool enabled = true;
		public Material sharedMaterial = Material.standard;

		/// <summary>This renderer's own copy of its material, made on first use.</summary>
		public Material material {
			get {
				if (!ownMaterial) sharedMaterial = new Material(sharedMaterial);
				ownMaterial = true;
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}

		internal override void Cloned() { ownMaterial = false; }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer {
		Vector3[] positions = new Vector3[0];

		public void SetPosition(int index, Vector3 position) {
			if (index >= positions.Length) System.Array.Resize(ref positions, index + 1);
			positions[index] = position;
		}

		public Vector3 GetPosition(int index) { return positions[index]; }
	}
}
