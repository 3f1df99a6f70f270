// Stand-in for the Unity engine's physics: boxes, a raycast, and a step that moves bodies under
// gravity, pushes them out of solid boxes and tells both objects of each new contact.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders() => Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().ToArray();

		/// <summary>The nearest box that the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider box in Colliders()) {
				float enter = 0, leave = float.MaxValue;
				Vector3 centre = box.transform.position, half = box.Half;
				for (int a = 0; a < 3 && enter <= leave; a++) {
					float from = ray.origin[a] - centre[a], d = ray.direction[a];
					if (d == 0) {
						if (Math.Abs(from) > half[a])
							leave = -1;
						continue;
					}
					float t1 = (-half[a] - from) / d, t2 = (half[a] - from) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					leave = Math.Min(leave, Math.Max(t1, t2));
				}
				if (enter <= leave && enter < nearest) {
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Moves each body by its velocity after gravity. A body in a solid box goes back out the way
		/// it came in and loses its velocity into the box; a contact that is new this step sends
		/// OnCollisionEnter, or OnTriggerEnter for a trigger, to both objects.
		/// </summary>
		internal static void Step()
		{
			Collider[] boxes = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)).Cast<Rigidbody>()) {
				Collider own = body.GetComponent<Collider>();
				Vector3 before = body.transform.position;
				body.velocity += gravity * Time.deltaTime;
				Vector3 p = before + body.velocity * Time.deltaTime;
				foreach (Collider other in boxes) {
					Vector3 c = other.transform.position, reach = own.Half + other.Half;
					if (other.gameObject == body.gameObject || Enumerable.Range(0, 3).Any(a => Math.Abs(p[a] - c[a]) >= reach[a]))
						continue;
					bool entered = now.Add((own, other)) && !touching.Contains((own, other));
					if (other.isTrigger) {
						if (entered) {
							body.gameObject.Send("OnTriggerEnter", other);
							other.gameObject.Send("OnTriggerEnter", own);
						}
						continue;
					}
					// The way in: an axis on which the body was still outside, else the shallowest.
					int axis = Enumerable.Range(0, 3).OrderBy(a => (Math.Abs(before[a] - c[a]) >= reach[a] - 1e-4f ? 0 : 1e6f) + reach[a] - Math.Abs(p[a] - c[a])).First();
					float side = before[axis] < c[axis] ? -1 : 1;
					p[axis] = c[axis] + side * reach[axis];
					Vector3 normal = Vector3.zero;
					normal[axis] = side;
					Collision collision = new Collision { relativeVelocity = body.velocity, contacts = new[] { new ContactPoint { normal = normal } } };
					if (body.velocity[axis] * side < 0) {
						Vector3 v = body.velocity;
						v[axis] = 0;
						body.velocity = v;
					}
					if (entered) {
						body.gameObject.Send("OnCollisionEnter", collision);
						other.gameObject.Send("OnCollisionEnter", collision);
					}
				}
				body.transform.position = p;
			}
			touching = now;
		}
	}
}
