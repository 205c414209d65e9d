// Stand-in for the Unity engine (not Unity's code): 2D circle and box colliders that overlap by
// their shape around the object's position (rotation and scale left out), the contact messages
// sent each frame, and the pairs told to ignore each other. Nothing is pushed apart.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal Vector2 center => (Vector2)transform.position + offset;

		public bool IsTouching(Collider2D collider) => Engine.Live(this) && collider != null && Engine.Live(collider) && Physics2D.Overlap(this, collider);
		public bool OverlapPoint(Vector2 point) => Physics2D.Distance(this, point) <= 0;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Rigidbody2D : Component { }

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public static class Physics2D
	{
		internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Add((collider1, collider2));
		public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Contains((collider1, collider2)) || ignored.Contains((collider2, collider1));

		/// <summary>How far a point lies outside the collider's shape; zero inside.</summary>
		internal static float Distance(Collider2D shape, Vector2 point)
		{
			Vector2 d = point - shape.center;
			if (shape is CircleCollider2D circle)
				return Math.Max(0, d.magnitude - circle.radius);
			Vector2 half = ((BoxCollider2D)shape).size / 2;
			return new Vector2(Math.Max(0, Math.Abs(d.x) - half.x), Math.Max(0, Math.Abs(d.y) - half.y)).magnitude;
		}

		internal static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D circleA)
				return Distance(b, a.center) < circleA.radius;
			if (b is CircleCollider2D circleB)
				return Distance(a, b.center) < circleB.radius;
			Vector2 d = a.center - b.center, reach = (((BoxCollider2D)a).size + ((BoxCollider2D)b).size) / 2;
			return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y;
		}

		/// <summary>
		/// Pairs with a Rigidbody2D on either side that overlap, and are not ignored, get Enter, then
		/// Stay; pairs that stop, or lose a side, get Exit first. Trigger messages when either
		/// collider is a trigger.
		/// </summary>
		internal static void Contacts()
		{
			Collider2D[] colliders = Object.FindObjectsOfType(typeof(Collider2D)).Cast<Collider2D>().Where(Engine.Live).ToArray();
			var now = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && Overlap(a, b) && !GetIgnoreCollision(a, b))
						now.Add((a, b));
				}
			foreach (var pair in touching.Except(now).ToArray())
			{
				touching.Remove(pair);
				Send(pair, "Exit");
			}
			foreach (var pair in now)
				Send(pair, touching.Add(pair) ? "Enter" : "Stay");
		}

		static void Send((Collider2D a, Collider2D b) pair, string phase)
		{
			bool trigger = pair.a.isTrigger || pair.b.isTrigger;
			foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
				if (!self.destroyed)
					Engine.SendMessage(self.gameObject, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", trigger ? other : new Collision2D { collider = other });
		}
	}
}
