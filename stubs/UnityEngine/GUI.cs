// Stands in for the Unity engine: immediate-mode GUI. Label records the frame's text for the host;
// Toggle and HorizontalScrollbar take the frame's mouse click when it falls in their rect.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft }

	public class GUISkin : Object { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		internal static readonly List<string> labels = new List<string>();
		public static GUISkin skin;

		/// The text that OnGUI drew in the last frame.
		public static string[] Drawn { get { return labels.ToArray(); } }

		static bool Clicked(Rect position) { return Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition); }

		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }

		public static bool Toggle(Rect position, bool value, string text) { return Clicked(position) ? !value : value; }

		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
		{
			if (!Clicked(position)) return value;
			return leftValue + (Input.mousePosition.x - position.x) / position.width * (rightValue - leftValue);
		}
	}
}
