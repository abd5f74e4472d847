// Part of the Unity engine stand-in: cameras, plain physics (forces to velocity to position, no gravity, no collision response), colliders, raycasts, triggers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;

		/// The enabled camera tagged MainCamera on an active object.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		/// Orthographic: from the screen point on the camera's plane, straight ahead (+z).
		public Ray ScreenPointToRay(Vector3 position)
		{
			// In this stub the camera's rotation is ignored and so is the orthographic flag: this
			// method and WorldToScreenPoint always use orthographic math from the position alone,
			// whereas Unity projects in perspective when orthographic is false.
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (position.x / Screen.width * 2f - 1f) * HalfWidth,
				c.y + (position.y / Screen.height * 2f - 1f) * orthographicSize, c.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(((position.x - c.x) / HalfWidth + 1f) / 2f * Screen.width,
				((position.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, position.z - c.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// The nearest collider that the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity, t;
			foreach (Collider c in Live<Collider>())
				if (c.Hit(ray, out t) && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t, distance = t };
				}
			return hitInfo.collider != null;
		}

		internal static List<T> Live<T>()
		{
			var list = new List<T>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t && !(c is Behaviour b && !b.enabled))
							list.Add(t);
			return list;
		}

		/// One fixed step: bodies move, then colliders newly inside a trigger get OnTriggerEnter2D.
		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in Live<Rigidbody2D>())
				body.Step(dt);
			foreach (Rigidbody body in Live<Rigidbody>())
				body.Step(dt);
			List<Collider2D> all = Live<Collider2D>();
			var now = new HashSet<(Collider2D, Collider2D)>();
			var entered = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					Rigidbody2D ra = a.Body, rb = b.Body;
					if ((!a.isTrigger && !b.isTrigger) || (ra == null && rb == null) || ra == rb || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
						entered.Add((a, b));
				}
			touching = now;
			// In this stub only OnTriggerEnter2D is sent; a pair that stays inside or leaves gets
			// no OnTriggerStay2D or OnTriggerExit2D as in Unity, and solid colliders get no
			// collision messages.
			foreach ((Collider2D a, Collider2D b) in entered)
			{
				Engine.Message(a.gameObject, "OnTriggerEnter2D", b);
				Engine.Message(b.gameObject, "OnTriggerEnter2D", a);
			}
		}

		/// A press: OnMouseDown to the object whose collider is under it, through Camera.main.
		internal static void MouseDown()
		{
			Camera cam = Camera.main;
			if (cam == null)
				return;
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			Collider2D under = null;
			if (Raycast(ray, out hit))
			{
				Engine.Message(hit.collider.gameObject, "OnMouseDown", null);
				return;
			}
			foreach (Collider2D c in Live<Collider2D>())
				if (c.Contains(ray.origin) && (under == null || c.transform.position.z < under.transform.position.z))
					under = c;
			if (under != null)
				Engine.Message(under.gameObject, "OnMouseDown", null);
		}

		internal static void Reset() { touching.Clear(); }
	}

	public static class Physics2D
	{
		/// The nearest collider crossed within distance; one the ray starts in is hit at 0.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			direction.Normalize();
			RaycastHit2D hit = new RaycastHit2D();
			float best = float.PositiveInfinity, t;
			foreach (Collider2D c in Physics.Live<Collider2D>())
				if (c.Hit(origin, direction, out t) && t <= distance && t < best)
				{
					best = t;
					hit = new RaycastHit2D { collider = c, point = origin + direction * t, distance = t };
				}
			return hit;
		}
	}

	public class Collider : Component
	{
		internal virtual bool Hit(Ray ray, out float distance) { distance = 0f; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;

		/// Slab test against the box at the transform's position, scaled; a ray starting inside misses.
		internal override bool Hit(Ray ray, out float distance)
		{
			// In this stub the box is axis-aligned: the transform's rotation is ignored, while
			// Unity's BoxCollider turns with its transform.
			Vector3 c = transform.position, s = transform.lossyScale, o = ray.origin, d = ray.direction;
			float[] oc = { o.x - c.x, o.y - c.y, o.z - c.z }, dir = { d.x, d.y, d.z };
			float[] half = { Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f, Math.Abs(size.z * s.z) / 2f };
			return Slab.Cross(oc, dir, half, float.NegativeInfinity, out distance) && distance >= 0f;
		}
	}

	static class Slab
	{
		/// Where a ray (origin o from the box's centre, direction d) enters a box of half sizes h, along
		/// every axis, counting from near; false when it misses.
		internal static bool Cross(float[] o, float[] d, float[] h, float near, out float distance)
		{
			float far = float.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < o.Length; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (Math.Abs(o[i]) > h[i])
						return false;
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;

		internal override bool Hit(Ray ray, out float distance)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 oc = ray.origin - transform.position;
			float b = oc.x * ray.direction.x + oc.y * ray.direction.y + oc.z * ray.direction.z;
			float disc = b * b - (oc.x * oc.x + oc.y * oc.y + oc.z * oc.z - r * r);
			distance = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
			return disc >= 0f && distance >= 0f;
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		internal Rigidbody2D Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentT)
				{
					Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
					if (body != null)
						return body;
				}
				return null;
			}
		}

		internal Vector2 Center { get { return transform.position; } }
		internal Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }

		/// The nearest point of this collider to p.
		internal abstract Vector2 Closest(Vector2 p);
		internal abstract bool Hit(Vector2 origin, Vector2 direction, out float distance);

		internal bool Contains(Vector2 p) { return (Closest(p) - p).magnitude < 1e-5f; }

		internal bool Overlaps(Collider2D other)
		{
			if (this is CircleCollider2D c)
				return (other.Closest(Center) - Center).magnitude <= c.WorldRadius;
			if (other is CircleCollider2D)
				return other.Overlaps(this);
			Vector2 h = ((BoxCollider2D)this).Half, oh = ((BoxCollider2D)other).Half, d = other.Center - Center;
			return Math.Abs(d.x) <= h.x + oh.x && Math.Abs(d.y) <= h.y + oh.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);

		/// <summary>
		/// In this stub the box is axis-aligned with no offset, for Closest, Hit and Overlaps
		/// alike; Unity's BoxCollider2D rotates with its transform and has an offset.
		/// </summary>
		internal Vector2 Half { get { return new Vector2(size.x * Scale.x / 2f, size.y * Scale.y / 2f); } }

		internal override Vector2 Closest(Vector2 p)
		{
			Vector2 c = Center, h = Half;
			return new Vector2(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y));
		}

		internal override bool Hit(Vector2 origin, Vector2 direction, out float distance)
		{
			Vector2 c = Center, h = Half;
			float[] o = { origin.x - c.x, origin.y - c.y }, d = { direction.x, direction.y }, half = { h.x, h.y };
			return Slab.Cross(o, d, half, 0f, out distance);
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;

		internal float WorldRadius { get { return radius * Math.Max(Scale.x, Scale.y); } }

		internal override Vector2 Closest(Vector2 p)
		{
			Vector2 d = p - Center;
			float m = d.magnitude;
			return m <= WorldRadius ? p : Center + d * (WorldRadius / m);
		}

		internal override bool Hit(Vector2 origin, Vector2 direction, out float distance)
		{
			Vector2 oc = origin - Center;
			float r = WorldRadius, b = oc.x * direction.x + oc.y * direction.y, cc = oc.x * oc.x + oc.y * oc.y - r * r;
			float disc = b * b - cc;
			distance = cc <= 0f ? 0f : -b - (float)Math.Sqrt(Math.Max(disc, 0f));
			return cc <= 0f || (disc >= 0f && distance >= 0f);
		}
	}

	/// Forces are turned into velocity (mass 1) and velocity into position each fixed step, unless kinematic.
	public class Rigidbody2D : Component
	{
		Vector2 force;
		float torque;

		public bool isKinematic { get; set; }
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public Vector2 centerOfMass { get; set; }
		public Vector2 position { get { return transform.position; } }

		public void AddForce(Vector2 f) { force += f; }
		public void AddTorque(float t) { torque += t; }

		internal void Step(float dt)
		{
			// In this stub a kinematic body does not move at all, while Unity still moves a
			// kinematic Rigidbody2D by its velocity and angularVelocity and ignores only forces.
			// Gravity, drag and mass are not applied either.
			if (!isKinematic)
			{
				velocity += force * dt;
				angularVelocity += torque * dt;
				transform.position += new Vector3(velocity.x * dt, velocity.y * dt, 0f);
				if (angularVelocity != 0f)
					transform.rotation = Quaternion.Euler(0f, 0f, angularVelocity * dt) * transform.rotation;
			}
			force = Vector2.zero;
			torque = 0f;
		}
	}

	public class Rigidbody : Component
	{
		Vector3 force;

		public bool isKinematic { get; set; }
		public Vector3 velocity { get; set; }

		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z) { force += new Vector3(x, y, z); }

		internal void Step(float dt)
		{
			// In this stub no gravity is added, while Unity's Rigidbody applies gravity by
			// default; rotation and drag are not simulated either.
			if (!isKinematic)
			{
				velocity += force * dt;
				transform.position += velocity * dt;
			}
			force = Vector3.zero;
		}
	}

	public struct JointSuspension2D
	{
		public float angle { get; set; }
	}

	public class WheelJoint2D : Behaviour
	{
		public JointSuspension2D suspension { get; set; }
	}

	public class HingeJoint : Component
	{
	}
}
