// Stands in for Unity's physics (Unity engine): colliders, Rigidbody, RaycastHit. Plain: nothing is simulated and
// nothing collides; the shapes and velocities keep the values set on them.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; } // no ray hits anything here; the start's click sets the clicked collider
	}
}
