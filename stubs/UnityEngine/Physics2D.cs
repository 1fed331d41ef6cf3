// Stand-in for the Unity engine (not Unity's code): a plain 2D physics step.
// Bodies move by Euler steps; circles and axis-aligned boxes (scaled by the lossy scale) that
// overlap send OnCollisionEnter2D/Exit2D, or OnTriggerEnter2D/Exit2D when either is a trigger.
// Solid contacts push dynamic bodies apart and stop their motion into each other; a contact lasts
// while the shapes stay within defaultContactOffset of each other (a body resting on another).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force,
		Impulse
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		public static float defaultContactOffset = 0.01f;
		static readonly Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();

		internal static void Reset()
		{
			gravity = new Vector2(0f, -9.81f);
			touching.Clear();
		}

		// One collider's world shape for this step.
		struct Shape
		{
			public Collider2D c;
			public Rigidbody2D body;
			public Vector2 centre, half;
			public float radius;
		}

		internal static void Step(float dt)
		{
			var all = World.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
			foreach (Rigidbody2D rb in all.OfType<Rigidbody2D>())
			{
				rb.Integrate(dt);
			}
			var shapes = all.OfType<Collider2D>().Where(c => c.enabled).Select(c =>
			{
				var s = new Shape { c = c, body = c.attachedRigidbody };
				c.Shape(out s.centre, out s.half, out s.radius);
				return s;
			}).ToList();
			var now = new Dictionary<(Collider2D, Collider2D), bool>();
			for (int i = 0; i < shapes.Count; i++)
			{
				for (int j = i + 1; j < shapes.Count; j++)
				{
					Shape a = shapes[i], b = shapes[j];
					float skin = touching.ContainsKey((a.c, b.c)) ? defaultContactOffset : 0f;
					if ((a.body == null && b.body == null) || (a.body != null && a.body == b.body) || !Overlap(a, b, skin, out Vector2 normal, out float depth))
					{
						continue;
					}
					bool trigger = a.c.isTrigger || b.c.isTrigger;
					if (!trigger && !(a.body != null && !a.body.isKinematic) && !(b.body != null && !b.body.isKinematic))
					{
						continue;
					}
					now[(a.c, b.c)] = trigger;
					if (!trigger && depth > 0f)
					{
						Separate(a.body, b.body, normal, depth);
					}
					if (!touching.ContainsKey((a.c, b.c)))
					{
						Notify(a.c, b.c, trigger, true);
					}
				}
			}
			foreach (var pair in touching.Where(p => !now.ContainsKey(p.Key)).ToList())
			{
				Notify(pair.Key.Item1, pair.Key.Item2, pair.Value, false);
			}
			touching.Clear();
			foreach (var pair in now)
			{
				touching[pair.Key] = pair.Value;
			}
		}

		// Pushes the shapes apart (the normal points from a to b) and stops their approach, as a
		// plastic impact that keeps momentum: the lighter body gives way more.
		static void Separate(Rigidbody2D ra, Rigidbody2D rb, Vector2 normal, float depth)
		{
			bool ma = ra != null && !ra.isKinematic, mb = rb != null && !rb.isKinematic;
			if (!ma && !mb)
			{
				return;
			}
			float ia = ma ? 1f / ra.mass : 0f, ib = mb ? 1f / rb.mass : 0f;
			float wa = ia / (ia + ib), wb = ib / (ia + ib);
			float approach = Vector2.Dot((ma ? ra.velocity : Vector2.zero) - (mb ? rb.velocity : Vector2.zero), normal);
			if (ma)
			{
				ra.position -= normal * depth * wa;
			}
			if (mb)
			{
				rb.position += normal * depth * wb;
			}
			if (approach > 0f)
			{
				if (ma)
				{
					ra.velocity -= normal * approach * wa;
				}
				if (mb)
				{
					rb.velocity += normal * approach * wb;
				}
			}
		}

		static void Notify(Collider2D a, Collider2D b, bool trigger, bool enter)
		{
			string msg = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter2D" : "Exit2D");
			Tell(a, msg, trigger ? (object)b : new Collision2D(b));
			Tell(b, msg, trigger ? (object)a : new Collision2D(a));
		}
		// To the collider's object and the body's object (when it is another one); disabled
		// scripts hear it too, as in Unity.
		static void Tell(Collider2D self, string msg, object arg)
		{
			if (!self || !self.gameObject.activeInHierarchy)
			{
				return;
			}
			var targets = new List<GameObject> { self.gameObject };
			Rigidbody2D body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject)
			{
				targets.Add(body.gameObject);
			}
			foreach (GameObject g in targets)
			{
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour m)
					{
						World.Send(m, msg, arg);
					}
				}
			}
		}

		// Overlap of two shapes (or a gap under skin); normal points from a to b.
		static bool Overlap(Shape a, Shape b, float skin, out Vector2 normal, out float depth)
		{
			normal = Vector2.zero;
			depth = 0f;
			Vector2 ca = a.centre, cb = b.centre, ha = a.half, hb = b.half;
			float ra = a.radius, rb = b.radius;
			Vector2 d = cb - ca;
			// Bounding boxes apart: no contact.
			if (Mathf.Abs(d.x) > Mathf.Max(ha.x, ra) + Mathf.Max(hb.x, rb) + skin || Mathf.Abs(d.y) > Mathf.Max(ha.y, ra) + Mathf.Max(hb.y, rb) + skin)
			{
				return false;
			}
			if (ra > 0f && rb > 0f)
			{
				float dist = d.magnitude;
				depth = ra + rb - dist;
				normal = dist > 1e-6f ? d / dist : new Vector2(0f, 1f);
				return depth > -skin;
			}
			if (ra == 0f && rb == 0f)
			{
				float ox = ha.x + hb.x - Mathf.Abs(d.x), oy = ha.y + hb.y - Mathf.Abs(d.y);
				if (ox <= -skin || oy <= -skin)
				{
					return false;
				}
				normal = ox < oy ? new Vector2(Mathf.Sign(d.x), 0f) : new Vector2(0f, Mathf.Sign(d.y));
				depth = Mathf.Min(ox, oy);
				return true;
			}
			// Circle against box: the box's closest point to the circle's centre.
			bool circleFirst = ra > 0f;
			Vector2 cc = circleFirst ? ca : cb, bc = circleFirst ? cb : ca, bh = circleFirst ? hb : ha;
			float r = circleFirst ? ra : rb;
			Vector2 rel = cc - bc;
			Vector2 closest = new Vector2(Mathf.Clamp(rel.x, -bh.x, bh.x), Mathf.Clamp(rel.y, -bh.y, bh.y));
			Vector2 gap = rel - closest;
			float len = gap.magnitude;
			if (len >= r + skin)
			{
				return false;
			}
			Vector2 n = len > 1e-6f ? gap / len : (Mathf.Abs(rel.x) / Mathf.Max(bh.x, 1e-6f) > Mathf.Abs(rel.y) / Mathf.Max(bh.y, 1e-6f)
				? new Vector2(Mathf.Sign(rel.x), 0f) : new Vector2(0f, Mathf.Sign(rel.y)));
			depth = r - len;
			// n points from the box to the circle.
			normal = circleFirst ? -n : n;
			return true;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool isKinematic;
		[NonSerialized] Vector2 m_force;

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}
		// Degrees about z.
		public float rotation
		{
			get { return transform.eulerAngles.z; }
			set { transform.rotation = Quaternion.Euler(0f, 0f, value); }
		}

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			if (mode == ForceMode2D.Impulse)
			{
				velocity += force / mass;
			}
			else
			{
				m_force += force;
			}
		}

		internal void Integrate(float dt)
		{
			if (!isKinematic)
			{
				velocity += (Physics2D.gravity * gravityScale + m_force / mass) * dt;
				velocity *= 1f / (1f + drag * dt);
				angularVelocity *= 1f / (1f + angularDrag * dt);
			}
			m_force = Vector2.zero;
			position += velocity * dt;
			if (angularVelocity != 0f)
			{
				rotation += angularVelocity * dt;
			}
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

		// World centre, half extents of a box, radius of a circle (0 for a box).
		internal virtual void Shape(out Vector2 centre, out Vector2 half, out float radius)
		{
			Vector3 s = transform.lossyScale;
			centre = transform.position + transform.rotation * new Vector3(offset.x * s.x, offset.y * s.y, 0f);
			half = Vector2.zero;
			radius = 0f;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override void Shape(out Vector2 centre, out Vector2 half, out float r)
		{
			base.Shape(out centre, out half, out r);
			Vector3 s = transform.lossyScale;
			r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		internal override void Shape(out Vector2 centre, out Vector2 half, out float r)
		{
			base.Shape(out centre, out half, out r);
			Vector3 s = transform.lossyScale;
			half = new Vector2(Mathf.Abs(size.x * s.x) / 2f, Mathf.Abs(size.y * s.y) / 2f);
		}
	}

	// What one side of a collision is told about the other.
	public class Collision2D
	{
		public Collider2D collider { get; }
		public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }

		internal Collision2D(Collider2D other)
		{
			collider = other;
		}
	}

	// A 3D collision; there is no 3D physics, so none is raised.
	public class Collision
	{
	}
}
