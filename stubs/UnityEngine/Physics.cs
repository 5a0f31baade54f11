// Stand-in for Unity's physics (UnityEngine), kept plain: a Rigidbody moves by its velocity, enabled
// BoxColliders are axis-aligned boxes, overlapping pairs with a Rigidbody send OnTriggerEnter /
// OnTriggerExit (either is a trigger) or OnCollisionEnter, and rays are tested against the boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody> () != null)
						return t.GetComponent<Rigidbody> ();
				return null;
			}
		}

		internal virtual bool Box (out Vector3 min, out Vector3 max) { min = max = Vector3.zero; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Box (out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint (center), s = Vector3.Scale (size, transform.lossyScale) / 2;
			s = new Vector3 (Mathf.Abs (s.x), Mathf.Abs (s.y), Mathf.Abs (s.z));
			min = c - s;
			max = c + s;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;

		public void AddForce (Vector3 force) { velocity += force * Time.fixedDeltaTime / mass; }
	}

	public class Collision
	{
		public readonly Collider collider;

		internal Collision (Collider other) { collider = other; }

		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider collider;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal static void Reset () { touching.Clear (); }

		static List<Collider> Colliders ()
		{
			return Host.Find (typeof (Collider), false).Cast<Collider> ().Where (c => c.enabled).ToList ();
		}

		internal static void Step (float dt)
		{
			foreach (Rigidbody r in Host.Find (typeof (Rigidbody), false).Cast<Rigidbody> ().ToList ()) {
				if (r.useGravity)
					r.velocity += gravity * dt;
				r.transform.position += r.velocity * dt;
			}
			List<Collider> all = Colliders ();
			Dictionary<Collider, Rigidbody> bodies = all.ToDictionary (c => c, c => c.attachedRigidbody);
			Dictionary<Collider, (Vector3, Vector3)> boxes = new Dictionary<Collider, (Vector3, Vector3)> ();
			foreach (Collider c in all) {
				Vector3 min, max;
				if (c.Box (out min, out max))
					boxes [c] = (min, max);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++) {
				if (bodies [all [i]] == null || !boxes.ContainsKey (all [i]))
					continue;
				for (int j = 0; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					if (a == b || !boxes.ContainsKey (b) || bodies [b] == bodies [a] || (bodies [b] != null && j < i))
						continue;
					if (Overlap (boxes [a], boxes [b]))
						now.Add (a.GetInstanceID () < b.GetInstanceID () ? (a, b) : (b, a));
				}
			}
			foreach ((Collider a, Collider b) in now.Where (p => !touching.Contains (p)).ToList ()) {
				if (a.destroyed || b.destroyed)
					continue;
				if (a.isTrigger || b.isTrigger) {
					Host.Send (a.gameObject, "OnTriggerEnter", b);
					Host.Send (b.gameObject, "OnTriggerEnter", a);
				} else {
					Host.Send (a.gameObject, "OnCollisionEnter", new Collision (b));
					Host.Send (b.gameObject, "OnCollisionEnter", new Collision (a));
				}
			}
			// Only trigger pairs get an exit message; Unity also sends OnCollisionExit and the
			// Stay messages, which never come from this stub.
			foreach ((Collider a, Collider b) in touching.Where (p => !now.Contains (p)).ToList ())
				if (!a.destroyed && !b.destroyed && (a.isTrigger || b.isTrigger)) {
					Host.Send (a.gameObject, "OnTriggerExit", b);
					Host.Send (b.gameObject, "OnTriggerExit", a);
				}
			touching = now;
		}

		static bool Overlap ((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b)
		{
			return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
		}

		/// <summary>The nearest box the ray meets within maxDistance (slab test).</summary>
		internal static bool Cast (Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders ()) {
				Vector3 min, max;
				if (!c.Box (out min, out max))
					continue;
				// With near starting at 0, a ray that begins inside a box hits it at distance 0,
				// whereas Unity's raycasts miss colliders they start inside.
				float near = 0, far = maxDistance;
				bool miss = false;
				for (int k = 0; k < 3 && !miss; k++) {
					float o = k == 0 ? ray.origin.x : k == 1 ? ray.origin.y : ray.origin.z;
					float d = k == 0 ? ray.direction.x : k == 1 ? ray.direction.y : ray.direction.z;
					float lo = k == 0 ? min.x : k == 1 ? min.y : min.z, hi = k == 0 ? max.x : k == 1 ? max.y : max.z;
					if (Mathf.Abs (d) < 1e-9f) {
						miss = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Mathf.Max (near, Mathf.Min (t1, t2));
					far = Mathf.Min (far, Mathf.Max (t1, t2));
					miss = near > far;
				}
				if (!miss && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast (new Ray (origin, direction), maxDistance, out hitInfo);
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// Tests the same 3D boxes as Physics.Raycast, while Unity's GetRayIntersection looks only
		/// at 2D colliders.
		/// </summary>
		public static RaycastHit2D GetRayIntersection (Ray ray, float distance)
		{
			RaycastHit hit;
			Physics.Cast (ray, distance, out hit);
			return new RaycastHit2D { collider = hit.collider };
		}
	}
}
