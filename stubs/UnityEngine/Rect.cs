// Stands in for UnityEngine.Rect (Unity engine): an axis-aligned rectangle (x, y, width, height).

namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		// setting one edge keeps the opposite edge where it is
		public float xMin { set { float max = xMax; x = value; width = max - x; } }
		public float yMin { set { float max = yMax; y = value; height = max - y; } }
		public float xMax { get { return x + width; } set { width = value - x; } }
		public float yMax { get { return y + height; } set { height = value - y; } }
	}
}
