// Part of the stand-in for the Unity engine (not Unity's code): rays, colliders, raycasts and a simple Rigidbody.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 _direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; _direction = direction.normalized; }

		public Vector3 origin;
		public Vector3 direction { get => _direction; set => _direction = value.normalized; }
		public Vector3 GetPoint(float distance) => origin + _direction * distance;
		public override string ToString() => "Origin: " + origin + ", Dir: " + _direction;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity);

		// The nearest enabled collider on a scene object; placeholders made by GetComponent stand in
		// for nothing in the scene and are not hit.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			bool found = false;
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (!c.enabled || c._placeholder || !c.Intersect(ray, out float d)) continue;
				if (found ? d >= hit.distance : d > maxDistance) continue;
				hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
				found = true;
			}
			return found;
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public abstract Bounds bounds { get; }
		internal abstract bool Intersect(Ray ray, out float distance);

		internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Rotation is ignored here, so both bounds and Intersect treat the box as axis-aligned in
		/// world space; in Unity, bounds enclose the rotated box and raycasts hit the box as
		/// rotated.
		/// </summary>
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, Abs(transform.lossyScale)));

		internal override bool Intersect(Ray ray, out float distance)
		{
			Bounds b = bounds;
			Vector3 min = b.min, max = b.max;
			double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				double o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-9)
				{
					if (o < min[i] || o > max[i]) return false;
					continue;
				}
				double t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < tmin || tmin < 0) return false;
			distance = (float)tmin;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		float WorldRadius { get { Vector3 s = Abs(transform.lossyScale); return radius * Math.Max(s.x, Math.Max(s.y, s.z)); } }
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * 2f * WorldRadius);

		internal override bool Intersect(Ray ray, out float distance)
		{
			Vector3 oc = ray.origin - transform.TransformPoint(center);
			float r = WorldRadius, b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - r * r;
			float disc = b * b - c;
			distance = 0f;
			if (disc < 0f || c < 0f) return false;
			distance = -b - (float)Math.Sqrt(disc);
			return distance >= 0f;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f, drag;
		public bool useGravity, isKinematic;
		Vector3 force;

		public void AddForce(Vector3 f) => force += f;

		internal void Step(float dt)
		{
			if (isKinematic) { force = Vector3.zero; return; }
			velocity += force / (mass > 0f ? mass : 1f) * dt;
			// Gravity is fixed at 9.81 down the y axis here; Unity reads Physics.gravity, which
			// this stub does not have.
			if (useGravity) velocity += new Vector3(0f, -9.81f, 0f) * dt;
			if (drag > 0f) velocity *= Math.Max(0f, 1f - drag * dt);
			force = Vector3.zero;
			transform.position += velocity * dt;
		}
	}
}
