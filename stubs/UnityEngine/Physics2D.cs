// Stand-in for Unity's 2D physics: colliders in world space through their transform, line and ray
// queries, trigger and collision messages between overlapping colliders, and velocity moving bodies.
// There is no gravity and no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody2D rb = t.GetComponent<Rigidbody2D>(); if (rb != null) return rb; }
				return null;
			}
		}
		// the shape in world space: a polygon, or a circle when Radius >= 0
		internal abstract Vector2[] Polygon();
		internal virtual float Radius(out Vector2 centre) { centre = Vector2.zero; return -1; }
	}

	public sealed class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
		internal override Vector2[] Polygon() {
			Vector2 h = size / 2;
			return new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) }
				.Select(p => (Vector2)transform.TransformPoint(center + p)).ToArray();
		}
	}

	public sealed class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		public Vector2 center;
		internal override Vector2[] Polygon() { return null; }
		internal override float Radius(out Vector2 c) {
			c = transform.TransformPoint(center);
			Vector3 s = transform.lossyScale;
			return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
		}
	}

	public sealed class PolygonCollider2D : Collider2D {
		Vector2[] _points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
		public Vector2[] points { get { return (Vector2[])_points.Clone(); } set { _points = (Vector2[])value.Clone(); } }
		internal override Vector2[] Polygon() { return _points.Select(p => (Vector2)transform.TransformPoint(p)).ToArray(); }
	}

	public enum CollisionDetectionMode2D { None, Continuous }

	public sealed class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1;
		public float mass = 1;
		public bool isKinematic;
		public CollisionDetectionMode2D collisionDetectionMode;
		public void AddForce(Vector2 force) {
			if (!isKinematic) velocity += force * Time.fixedDeltaTime / mass;
		}
	}

	public sealed class Rigidbody : Component {
		public Vector3 angularVelocity;
		public bool useGravity = true, isKinematic;
	}

	public sealed class Collision2D {
		public Collider2D collider { get; internal set; }
		public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D {
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		// as in Unity 4: the attached body's transform where there is one
		public Transform transform {
			get {
				if (collider == null) return null;
				Rigidbody2D rb = collider.attachedRigidbody;
				return rb != null ? rb.transform : collider.transform;
			}
		}
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class LayerMask {
		static readonly string[] names = new string[32];
		static LayerMask() {
			names[0] = "Default"; names[2] = "Ignore Raycast";
			names[8] = "CreatingBlocks"; names[9] = "BeforeJudge"; names[10] = "CreatedBlocks";
			names[11] = "FloorAndWalls"; names[12] = "MainBalls"; names[13] = "MainBalls2"; names[14] = "OjamaBlock";
			names[16] = "Buttons";
		}
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class Physics2D {
		const int DefaultRaycastLayers = ~(1 << 2);
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		static IEnumerable<Collider2D> Colliders(int layerMask) {
			foreach (GameObject go in Engine.live.ToArray())
				if (!go.destroyed && (layerMask & (1 << go.layer)) != 0)
					foreach (Component c in go.components)
						if (c is Collider2D && !c.destroyed && ((Collider2D)c).enabled) yield return (Collider2D)c;
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end) { return Linecast(start, end, DefaultRaycastLayers); }
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
			RaycastHit2D best = new RaycastHit2D();
			float bestT = float.MaxValue;
			foreach (Collider2D c in Colliders(layerMask)) {
				float t = SegmentHit(c, start, end);
				if (t < bestT) { bestT = t; best = new RaycastHit2D { collider = c, point = start + (end - start) * t }; }
			}
			return best;
		}
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, 1e6f); }
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			// Infinite rays stop at 1e6 units, so colliders farther away are missed, unlike Unity,
			// whose infinite ray has no such limit.
			if (float.IsInfinity(distance)) distance = 1e6f;
			return Linecast(origin, origin + direction.normalized * distance, layerMask);
		}

		// fraction along a->b of the first point inside the collider, or MaxValue
		static float SegmentHit(Collider2D c, Vector2 a, Vector2 b) {
			Vector2 centre;
			float r = c.Radius(out centre);
			Vector2 d = b - a;
			if (r >= 0) {
				Vector2 f = a - centre;
				if (f.sqrMagnitude <= r * r) return 0;
				float qa = Vector2.Dot(d, d), qb = 2 * Vector2.Dot(f, d), qc = f.sqrMagnitude - r * r;
				float disc = qb * qb - 4 * qa * qc;
				if (qa == 0 || disc < 0) return float.MaxValue;
				float t = (-qb - Mathf.Sqrt(disc)) / (2 * qa);
				return t >= 0 && t <= 1 ? t : float.MaxValue;
			}
			Vector2[] poly = c.Polygon();
			if (Inside(poly, a)) return 0;
			float best = float.MaxValue;
			for (int i = 0; i < poly.Length; i++) {
				float t = SegmentCross(a, b, poly[i], poly[(i + 1) % poly.Length]);
				if (t < best) best = t;
			}
			return best;
		}

		static float Cross(Vector2 a, Vector2 b) { return a.x * b.y - a.y * b.x; }

		// fraction along p->p2 where it crosses q->q2, or MaxValue
		static float SegmentCross(Vector2 p, Vector2 p2, Vector2 q, Vector2 q2) {
			Vector2 r = p2 - p, s = q2 - q;
			float den = Cross(r, s);
			if (Mathf.Abs(den) < 1e-9f) return float.MaxValue;
			float t = Cross(q - p, s) / den, u = Cross(q - p, r) / den;
			return t >= 0 && t <= 1 && u >= 0 && u <= 1 ? t : float.MaxValue;
		}

		static bool Inside(Vector2[] poly, Vector2 p) {
			bool inside = false;
			for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
				if ((poly[i].y > p.y) != (poly[j].y > p.y) &&
					p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x) inside = !inside;
			return inside;
		}

		static float SegmentDistance(Vector2 p, Vector2 a, Vector2 b) {
			Vector2 ab = b - a;
			float t = ab.sqrMagnitude == 0 ? 0 : Mathf.Clamp01(Vector2.Dot(p - a, ab) / ab.sqrMagnitude);
			return (a + ab * t - p).magnitude;
		}

		internal static bool Contains(Collider2D c, Vector2 p) {
			Vector2 centre;
			float r = c.Radius(out centre);
			return r >= 0 ? (p - centre).sqrMagnitude <= r * r : Inside(c.Polygon(), p);
		}

		static bool Overlap(Collider2D a, Collider2D b) {
			Vector2 ca, cb;
			float ra = a.Radius(out ca), rb = b.Radius(out cb);
			if (ra >= 0 && rb >= 0) return (ca - cb).magnitude < ra + rb;
			if (ra >= 0 || rb >= 0) {
				Vector2 c = ra >= 0 ? ca : cb;
				float r = Mathf.Max(ra, rb);
				Vector2[] poly = (ra >= 0 ? b : a).Polygon();
				if (Inside(poly, c)) return true;
				for (int i = 0; i < poly.Length; i++) if (SegmentDistance(c, poly[i], poly[(i + 1) % poly.Length]) < r) return true;
				return false;
			}
			Vector2[] pa = a.Polygon(), pb = b.Polygon();
			if (pa.Length == 0 || pb.Length == 0) return false;
			if (Inside(pa, pb[0]) || Inside(pb, pa[0])) return true;
			for (int i = 0; i < pa.Length; i++)
				for (int j = 0; j < pb.Length; j++)
					if (SegmentCross(pa[i], pa[(i + 1) % pa.Length], pb[j], pb[(j + 1) % pb.Length]) != float.MaxValue) return true;
			return false;
		}

		/// <summary>The object whose collider under the point is nearest the camera (smallest z), as OnMouse* picks it.</summary>
		internal static GameObject Pick(Vector2 point) {
			GameObject best = null;
			foreach (Collider2D c in Colliders(DefaultRaycastLayers))
				if (Contains(c, point) && (best == null || c.transform.position.z < best.transform.position.z)) best = c.gameObject;
			return best;
		}

		// one fixed step: bodies move by their velocity, then overlapping pairs get their messages
		internal static void Step(float dt) {
			foreach (GameObject go in Engine.live.ToArray()) {
				if (go.destroyed) continue;
				Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
				if (rb != null) {
					// Bodies jump straight to the new position with no sweep, whatever
					// collisionDetectionMode is set to, so a fast body can skip over a thin
					// collider between steps; Unity's Continuous mode sweeps to catch that.
					go.transform.position += (Vector3)(rb.velocity * dt);
					go.transform.Rotate(0, 0, rb.angularVelocity * dt);
				}
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic) go.transform.Rotate(0, 0, body.angularVelocity.z * Mathf.Rad2Deg * dt);
			}
			// Every layer pairs with every other here, unlike Unity, which filters contacts by the
			// layer collision matrix in its Physics 2D settings.
			Collider2D[] all = Colliders(~0).ToArray();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++) {
					Collider2D a = all[i], b = all[j];
					Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || (ra != null && ra == rb)) continue;
					if (Overlap(a, b)) now.Add(Tuple.Create(a, b));
				}
			foreach (var pair in now) {
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				bool entered = !touching.Contains(pair);
				if (trigger) {
					Contact(pair.Item1, pair.Item2, entered ? "OnTriggerEnter2D" : "OnTriggerStay2D", true);
				} else {
					if (entered) Contact(pair.Item1, pair.Item2, "OnCollisionEnter2D", false);
					Contact(pair.Item1, pair.Item2, "OnCollisionStay2D", false);
				}
			}
			foreach (var pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2)
					Contact(pair.Item1, pair.Item2, pair.Item1.isTrigger || pair.Item2.isTrigger ? "OnTriggerExit2D" : "OnCollisionExit2D", pair.Item1.isTrigger || pair.Item2.isTrigger);
			touching = now;
		}

		static void Contact(Collider2D a, Collider2D b, string message, bool trigger) {
			Send(a, b, message, trigger);
			if (a && b) Send(b, a, message, trigger);
		}

		// to the collider's object, and to its body's object where that is another one
		static void Send(Collider2D self, Collider2D other, string message, bool trigger) {
			object arg = trigger ? (object)other : new Collision2D { collider = other };
			Engine.Send(self.gameObject, message, arg);
			Rigidbody2D rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject && self && other) Engine.Send(rb.gameObject, message, arg);
		}
	}
}
