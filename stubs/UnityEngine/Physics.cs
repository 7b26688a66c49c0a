// Stand-in for the Unity engine's physics and navigation, plainly: a Collider is a sphere that
// Host checks for overlaps each frame, Physics.Raycast meets those spheres, a NavMeshAgent walks
// straight to its destination, and a Rigidbody only keeps the velocity that forces give it.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force = force * Time.deltaTime;
			velocity += force;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest collider that the ray meets within distance; one holding the origin is not met.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (GameObject go in Host.Live())
			{
				Collider c = go.collider;
				if (!c) continue;
				Vector3 o = origin - c.transform.position;
				float b = Vector3.Dot(o, d), inside = Vector3.Dot(o, o) - c.radius * c.radius, disc = b * b - inside;
				if (inside <= 0 || disc < 0) continue;
				float t = -b - MathF.Sqrt(disc);
				if (t < 0 || t > distance || hitInfo.collider && t >= hitInfo.distance) continue;
				hitInfo.collider = c;
				hitInfo.distance = t;
				hitInfo.point = origin + d * t;
			}
			return hitInfo.collider;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		internal bool hasPath;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		internal void Move(float deltaTime)
		{
			Vector3 way = destination - transform.position;
			transform.position = way.magnitude <= speed * deltaTime ? destination : transform.position + way.normalized * speed * deltaTime;
		}
	}
}
