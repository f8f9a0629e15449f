// Engine stand-in, not the engine: a small physics for this project's scripts. Bodies move by their
// velocity; colliders are spheres; touching pairs get OnCollisionEnter and, on parting, OnCollisionExit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		/// <summary>Changes the velocity by the force over the mass.</summary>
		public void AddForce(Vector3 force) { velocity += force / mass; }
	}

	/// <summary>A sphere about its object's position, its radius scaled with the object.</summary>
	public sealed class Collider : Component
	{
		public float radius = 0.5f;

		internal float worldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	/// <summary>What a collision message tells of the other side.</summary>
	public sealed class Collision
	{
		internal Collision(Collider other) { collider = other; }

		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static Dictionary<long, (Collider, Collider)> contacts = new Dictionary<long, (Collider, Collider)>();
		static readonly HashSet<long> ignored = new HashSet<long>();

		static long Key(Collider a, Collider b) { return a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id; }

		/// <summary>The nearest collider in front of the ray within the distance; a ray that starts inside one misses it.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in Colliders())
			{
				Vector3 toOrigin = ray.origin - c.transform.position;
				float b = Vector3.Dot(toOrigin, ray.direction);
				float disc = b * b - (Vector3.Dot(toOrigin, toOrigin) - c.worldRadius * c.worldRadius);
				if (disc < 0) continue;
				float t = -b - MathF.Sqrt(disc);
				if (t < 0 || t > distance || (hitInfo.collider && t >= hitInfo.distance)) continue;
				hitInfo = new RaycastHit { collider = c, distance = t };
			}
			return hitInfo.collider;
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			long key = Key(collider1, collider2);
			ignored.Add(key);
			contacts.Remove(key);
		}

		static List<Collider> Colliders()
		{
			var found = new List<Collider>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.activeInHierarchy) foreach (Component c in go.components) if (c is Collider collider && !c.destroyed) found.Add(collider);
			}
			return found;
		}

		/// <summary>One frame: move every body, then tell each pair that starts or stops touching.</summary>
		internal static void Step(float deltaTime)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody body = go.activeInHierarchy ? go.rigidbody : null;
				if (body) go.transform.position += body.velocity * deltaTime;
			}
			List<Collider> all = Colliders();
			var touching = new Dictionary<long, (Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					long key = Key(a, b);
					if (a.gameObject == b.gameObject || (!a.rigidbody && !b.rigidbody) || ignored.Contains(key)) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) <= a.worldRadius + b.worldRadius) touching[key] = (a, b);
				}
			}
			Dictionary<long, (Collider, Collider)> before = contacts;
			contacts = touching;
			foreach (KeyValuePair<long, (Collider a, Collider b)> pair in touching)
			{
				if (before.ContainsKey(pair.Key)) continue;
				Tell(pair.Value.a, pair.Value.b, "OnCollisionEnter");
			}
			foreach (KeyValuePair<long, (Collider a, Collider b)> pair in before)
			{
				if (touching.ContainsKey(pair.Key) || !pair.Value.a || !pair.Value.b) continue;
				Tell(pair.Value.a, pair.Value.b, "OnCollisionExit");
			}
		}

		static void Tell(Collider a, Collider b, string message)
		{
			a.gameObject.SendMessage(message, new Collision(b));
			b.gameObject.SendMessage(message, new Collision(a));
		}

		internal static void Reset()
		{
			contacts.Clear();
			ignored.Clear();
		}
	}
}
