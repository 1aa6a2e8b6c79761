// Stand-in for the Unity engine: rigidbodies, colliders (as spheres and axis-aligned boxes) and Raycast.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>Holds its state; bodies are not simulated.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			var force = new Vector3(x, y, z);
			// Force and Impulse are not divided by mass here, so a body behaves as if it weighs 1.
			// Unity divides both by the Rigidbody's mass.
			velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force : force * Time.fixedDeltaTime;
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal abstract bool IsSphere { get; }
		internal abstract Vector3 WorldCenter { get; }
		/// <summary>The sphere's radius, or the box's half size on each axis.</summary>
		internal abstract Vector3 Extents { get; }

		internal Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 c = WorldCenter;
			Vector3 e = Extents;
			if (IsSphere)
			{
				Vector3 d = p - c;
				return d.magnitude <= e.x ? p : c + d.normalized * e.x;
			}
			return new Vector3(Mathf.Clamp(p.x, c.x - e.x, c.x + e.x), Mathf.Clamp(p.y, c.y - e.y, c.y + e.y), Mathf.Clamp(p.z, c.z - e.z, c.z + e.z));
		}

		internal bool Contains(Vector3 p) { return ClosestPoint(p) == p; }

		internal bool Overlaps(Collider other)
		{
			if (IsSphere) return (other.ClosestPoint(WorldCenter) - WorldCenter).magnitude <= Extents.x;
			if (other.IsSphere) return other.Overlaps(this);
			Vector3 d = WorldCenter - other.WorldCenter;
			Vector3 e = Extents + other.Extents;
			return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
		}

		/// <summary>Distance along the ray to the surface, or -1 when the ray misses.</summary>
		internal float Intersect(Ray ray)
		{
			Vector3 c = WorldCenter;
			Vector3 e = Extents;
			if (IsSphere)
			{
				Vector3 m = ray.origin - c;
				float b = Vector3.Dot(m, ray.direction);
				float disc = b * b - (m.sqrMagnitude - e.x * e.x);
				return disc < 0f ? -1f : -b - (float)Math.Sqrt(disc);
			}
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - e.x, c.y - e.y, c.z - e.z };
			float[] hi = { c.x + e.x, c.y + e.y, c.z + e.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool IsSphere { get { return false; } }
		internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		internal override Vector3 Extents
		{
			get
			{
				Vector3 half = Vector3.Scale(size, transform.lossyScale) / 2f;
				Quaternion r = transform.rotation;
				Vector3 ax = r * new Vector3(half.x, 0, 0), ay = r * new Vector3(0, half.y, 0), az = r * new Vector3(0, 0, half.z);
				// A rotated box is reduced to its axis-aligned bounds. For example, a unit cube
				// turned 45 degrees about Y spans about 0.71 each side on X and Z instead of 0.5.
				// Overlaps and raycasts therefore use a box larger than Unity's oriented one.
				return new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override bool IsSphere { get { return true; } }
		internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		internal override Vector3 Extents
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
				return new Vector3(r, r, r);
			}
		}
	}

	/// <summary>A collider: a sphere of its radius about the character's position.</summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f;

		internal override bool IsSphere { get { return true; } }
		internal override Vector3 WorldCenter { get { return transform.position; } }
		internal override Vector3 Extents { get { return new Vector3(radius, radius, radius); } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider on the ray; colliders that hold the origin are passed over.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (Collider c in Engine.Colliders())
			{
				if (c.Contains(ray.origin)) continue;
				float t = c.Intersect(ray);
				if (t >= 0f && t <= maxDistance && t < best)
				{
					best = t;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
