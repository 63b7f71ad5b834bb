// Stand-in for the Unity engine's immediate-mode GUI (OnGUI): nothing is drawn; labels are kept
// for the host's `show`, and a button is pressed when the host's click falls inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public class RectOffset { public int left, right, top, bottom; }
	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public RectOffset border = new RectOffset();
		public int fontSize;
		public TextAnchor alignment;
	}
	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle(), button = new GUIStyle();
	}
	public class GUIContent
	{
		public string text, tooltip;
		public GUIContent(string text, string tooltip = "") { this.text = text; this.tooltip = tooltip; }
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static int depth;
		public static Color contentColor = Color.white;
		public static bool enabled = true;
		public static string tooltip = "";

		/// <summary>The host's click for the next OnGUI pass, and the labels of the last pass.</summary>
		public static Vector2? click;
		private static Vector2? passClick;
		private static List<string> drawing = new List<string>();
		public static List<string> labels = new List<string>();

		internal static void BeginPass() { enabled = true; passClick = click; click = null; drawing = new List<string>(); }
		internal static void EndPass() { labels = drawing; }

		public static void Label(Rect position, string text) { drawing.Add(text); }
		public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text)); }
		public static bool Button(Rect position, GUIContent content)
		{
			bool pressed = enabled && passClick.HasValue && position.Contains(passClick.Value);
			if (pressed) passClick = null;
			return pressed;
		}
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }
	}
}
