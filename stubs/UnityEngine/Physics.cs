// Stand-in for the Unity engine (not Unity): plain physics. Colliders are axis-aligned boxes; rays
// find the nearest one; rigidbodies move by their velocity without gravity and stop where they hit.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>Where a ray from outside the box enters it; false for a ray that starts inside.</summary>
		internal bool Hit(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 c = transform.position + center;
			float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z };
			float[] d = { direction.x, direction.y, direction.z };
			float[] h = { size.x / 2, size.y / 2, size.z / 2 };
			float near = 0, far = float.PositiveInfinity;
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(o[i]) > h[i]) inside = false;
				if (d[i] == 0)
				{
					if (Math.Abs(o[i]) > h[i]) far = -1;
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return !inside && near <= far;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Cast(ray.origin, ray.direction, out hit, float.PositiveInfinity, false);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Cast(origin, direction.normalized, out hit, distance, false);
		}

		/// <summary>The nearest enabled box of an active object; a moving body skips the boxes of bodies.</summary>
		static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, bool staticOnly)
		{
			hit = new RaycastHit { distance = distance };
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && !(staticOnly && go.rigidbody))
					foreach (Component c in go.components)
					{
						BoxCollider box = c as BoxCollider;
						float t;
						if (box != null && box.enabled && box.Hit(origin, direction, out t) && t <= hit.distance)
						{
							hit.collider = box;
							hit.distance = t;
							hit.point = origin + direction * t;
						}
					}
			return hit.collider != null;
		}

		/// <summary>
		/// Moves each body by its velocity. When the step a body made this frame, by velocity or by its
		/// transform, enters another object's box, a body moved by velocity stops there, and both
		/// objects get OnCollisionEnter.
		/// </summary>
		internal static void Step()
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody body = go.rigidbody;
				if (!body || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				Vector3 from = body.moved ? body.last : t.position;
				bool byVelocity = !body.isKinematic && body.velocity.sqrMagnitude > 0;
				Vector3 to = byVelocity ? t.position + body.velocity * Time.deltaTime : t.position;
				Vector3 step = to - from;
				RaycastHit hit;
				if (step.sqrMagnitude > 0 && Cast(from, step.normalized, out hit, step.magnitude, true))
				{
					if (byVelocity)
					{
						to = hit.point;
						body.velocity = Vector3.zero;
					}
					Collide(go, hit.collider);
					Collide(hit.collider.gameObject, go.collider);
				}
				t.position = body.last = to;
				body.moved = true;
			}
		}

		static void Collide(GameObject go, Collider other)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				Engine.Send(b, "OnCollisionEnter", new Collision { collider = other });
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		internal bool moved;
		internal Vector3 last;

		internal override Component Copy()
		{
			Rigidbody body = (Rigidbody)base.Copy();
			body.moved = false;
			return body;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault();
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		/// <summary>Starts at the camera shifted along its right and up axes, one unit a pixel, and runs along its forward.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * Vector3.right * position.x + r * Vector3.up * position.y, r * Vector3.forward);
		}
	}

	public struct SoftJointLimit
	{
		public float limit;
	}

	public class CharacterJoint : Component
	{
		public Vector3 anchor, axis, swingAxis;
		public Rigidbody connectedBody;
		public bool autoConfigureConnectedAnchor;
		public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit;
	}
}
