/*
 * Stand-in for the Unity engine's 2D physics (not rebuilt), plain: bodies fall under gravity and
 * move by their velocity each fixed step; colliders are axis-aligned boxes. On a first overlap the
 * scripts on each side hear OnTriggerEnter2D (when either is a trigger) or OnCollisionEnter2D. A
 * body touching a solid collider that has no body is pushed out, its velocity along that axis
 * becomes 0 and its sliding speed decays by the larger friction (0: not at all; 50: it stops).
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class PhysicsMaterial2D : Object
	{
		public float friction;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;
		internal Vector2 force;

		// Applied at the next step.
		public void AddForce(Vector2 f)
		{
			force += f;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
		internal virtual Vector2 half { get { return Vector2.zero; } }
		internal virtual Vector2 offset { get { return Vector2.zero; } }

		internal Rigidbody2D body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody2D != null)
						return t.gameObject.rigidbody2D;
				return null;
			}
		}

		internal Vector2 min { get { return (Vector2)transform.position + offset - half; } }
		internal Vector2 max { get { return (Vector2)transform.position + offset + half; } }
		internal float friction { get { return sharedMaterial == null ? 0 : sharedMaterial.friction; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;
		internal override Vector2 half { get { return size * 0.5f; } }
		internal override Vector2 offset { get { return center; } }
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<long> ignored = new HashSet<long>();
		static HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

		static long LayerPair(int a, int b)
		{
			return (long)System.Math.Min(a, b) << 32 | (uint)System.Math.Max(a, b);
		}

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignored.Add(LayerPair(layer1, layer2));
		}

		internal static void Reset()
		{
			ignored.Clear();
			contacts.Clear();
		}

		internal static void Step(float dt)
		{
			Dictionary<Rigidbody2D, Vector2> moved = new Dictionary<Rigidbody2D, Vector2>();
			foreach (GameObject go in Host.objects.Where(o => o.live).ToArray())
			{
				Rigidbody2D rb = go.rigidbody2D;
				if (rb == null)
					continue;
				rb.velocity += rb.force / rb.mass * dt + gravity * (rb.gravityScale * dt);
				rb.force = Vector2.zero;
				moved[rb] = rb.velocity * dt;
				go.transform.position += (Vector3)moved[rb];
			}
			Collider2D[] colliders = Host.objects.Where(o => o.live).SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToArray();
			HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ba = a.body, bb = b.body;
					if ((ba == null && bb == null) || ba == bb || !a.gameObject.live || !b.gameObject.live || !a.enabled || !b.enabled)
						continue;
					if (ignored.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer)) || !Overlap(a, b))
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					// Only a body against a body-less solid is resolved here; two colliders that
					// both have bodies overlap without being pushed apart, whereas Unity's solver
					// separates dynamic bodies.
					if (!trigger && (ba == null || bb == null))
					{
						if (ba == null)
							PushOut(b, a, bb, moved[bb], dt);
						else
							PushOut(a, b, ba, moved[ba], dt);
					}
					KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
					now.Add(pair);
					if (contacts.Contains(pair))
						continue;
					if (trigger)
					{
						Send(a, ba, "OnTriggerEnter2D", b);
						Send(b, bb, "OnTriggerEnter2D", a);
					}
					else
					{
						Send(a, ba, "OnCollisionEnter2D", new Collision2D { gameObject = bb == null ? b.gameObject : bb.gameObject, collider = b });
						Send(b, bb, "OnCollisionEnter2D", new Collision2D { gameObject = ba == null ? a.gameObject : ba.gameObject, collider = a });
					}
				}
			contacts = now;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y;
		}

		// Moves the body of c out of the solid s along one axis: the one it was not yet across before
		// this step's move, else the one of least overlap.
		static void PushOut(Collider2D c, Collider2D s, Rigidbody2D rb, Vector2 move, float dt)
		{
			Vector2 cmin = c.min, cmax = c.max, smin = s.min, smax = s.max;
			float dx = cmin.x + cmax.x < smin.x + smax.x ? smin.x - cmax.x : smax.x - cmin.x;
			float dy = cmin.y + cmax.y < smin.y + smax.y ? smin.y - cmax.y : smax.y - cmin.y;
			bool wasAcrossY = cmin.y - move.y < smax.y && smin.y < cmax.y - move.y;
			bool wasAcrossX = cmin.x - move.x < smax.x && smin.x < cmax.x - move.x;
			bool alongY = !wasAcrossY || (wasAcrossX && System.Math.Abs(dy) <= System.Math.Abs(dx));
			float slide = Mathf.Max(0, 1 - Mathf.Max(c.friction, s.friction) * dt);
			if (alongY)
			{
				rb.transform.position += new Vector3(0, dy, 0);
				rb.velocity = new Vector2(rb.velocity.x * slide, 0);
			}
			else
			{
				rb.transform.position += new Vector3(dx, 0, 0);
				rb.velocity = new Vector2(0, rb.velocity.y * slide);
			}
		}

		static void Send(Collider2D c, Rigidbody2D body, string method, object arg)
		{
			List<GameObject> targets = new List<GameObject> { c.gameObject };
			if (body != null && body.gameObject != c.gameObject)
				targets.Add(body.gameObject);
			foreach (GameObject go in targets)
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
					if (mb.enabled && go.live)
						Host.Invoke(mb, method, arg);
		}
	}
}
