// Stands in for Unity's immediate-mode GUI and debug drawing (Unity engine): GUI, GUILayout, Gizmos, GUITexture,
// Font, FontStyle. Plain: nothing is drawn and no GUI button is ever pressed.
namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color contentColor { get; set; } = Color.white;

		public static void Label(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
	}

	public static class GUILayout
	{
		public static void Label(string text) { }
		public static void BeginVertical(string style) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(string style) { }
		public static void EndHorizontal() { }
		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text) { return screenRect; }
	}

	public static class Gizmos
	{
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public class GUITexture : Behaviour { }

	public class Font : Object { }

	public enum FontStyle { }
}
