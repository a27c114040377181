/*
 * Stand-in for Unity's 2D physics, kept plain: axis-aligned box colliders, ray, circle and overlap
 * queries, bodies moved by gravity, forces and wheel motors, and trigger and collision messages.
 * There is no collision response: bodies pass through each other.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Kinematic bodies are skipped entirely in this stub, so their velocity never moves them. In
	/// Unity, a kinematic body still moves by its velocity and only ignores gravity and forces.
	/// </summary>
	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal Vector2 min { get { return (Vector2)transform.position + offset - size / 2; } }
		internal Vector2 max { get { return (Vector2)transform.position + offset + size / 2; } }
	}

	public class Collision2D {
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit2D {
		public Vector2 point;
		public Vector2 normal;
		public float distance;
		public Collider2D collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public class Rigidbody2D : Component {
		internal Vector2 force;
		internal float torque;
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		public float gravityScale = 1;
		public bool isKinematic;

		public void AddForce(Vector2 force) { this.force += force; }
		public void AddTorque(float torque) { this.torque += torque; }
	}

	public struct JointMotor2D {
		public float motorSpeed;
	}

	public class WheelJoint2D : Behaviour {
		public JointMotor2D motor;
		public bool useMotor;
	}

	public static class Physics2D {
		static readonly HashSet<long> ignored = new HashSet<long>();
		static HashSet<long> touching = new HashSet<long>();

		static long Pair(Collider2D a, Collider2D b) { return a.id < b.id ? (long)a.id << 32 | (uint)b.id : (long)b.id << 32 | (uint)a.id; }

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) { ignored.Add(Pair(collider1, collider2)); }

		internal static void Reset() {
			ignored.Clear();
			touching.Clear();
		}

		static List<BoxCollider2D> Colliders(int layerMask) {
			List<BoxCollider2D> list = new List<BoxCollider2D>();
			foreach (GameObject go in Host.objects.ToArray()) {
				if (!go.activeInHierarchy || (layerMask & 1 << go.layer) == 0) continue;
				foreach (BoxCollider2D box in go.GetComponents<BoxCollider2D>()) {
					if (box.enabled) list.Add(box);
				}
			}
			return list;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = -1) {
			return CircleCast(origin, 0, direction, distance, layerMask);
		}

		/// <summary>The nearest box that a circle swept from origin meets; a zero direction tests the overlap at origin.</summary>
		public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask) {
			RaycastHit2D best = new RaycastHit2D();
			float bestGap = float.MaxValue;
			direction = direction.normalized;
			foreach (BoxCollider2D box in Colliders(layerMask)) {
				Vector2 min = box.min - new Vector2(radius, radius), max = box.max + new Vector2(radius, radius);
				float enter = 0, exit = distance;
				Vector2 normal = -direction;
				if (direction.sqrMagnitude == 0 ? !Touches(box, origin, radius)
					: !Slab(origin.x, direction.x, min.x, max.x, ref enter, ref exit, ref normal, new Vector2(-1, 0))
					|| !Slab(origin.y, direction.y, min.y, max.y, ref enter, ref exit, ref normal, new Vector2(0, -1))) continue;
				Vector2 centre = origin + direction * enter;
				Vector2 point = Nearest(box, centre);
				if (direction.sqrMagnitude == 0) normal = (centre - point).sqrMagnitude > 0 ? (centre - point).normalized : Vector2.up;
				float gap = enter * 1e6f + (centre - point).sqrMagnitude;
				if (gap < bestGap) {
					bestGap = gap;
					best = new RaycastHit2D { point = point, normal = normal, distance = enter, collider = box };
				}
			}
			return best;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit, ref Vector2 normal, Vector2 axis) {
			if (direction == 0) return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			Vector2 face = direction > 0 ? axis : -axis;
			if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
			if (t1 > enter) { enter = t1; normal = face; }
			exit = Math.Min(exit, t2);
			return enter <= exit;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) {
			return Colliders(layerMask).FindAll(box => Touches(box, point, radius)).ToArray();
		}

		static Vector2 Nearest(BoxCollider2D box, Vector2 point) {
			Vector2 min = box.min, max = box.max;
			return new Vector2(Mathf.Clamp(point.x, min.x, max.x), Mathf.Clamp(point.y, min.y, max.y));
		}

		static bool Touches(BoxCollider2D box, Vector2 point, float radius) { return (point - Nearest(box, point)).sqrMagnitude <= radius * radius; }

		/// <summary>One physics step: bodies move, then contacts send their messages.</summary>
		internal static void Step(float dt) {
			foreach (GameObject go in Host.objects.ToArray()) {
				Rigidbody2D body = go.activeInHierarchy ? go.GetComponent<Rigidbody2D>() : null;
				if (body == null || body.isKinematic) continue;
				foreach (WheelJoint2D wheel in go.GetComponents<WheelJoint2D>()) {
					// Unity's wheel joint motor turns the connected wheel body with limited
					// torque. This stub instead sets the body's horizontal velocity straight from
					// the motor speed, taken as degrees per second and converted to radians, so a
					// motor speed of -500 gives a velocity of about 8.73.
					if (wheel.useMotor) body.velocity.x = -wheel.motor.motorSpeed * Mathf.Deg2Rad;
				}
				body.velocity += (new Vector2(0, -9.81f) * body.gravityScale + body.force / body.mass) * dt;
				body.angularVelocity += body.torque / body.mass * dt;
				body.force = Vector2.zero;
				body.torque = 0;
				go.transform.position += (Vector3)(body.velocity * dt);
				go.transform.Rotate(0, 0, body.angularVelocity * dt);
			}
			List<BoxCollider2D> boxes = Colliders(-1);
			Rigidbody2D[] bodies = boxes.ConvertAll(box => box.GetComponentInParent<Rigidbody2D>()).ToArray();
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					Rigidbody2D bodyA = bodies[i], bodyB = bodies[j];
					long pair = Pair(a, b);
					bool trigger = a.isTrigger || b.isTrigger;
					// A trigger pair with no Rigidbody2D on either side still gets trigger
					// messages here, whereas Unity needs a body on at least one of the two
					// colliders.
					if ((bodyA != null && bodyA == bodyB) || ignored.Contains(pair) || (!trigger && bodyA == null && bodyB == null)) continue;
					if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y) {
						if (trigger && touching.Contains(pair)) Contact(a, b, "OnTriggerExit2D");
						continue;
					}
					now.Add(pair);
					// For solid pairs only OnCollisionEnter2D is sent. Unity also sends
					// OnCollisionStay2D and OnCollisionExit2D, which this stub never does.
					if (!trigger) {
						if (!touching.Contains(pair)) {
							Contact(a, b, "OnCollisionEnter2D", new Collision2D { collider = b }, new Collision2D { collider = a });
						}
					} else {
						Contact(a, b, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
					}
				}
			}
			touching = now;
		}

		static void Contact(Collider2D a, Collider2D b, string message, object toA = null, object toB = null) {
			foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour>()) Host.Send(script, message, toA ?? b);
			foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour>()) Host.Send(script, message, toB ?? a);
		}
	}
}
