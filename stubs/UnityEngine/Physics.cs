// Stand-in for the Unity engine: colliders and bodies that keep their settings; nothing collides and no ray hits.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		public bool isTrigger { get; set; }

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }

		public Vector3 size { get; set; } = Vector3.one;

		public Vector3 extents
		{
			get { return size * 0.5f; }
		}

		public override Bounds bounds
		{
			get { return new Bounds(transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center), Vector3.Scale(transform.lossyScale, size)); }
		}
	}

	public class Rigidbody : Component
	{
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
		}
	}

	public struct Ray
	{
	}

	public struct RaycastHit
	{
		public Collider collider { get; }

		public Transform transform { get; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			// No ray ever hits and hitInfo stays empty, while Unity tests the ray against the
			// scene's colliders.
			return false;
		}
	}
}
