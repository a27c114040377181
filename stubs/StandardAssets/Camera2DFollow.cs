/*
 * Small replacement for the 2D standard assets' follow camera: each frame it eases its object's x
 * and y toward the target's, keeping its own z.
 */
using UnityEngine;

namespace UnityStandardAssets._2D {
	public class Camera2DFollow : MonoBehaviour {
		const float smoothing = 5;
		public Transform target;

		void LateUpdate() {
			if (target == null) return;
			Vector3 goal = new Vector3(target.position.x, target.position.y, transform.position.z);
			transform.position = Vector3.Lerp(transform.position, goal, Time.deltaTime * smoothing);
		}
	}
}
