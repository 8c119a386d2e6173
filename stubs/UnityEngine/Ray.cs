// Stands in for UnityEngine.Ray (Unity engine): a half-line from a point along a direction of length 1.
namespace UnityEngine
{
	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 origin { get; }
		public Vector3 direction { get; }

		// the point that far along the ray from its origin
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}
}
