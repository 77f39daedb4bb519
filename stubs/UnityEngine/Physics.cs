// Stand-in for Unity's physics, plain: BoxCollider and CharacterController as axis-aligned boxes, trigger
// enter/stay/exit between overlapping boxes, Physics.Raycast against them, CharacterController.Move.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Behaviour
	{
		public bool isTrigger;
		internal abstract Vector3 offset { get; }
		internal abstract Vector3 half { get; }
		internal Vector3 worldCenter => transform.position + transform.rotation * offset;
		internal bool live => enabled && gameObject.activeInHierarchy;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 offset => center;
		internal override Vector3 half => size / 2;
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float height = 2, radius = 0.5f;
		internal override Vector3 offset => center;
		internal override Vector3 half => new Vector3(radius, height / 2, radius);
		/// <summary>
		/// Moves straight through other colliders and returns nothing, while Unity's Move stops at
		/// colliders and returns collision flags.
		/// </summary>
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
	}

	public class Collision
	{
		public Transform transform;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		static Dictionary<(GameObject, GameObject), (Collider, Collider)> touching = new Dictionary<(GameObject, GameObject), (Collider, Collider)>();

		internal static void Clear() => touching.Clear();

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject g in Engine.objects)
				foreach (Component c in g.components)
					if (c is Collider collider && collider.live) list.Add(collider);
			return list;
		}

		static bool Moves(Collider c) => c is CharacterController || c.GetComponent<Rigidbody>() != null;

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.worldCenter - b.worldCenter, h = a.half + b.half;
			return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y && Math.Abs(d.z) <= h.z;
		}

		/// <summary>Sends OnTriggerEnter, OnTriggerStay and OnTriggerExit, once a frame for each pair of objects.</summary>
		internal static void Step()
		{
			List<Collider> all = Colliders();
			var now = new Dictionary<(GameObject, GameObject), (Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					var key = (a.gameObject, b.gameObject);
					if (a.gameObject == b.gameObject || now.ContainsKey(key)) continue;
					if ((a.isTrigger || b.isTrigger) && (Moves(a) || Moves(b)) && Overlap(a, b)) now[key] = (a, b);
				}
			foreach (var pair in now)
				Send(pair.Value, touching.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in touching)
				if (!now.ContainsKey(pair.Key) && pair.Value.Item1.live && pair.Value.Item2.live) Send(pair.Value, "OnTriggerExit");
			touching = now;
		}

		static void Send((Collider a, Collider b) pair, string message)
		{
			Engine.Message(pair.a.gameObject, message, pair.b);
			Engine.Message(pair.b.gameObject, message, pair.a);
		}

		/// <summary>The nearest box along the ray within maxDistance, on the layers of the mask; a box that holds the origin is passed over.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				// The default mask of -1 also takes objects on the Ignore Raycast layer, which
				// Unity's default mask leaves out.
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min = c.worldCenter - c.half, max = c.worldCenter + c.half;
				float near = 0, far = maxDistance;
				bool inside = true, missed = false;
				for (int axis = 0; axis < 3 && !missed; axis++)
				{
					float o = Axis(origin, axis), d = Axis(dir, axis), lo = Axis(min, axis), hi = Axis(max, axis);
					inside &= o > lo && o < hi;
					if (Math.Abs(d) < 1e-8f) { missed = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					missed = near > far;
				}
				if (inside || missed || near >= best) continue;
				best = near;
				hitInfo = new RaycastHit { collider = c, distance = near, point = origin + dir * near };
			}
			return hitInfo.collider != null;
		}

		static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
	}
}
