// Stand-in for the Unity engine (not the engine): immediate-mode GUI calls are recorded in
// EngineLoop (rect on screen, text, kind), nothing is drawn.
namespace UnityEngine
{
	public static class GUI
	{
		static GUISkin skinValue = new GUISkin();

		public static GUISkin skin { get { return skinValue; } }

		public static Color color { get; set; } = Color.white;

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		// Unity starts each OnGUI call with the identity matrix and white colour.
		internal static void ResetState()
		{
			matrix = Matrix4x4.identity;
			color = Color.white;
		}

		static void Record(Rect r, string text, string kind)
		{
			Matrix4x4 m = matrix;
			var placed = new Rect(m.translation.x + r.x * m.scale.x, m.translation.y + r.y * m.scale.y, r.width * m.scale.x, r.height * m.scale.y);
			EngineLoop.drawing.Add(new GUIRecord(placed, text, kind));
		}

		public static void Box(Rect position, string text, GUIStyle style) { Record(position, text, "Box"); }

		public static void Label(Rect position, string text, GUIStyle style) { Record(position, text, "Label"); }

		public static void DrawTexture(Rect position, Texture image) { Record(position, image == null ? null : image.name, "Texture"); }

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { Record(position, image == null ? null : image.name, "Texture"); }
	}

	public sealed class GUISkin : Object
	{
		public Font font { get; set; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; } = new GUIStyleState();

		public TextAnchor alignment { get; set; }

		public Vector2 contentOffset { get; set; }

		public int fontSize { get; set; }
	}
}
