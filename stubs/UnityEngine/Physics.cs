// Stand-in for the Unity engine's physics: colliders with bounds from their transforms, ray casts and
// overlap tests against them, rigidbodies moved by their velocity each frame, forces by ForceMode, and
// wheel colliders whose motor and brake torque push and slow the body that carries them. There is no
// simulation beyond that: contacts come from the host (Host.Trigger/Collide).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.gameObject.rigidbody) return t.gameObject.rigidbody; return null; }
		}
		internal virtual Vector3 LocalSize => Vector3.one;
		internal virtual Vector3 LocalCenter => Vector3.zero;
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, l = LocalSize;
				return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(s.x * l.x), Math.Abs(s.y * l.y), Math.Abs(s.z * l.z)));
			}
		}
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			// The reported normal is the reverse of the ray direction rather than the box surface
			// normal that Unity returns.
			if (bounds.Contains(ray.origin) || !bounds.IntersectRay(ray, out float d) || d > distance) return false;
			hit = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = this, normal = -ray.direction };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Vector3 LocalSize => size;
		internal override Vector3 LocalCenter => center;
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalSize => Vector3.one * radius * 2;
		internal override Vector3 LocalCenter => center;
	}
	public struct WheelHit
	{
		public Vector3 point, normal;
		public float force;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public float radius = 0.4f;
		public Vector3 center;
		internal override Vector3 LocalSize => new Vector3(0.2f, radius * 2, radius * 2);
		internal override Vector3 LocalCenter => center;
		/// <summary>Revolutions a minute, from the speed of the rigidbody that carries the wheel.</summary>
		public float rpm
		{
			get
			{
				Rigidbody rb = attachedRigidbody;
				if (rb == null) return 0;
				float v = Vector3.Dot(rb.velocity, transform.forward);
				return v / (2 * Mathf.PI * radius) * 60;
			}
		}
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { point = transform.position - transform.up * radius, normal = transform.up, force = 1 };
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag;
		public bool isKinematic;
		public Vector3 centerOfMass;

		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: velocity += force / mass * Time.deltaTime; break;
				case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}
		public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force));
		public void AddRelativeForce(Vector3 force, ForceMode mode) => AddForce(transform.TransformDirection(force), mode);
		public void AddRelativeForce(float x, float y, float z, ForceMode mode) => AddRelativeForce(new Vector3(x, y, z), mode);
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards) => AddExplosionForce(force, position, radius, upwards, ForceMode.Force);
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards, ForceMode mode)
		{
			Vector3 d = transform.position - position + Vector3.up * upwards;
			float dist = d.magnitude;
			if (radius > 0 && dist > radius) return;
			float f = radius > 0 ? force * (1 - dist / radius) : force;
			AddForce((dist > 0 ? d / dist : Vector3.up) * f, mode);
		}
		public bool SweepTest(Vector3 direction, out RaycastHit hit) => SweepTest(direction, out hit, float.PositiveInfinity);
		public bool SweepTest(Vector3 direction, out RaycastHit hit, float distance)
		{
			// Casts a single ray from the body's position, while Unity sweeps the shape of the
			// body's colliders.
			Ray ray = new Ray(transform.position, direction);
			hit = default;
			float best = float.PositiveInfinity;
			foreach (Collider c in Physics.All())
			{
				if (c.transform.IsChildOf(transform) || c.isTrigger) continue;
				if (c.Raycast(ray, out RaycastHit h, distance) && h.distance < best) { best = h.distance; hit = h; }
			}
			return best < float.PositiveInfinity;
		}
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force, relativeForce, torque, relativeTorque;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform => collider?.transform;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public GameObject gameObject;
		internal Collision(GameObject other, Vector3 relativeVelocity)
		{
			gameObject = other;
			this.relativeVelocity = relativeVelocity;
		}
		public Collider collider => gameObject.collider ?? gameObject.GetComponentInChildren<Collider>();
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		internal static IEnumerable<Collider> All() =>
			Scene.objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);

		/// <summary>Moves each rigidbody by its velocity, after its wheels' torque and its constant force.</summary>
		internal static void Step(float dt)
		{
			foreach (WheelCollider w in All().OfType<WheelCollider>().ToArray())
			{
				Rigidbody rb = w.attachedRigidbody;
				if (rb == null || rb.isKinematic) continue;
				Vector3 f = w.transform.forward;
				rb.AddForce(f * (w.motorTorque / w.radius));
				float v = Vector3.Dot(rb.velocity, f);
				rb.velocity -= f * (Math.Sign(v) * Math.Min(Math.Abs(v), w.brakeTorque / w.radius / rb.mass * dt));
			}
			foreach (GameObject g in Scene.objects.ToArray())
			{
				Rigidbody rb = g.rigidbody;
				if (!g.activeInHierarchy || rb == null || rb.isKinematic) continue;
				ConstantForce cf = g.constantForce;
				if (cf && cf.enabled)
				{
					rb.AddForce(cf.force);
					rb.AddRelativeForce(cf.relativeForce);
				}
				if (rb.drag > 0) rb.velocity *= Mathf.Clamp01(1 - rb.drag * dt);
				g.transform.position += rb.velocity * dt;
				if (rb.angularVelocity != Vector3.zero) g.transform.rotation = Quaternion.Euler(rb.angularVelocity * Mathf.Rad2Deg * dt) * g.transform.rotation;
			}
		}

		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (a == null || b == null) return;
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
			else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity);
		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity);
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			float best = float.PositiveInfinity;
			foreach (Collider c in All())
				if (c.Raycast(ray, out RaycastHit h, distance) && h.distance < best) { best = h.distance; hit = h; }
			return best < float.PositiveInfinity;
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			All().Where(c => (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
	}
}
