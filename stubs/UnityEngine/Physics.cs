// Stand-in for Unity's physics: colliders as axis-aligned boxes around their shapes, rigidbodies
// that move by velocity and gravity down to the ground at y 0, and each fixed step's new overlaps
// sent as OnTriggerEnter (either side a trigger) or OnCollisionEnter to the scripts of both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 HalfSize => Vector3.zero;
		internal bool Live => enabled && !destroyed && go.activeInHierarchy;
		internal (Vector3 min, Vector3 max) Box
		{
			get
			{
				Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
				Vector3 h = Vector3.Scale(HalfSize, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
				return (c - h, c + h);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 HalfSize => size / 2f;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 HalfSize => Vector3.one * radius;
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		internal override Vector3 HalfSize
		{
			get
			{
				float l = Math.Max(radius, height / 2f);
				return new Vector3(direction == 0 ? l : radius, direction == 1 ? l : radius, direction == 2 ? l : radius);
			}
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 centerOfMass;
		public Vector3 position => transform.position;

		public void MovePosition(Vector3 position) => transform.position = position;
		public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;

		/// <summary>A force for one fixed step, falling off linearly to nothing at the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f)
		{
			if (isKinematic) return;
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier, d = transform.position - from;
			float falloff = explosionRadius > 0 ? 1f - Math.Min(d.magnitude / explosionRadius, 1f) : 1f;
			velocity += d.normalized * (explosionForce * falloff * Time.fixedDeltaTime);
		}
	}

	public class CharacterJoint : Component
	{
		public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(int, int)> overlaps = new HashSet<(int, int)>();

		static List<Collider> Colliders() => StandInHost.ActiveObjects.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList();

		/// <summary>Boxes overlap, as in Unity, only where they pass into each other: faces that touch (to
		/// within float rounding, a thousandth) do not.</summary>
		static bool Touch((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
			Inside(a.min.x, b.max.x) && Inside(b.min.x, a.max.x) && Inside(a.min.y, b.max.y) && Inside(b.min.y, a.max.y) && Inside(a.min.z, b.max.z) && Inside(b.min.z, a.max.z);
		static bool Inside(float min, float max) => min < max - 0.001f;

		static bool InSphere(Collider c, Vector3 p, float r, int mask)
		{
			if ((mask & 1 << c.gameObject.layer) == 0) return false;
			var (min, max) = c.Box;
			var nearest = new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
			return (nearest - p).magnitude <= r;
		}

		public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers) =>
			Colliders().Any(c => InSphere(c, position, radius, layerMask));
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) =>
			Colliders().Where(c => InSphere(c, position, radius, layerMask)).ToArray();

		internal static void Step()
		{
			foreach (Rigidbody rb in StandInHost.ActiveObjects.SelectMany(g => g.components.OfType<Rigidbody>()).Where(r => !r.isKinematic).ToList())
			{
				if (rb.useGravity) rb.velocity += gravity * Time.fixedDeltaTime;
				Vector3 p = rb.transform.position + rb.velocity * Time.fixedDeltaTime;
				if (p.y < 0f && rb.useGravity) { p.y = 0f; rb.velocity.y = 0f; }
				rb.transform.position = p;
			}
			List<Collider> all = Colliders();
			var boxes = all.Select(c => c.Box).ToList();
			var now = new HashSet<(int, int)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					// Colliders under one root never report to each other here, unlike Unity,
					// where pairs with different rigidbodies do.
					if (all[i].transform.root == all[j].transform.root || !Touch(boxes[i], boxes[j])) continue;
					var key = all[i].id < all[j].id ? (all[i].id, all[j].id) : (all[j].id, all[i].id);
					now.Add(key);
					if (!overlaps.Contains(key)) entered.Add((all[i], all[j]));
				}
			overlaps.Clear();
			overlaps.UnionWith(now);
			// Any two colliders report here, unlike Unity, which needs a Rigidbody on at least
			// one; no Stay or Exit messages are sent either.
			foreach (var (a, b) in entered)
			{
				if (!a.Live || !b.Live) continue;
				bool trigger = a.isTrigger || b.isTrigger;
				Tell(a, b, trigger);
				Tell(b, a, trigger);
			}
		}

		static void Tell(Collider self, Collider other, bool trigger)
		{
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (trigger) StandInHost.Send(m, "OnTriggerEnter", other);
				else StandInHost.Send(m, "OnCollisionEnter", new Collision { collider = other });
		}
	}
}
