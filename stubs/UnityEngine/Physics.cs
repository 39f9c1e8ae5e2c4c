/*
 * Stand-in for Unity's physics, written from what the scripts call: every collider is an
 * axis-aligned box (centre and size around its transform's position), a Rigidbody moves by its
 * velocity, and boxes that begin to overlap send OnTriggerEnter or OnCollisionEnter.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
	}

	public class BoxCollider : Collider {
	}

	public class CharacterController : Collider {
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public static class Physics {
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() { return Host.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList(); }

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) {
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance);
		}

		/// <summary>
		/// The nearest box that the ray meets within maxDistance; a box that holds the origin is
		/// left out.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders()) {
				Vector3 lo = c.min, hi = c.max;
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++) {
					inside &= origin[i] >= lo[i] && origin[i] <= hi[i];
					if (d[i] == 0) {
						if (origin[i] < lo[i] || origin[i] > hi[i]) far = -1;
						continue;
					}
					float a = (lo[i] - origin[i]) / d[i], b = (hi[i] - origin[i]) / d[i];
					near = System.Math.Max(near, System.Math.Min(a, b));
					far = System.Math.Min(far, System.Math.Max(a, b));
				}
				if (near <= far && !inside && (hitInfo.collider == null || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Moves the rigidbodies, then sends the contact messages of the boxes that began to overlap.
		/// </summary>
		internal static void Step() {
			foreach (Rigidbody r in Host.Live().SelectMany(g => g.components.OfType<Rigidbody>()))
				r.position += r.velocity * Time.deltaTime;
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					string message = a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter";
					Host.SendAll(a.gameObject, message, message == "OnTriggerEnter" ? (object)b : new Collision { collider = b });
					Host.SendAll(b.gameObject, message, message == "OnTriggerEnter" ? (object)a : new Collision { collider = a });
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			for (int i = 0; i < 3; i++) if (amax[i] < bmin[i] || bmax[i] < amin[i]) return false;
			return true;
		}
	}
}
