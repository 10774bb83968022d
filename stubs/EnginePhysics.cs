// Stand-in for the Unity engine's physics: gravity on rigidbodies, box and sphere colliders in
// world space (rotation ignored), resting on top of solid boxes, and the collision and trigger
// messages. A plain step run after the FixedUpdates of each fixed step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component
	{
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		internal Vector3 Min { get { return Center - Extents; } }
		internal Vector3 Max { get { return Center + Extents; } }
		internal Vector3 Center { get { return transform.position; } }
		/// <summary>
		/// Extents are half the object's own localScale, so parent scale, rotation and any collider
		/// size or center play no part, unlike Unity.
		/// </summary>
		internal virtual Vector3 Extents { get { return Abs(transform.localScale) * 0.5f; } }
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}

	public class BoxCollider : Collider { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector3 s = Abs(transform.localScale); return radius * Math.Max(s.x, Math.Max(s.y, s.z)); } }
		internal override Vector3 Extents { get { float r = WorldRadius; return new Vector3(r, r, r); } }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Collision2D { public GameObject gameObject; }
	public class Collider2D : Component { }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float Skin = 0.01f, Landing = 0.1f;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static void Reset() { touching.Clear(); }

		static List<Collider> Live()
		{
			return Host.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
		}

		static bool Overlap(Collider a, Collider b)
		{
			var sa = a as SphereCollider;
			var sb = b as SphereCollider;
			if (sa != null && sb != null) return (a.Center - b.Center).magnitude <= sa.WorldRadius + sb.WorldRadius + Skin;
			if (sb != null) { var t = a; a = b; b = t; sa = sb; }
			if (sa != null)
			{
				Vector3 c = a.Center, min = b.Min, max = b.Max;
				var p = new Vector3(Math.Clamp(c.x, min.x, max.x), Math.Clamp(c.y, min.y, max.y), Math.Clamp(c.z, min.z, max.z));
				return (p - c).magnitude <= sa.WorldRadius + Skin;
			}
			Vector3 a0 = a.Min, a1 = a.Max, b0 = b.Min, b1 = b.Max;
			return a0.x <= b1.x + Skin && b0.x <= a1.x + Skin && a0.y <= b1.y + Skin && b0.y <= a1.y + Skin && a0.z <= b1.z + Skin && b0.z <= a1.z + Skin;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Live().Where(c =>
			{
				Vector3 min = c.Min, max = c.Max;
				var p = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
				return (p - position).magnitude <= radius;
			}).ToArray();
		}

		/// <summary>Moves the falling bodies, lands them on solid boxes below, and sends the contact messages.</summary>
		internal static void Step(float dt)
		{
			List<Collider> live = Live();
			foreach (Rigidbody body in Host.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToList())
			{
				// A kinematic body, or one without gravity, has its velocity set to zero and does
				// not move here, unlike Unity, where a body without gravity keeps moving at its
				// velocity.
				if (body.isKinematic || !body.useGravity) { body.velocity = Vector3.zero; continue; }
				body.velocity = body.velocity + gravity * dt;
				Transform t = body.transform;
				Vector3 before = t.position;
				t.position = before + body.velocity * dt;
				Collider own = body.GetComponent<Collider>();
				if (own == null || !own.enabled || own.isTrigger) continue;
				foreach (Collider floor in live)
				{
					if (floor.isTrigger || floor.gameObject == body.gameObject || floor is SphereCollider || floor.GetComponent<Rigidbody>() != null && !floor.GetComponent<Rigidbody>().isKinematic) continue;
					float top = floor.Max.y, half = own.Extents.y;
					Vector3 c = t.position, min = floor.Min, max = floor.Max;
					if (before.y - half >= top - Landing && c.y - half < top && c.x >= min.x - half && c.x <= max.x + half && c.z >= min.z - half && c.z <= max.z + half)
					{
						t.position = new Vector3(c.x, top + half - Skin / 2, c.z);
						body.velocity = Vector3.zero;
					}
				}
			}
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					Rigidbody ra = a.GetComponent<Rigidbody>(), rb = b.GetComponent<Rigidbody>();
					// A solid pair needs a body that is not kinematic; a trigger pair needs any body.
					bool moving = ra != null && !ra.isKinematic || rb != null && !rb.isKinematic;
					if (a.gameObject == b.gameObject || !(moving || (a.isTrigger || b.isTrigger) && (ra != null || rb != null))) continue;
					if (Overlap(a, b)) now.Add(Tuple.Create(a, b));
				}
			// Ended contacts are told first, so a body that moves from one collider onto the next
			// in one step hears the new one last.
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
				Contact(pair, "Exit");
			foreach (var pair in now)
				Contact(pair, touching.Contains(pair) ? "Stay" : "Enter");
			touching = now;
		}

		static void Contact(Tuple<Collider, Collider> pair, string phase)
		{
			Collider a = pair.Item1, b = pair.Item2;
			bool trigger = a.isTrigger || b.isTrigger;
			// OnTriggerStay is never sent here, unlike Unity, which sends it every physics step
			// while a trigger overlaps.
			if (trigger && phase == "Stay") return;
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
			if (a.gameObject.InScene && a.gameObject.activeInHierarchy) Host.Send(a.gameObject, message, trigger ? (object)b : new Collision { gameObject = b.gameObject });
			if (b.gameObject.InScene && b.gameObject.activeInHierarchy) Host.Send(b.gameObject, message, trigger ? (object)a : new Collision { gameObject = a.gameObject });
		}
	}
}
