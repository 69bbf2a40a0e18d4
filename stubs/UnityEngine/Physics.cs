// Stand-in for Unity's physics: colliders with world bounds, rays tested against the live colliders, Rigidbody as plain state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity physics without any simulation. Colliders are reduced to world-space
	/// axis-aligned boxes, and ray queries are tested against the colliders of active scene
	/// objects. Rigidbody only holds state and changes its velocity directly.
	/// </summary>
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
		internal virtual Bounds LocalBounds { get { return new Bounds(Vector3.zero, Vector3.zero); } }
		public Bounds bounds
		{
			get
			{
				var lb = LocalBounds;
				var b = new Bounds(transform.TransformPoint(lb.center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(lb.center + Vector3.Scale(lb.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
				return b;
			}
		}
		public Vector3 ClosestPointOnBounds(Vector3 position) { var b = bounds; return Vector3.Max(b.min, Vector3.Min(b.max, position)); }
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			var b = bounds;
			// Unlike Unity, every shape is hit on its axis-aligned bounding box, so spheres,
			// capsules and meshes report box faces and box normals.
			if (!enabled || !b.IntersectRay(ray, out d) || d > distance) return false;
			var p = ray.GetPoint(d);
			var n = p - b.center;
			var e = b.extents;
			var rel = new Vector3(e.x > 0 ? n.x / e.x : 0, e.y > 0 ? n.y / e.y : 0, e.z > 0 ? n.z / e.z : 0);
			int axis = Mathf.Abs(rel.x) >= Mathf.Abs(rel.y) && Mathf.Abs(rel.x) >= Mathf.Abs(rel.z) ? 0 : Mathf.Abs(rel.y) >= Mathf.Abs(rel.z) ? 1 : 2;
			var normal = Vector3.zero; normal[axis] = Mathf.Sign(rel[axis]);
			hitInfo = new RaycastHit { point = p, normal = normal, distance = d, collider = this };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds LocalBounds { get { return new Bounds(center, size); } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f;
		internal override Bounds LocalBounds { get { return new Bounds(center, Vector3.one * radius * 2f); } }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1;
		internal override Bounds LocalBounds
		{
			get { var s = Vector3.one * radius * 2f; s[direction] = Mathf.Max(height, radius * 2f); return new Bounds(center, s); }
		}
	}
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh; public bool convex, smoothSphereCollisions;
		internal override Bounds LocalBounds { get { return sharedMesh != null ? sharedMesh.bounds : base.LocalBounds; } }
	}
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass, inertiaTensor;
		public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f, sleepVelocity = 0.14f;
		public bool useGravity = true, isKinematic, freezeRotation, detectCollisions = true;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 p) { position = p; }
		public void MoveRotation(Quaternion r) { rotation = r; }
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			// Unity applies forces during the next physics step; here velocity changes at once.
			velocity += mode == ForceMode.Force ? force * dt / mass : mode == ForceMode.Acceleration ? force * dt : mode == ForceMode.Impulse ? force / mass : force;
		}
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.TransformDirection(force), mode); }
		/// <summary>
		/// AddTorque and AddExplosionForce do nothing here, unlike Unity.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force) { }
		public void Sleep() { velocity = angularVelocity = Vector3.zero; }
		public void WakeUp() { }
		public bool IsSleeping() { return velocity == Vector3.zero; }
		public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity)
		{
			var all = SweepTestAll(direction, distance);
			hitInfo = all.FirstOrDefault();
			return all.Length > 0;
		}
		// Sweeps this body's collider bounds' centre along the direction against the other colliders.
		public RaycastHit[] SweepTestAll(Vector3 direction, float distance = Mathf.Infinity)
		{
			var own = GetComponentsInChildren<Collider>();
			var origin = own.Length > 0 ? own[0].bounds.center : position;
			return Physics.RaycastAll(new Ray(origin, direction), distance, -1).Where(h => !own.Contains(h.collider)).ToArray();
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Vector3 barycentricCoordinate { get; set; }
		public Vector2 textureCoord { get; set; }
		public int triangleIndex { get; set; }
		public Collider collider { get; set; }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public Collider collider;
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		int mask;
		public int value { get { return mask; } set { mask = value; } }
		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { mask = i }; }
		// Layer names beyond Unity's built-in ones take free slots the first time they are asked for.
		static readonly List<string> userLayers = new List<string>();
		/// <summary>
		/// Unity returns -1 for a layer name that is not defined; this stub assigns it a free slot
		/// starting at 8, up to 24 names.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			int i = System.Array.IndexOf(names, layerName);
			if (i >= 0 && layerName != "") return i;
			if (string.IsNullOrEmpty(layerName)) return -1;
			lock (userLayers)
			{
				i = userLayers.IndexOf(layerName);
				if (i < 0 && userLayers.Count < 24) { userLayers.Add(layerName); i = userLayers.Count - 1; }
				return i < 0 ? -1 : i + 8;
			}
		}
		public static string LayerToName(int layer)
		{
			if (layer >= 0 && layer < names.Length) return names[layer];
			lock (userLayers) return layer >= 8 && layer - 8 < userLayers.Count ? userLayers[layer - 8] : "";
		}
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
			return m;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int IgnoreRaycastLayer = 4;
		public const int AllLayers = -1;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		static IEnumerable<Collider> Live(int layerMask)
		{
			foreach (var g in EngineLoop.objects.ToArray())
				if (g.activeInHierarchy && !g.destroyed && (layerMask & (1 << g.layer)) != 0)
					foreach (var c in g.components.OfType<Collider>()) if (c.enabled && !c.destroyed) yield return c;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			var hits = new List<RaycastHit>();
			foreach (var c in Live(layerMask)) { RaycastHit h; if (c.Raycast(ray, out h, distance)) hits.Add(h); }
			// Hits come back sorted by distance; Unity gives no order for RaycastAll.
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastAll(new Ray(origin, direction), distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			var all = RaycastAll(ray, distance, layerMask);
			hitInfo = all.FirstOrDefault();
			return all.Length > 0;
		}
		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastAll(ray, distance, layerMask).Length > 0; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(new Ray(origin, direction), distance, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers) { return Raycast(start, end - start, (end - start).magnitude, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers) { return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			return Live(layerMask).Where(c => c.bounds.SqrDistance(position) <= radius * radius).ToArray();
		}
		/// <summary>
		/// There is no collision simulation here, so both ignore calls do nothing.
		/// </summary>
		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) { }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }
	}
}
