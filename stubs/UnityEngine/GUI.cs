// Stand-in for the Unity engine: immediate-mode GUI. Each pass records what it draws for the driver to
// print; a tap pass gives the point to the first button that holds it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;

		public static implicit operator GUIStyle(string style) => GUI.skin.GetStyle(style);
	}

	public class GUISkin : Object
	{
		private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.TryGetValue(styleName, out GUIStyle style))
				styles[styleName] = style = new GUIStyle { name = styleName };
			return style;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		private static readonly GUISkin defaultSkin = new GUISkin();
		private static GUISkin current;

		internal static List<string> drawn = new List<string>();
		internal static Vector2? tap;

		public static GUISkin skin { get => current ?? defaultSkin; set => current = value; }

		public static int depth;

		public static Color color = new Color(1, 1, 1, 1);

		internal static void Draw(string kind, string text, Rect r, GUIStyle style)
		{
			string line = $"{kind} \"{text}\" {Math.Round(r.x)},{Math.Round(r.y)} {Math.Round(r.width)}x{Math.Round(r.height)}";
			drawn.Add(string.Equals(style.name, kind, StringComparison.OrdinalIgnoreCase) ? line : $"{line} [{style.name}]");
		}

		public static bool Button(Rect position, string text) => Button(position, text, skin.GetStyle("button"));

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", text, position, style);
			if (tap is Vector2 point && position.Contains(point))
			{
				tap = null;
				return true;
			}
			return false;
		}

		public static void Box(Rect position, string text) => Draw("Box", text, position, skin.GetStyle("box"));

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => Draw("Texture", image?.name, position, skin.GetStyle("texture"));

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw("Window", text, clientRect, skin.GetStyle("window"));
			GUILayout.BeginArea(clientRect);
			func(id);
			GUILayout.EndArea();
			return clientRect;
		}
	}

	/// <summary>
	/// Places each element below the one before it, across the width of the area it is in.
	/// </summary>
	public static class GUILayout
	{
		private static readonly Stack<Rect> areas = new Stack<Rect>();

		internal static void Clear() => areas.Clear();

		public static void BeginArea(Rect screenRect) => areas.Push(screenRect);

		public static void EndArea() => areas.Pop();

		public static void BeginVertical()
		{
		}

		public static void EndVertical()
		{
		}

		public static void Box(string text) => Place("Box", text, GUI.skin.GetStyle("box"));

		public static void Label(string text) => Place("Label", text, GUI.skin.GetStyle("label"));

		private static void Place(string kind, string text, GUIStyle style)
		{
			Rect area = areas.Count > 0 ? areas.Pop() : new Rect(0, 0, Screen.width, Screen.height);
			float height = (style.fontSize > 0 ? style.fontSize : 13) * 1.5f;
			GUI.Draw(kind, text, new Rect(area.x, area.y, area.width, height), style);
			areas.Push(new Rect(area.x, area.y + height, area.width, area.height - height));
		}
	}
}
