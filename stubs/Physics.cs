// Stand-in for Unity's engine: 2D physics as src/ uses it, written from its callers, not Unity's
// code. Bodies move by their velocity; overlapping circles get trigger calls; there is no
// collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1, drag; // host
		internal Vector3 force;

		public void AddForce(Vector2 force) { this.force = this.force + force; }
	}

	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal bool Overlaps(Vector2 point, float otherRadius)
		{
			return Vector2.Distance(transform.position, point) < radius + otherRadius;
		}
	}

	public struct LayerMask
	{
		int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; } // host
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		/// <summary>Each overlapping pair, once from either side.</summary>
		internal static HashSet<(CircleCollider2D, CircleCollider2D)> overlaps = new HashSet<(CircleCollider2D, CircleCollider2D)>();

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in Engine.Active<Rigidbody2D>())
			{
				body.velocity = (body.velocity + body.force * (dt / body.mass)) * Math.Max(0, 1 - body.drag * dt);
				body.force = new Vector3(0, 0, 0);
				body.transform.position = body.transform.position + body.velocity * dt;
			}
			List<CircleCollider2D> colliders = Engine.Active<CircleCollider2D>();
			var now = new HashSet<(CircleCollider2D, CircleCollider2D)>(
				from a in colliders
				from b in colliders
				where a.gameObject != b.gameObject && a.Overlaps(b.transform.position, b.radius)
				select (a, b));
			foreach (var (a, b) in now)
			{
				if (!overlaps.Contains((a, b)))
					Send(a, "OnTriggerEnter2D", b);
				Send(a, "OnTriggerStay2D", b);
			}
			foreach (var (a, b) in overlaps)
				if (!now.Contains((a, b)) && colliders.Contains(a) && colliders.Contains(b))
					Send(a, "OnTriggerExit2D", b);
			overlaps = now;
		}

		static void Send(Collider2D to, string callback, Collider2D other)
		{
			if (to.gameObject.activeInHierarchy)
				to.gameObject.Broadcast(callback, other);
		}

		/// <summary>The nearest circle on the ray within the distance whose layer is in the mask; one
		/// that holds the origin is hit at distance 0.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 d = direction.normalized;
			RaycastHit2D nearest = new RaycastHit2D();
			float nearestDistance = float.MaxValue;
			foreach (CircleCollider2D circle in Engine.Active<CircleCollider2D>())
			{
				if ((layerMask & 1 << circle.gameObject.layer) == 0)
					continue;
				Vector2 to = (Vector2)circle.transform.position - origin;
				float along = to.x * d.x + to.y * d.y, off = to.x * to.x + to.y * to.y - along * along, r = circle.radius * circle.radius;
				if (off > r)
					continue;
				float hit = to.magnitude <= circle.radius ? 0 : along - (float)Math.Sqrt(r - off);
				if (hit < 0 || hit > distance || hit >= nearestDistance)
					continue;
				nearestDistance = hit;
				nearest.collider = circle;
			}
			return nearest;
		}

		/// <summary>A circle whose layer is in the mask that overlaps the given one, or null.</summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			return Engine.Active<CircleCollider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Overlaps(point, radius));
		}
	}
}
