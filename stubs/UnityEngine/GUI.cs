// Stand-in for the Unity engine: the immediate-mode GUI. There is no renderer: it keeps what the
// last frame drew, and a tap names the button to press by its style.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		// What the last frame drew: "texture NAME", "label TEXT" and "button STYLE".
		public static List<string> drawn = new List<string>();
		// The style of the button to press in the next frame.
		public static string tapped;
		internal static List<string> frame = new List<string>();
		static GUISkin current;
		static GUISkin defaultSkin = new GUISkin { name = "default" };
		public static Color color;

		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			func(id);
			return clientRect;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			frame.Add("texture " + image.name);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text)
		{
			frame.Add("label " + text);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			frame.Add("button " + style.name);
			if (tapped != style.name)
				return false;
			tapped = null;
			return true;
		}

		public static void DragWindow(Rect position)
		{
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle
	{
		public string name;
		public TextAnchor alignment;
		public int fontSize;

		public static implicit operator GUIStyle(string str)
		{
			return new GUIStyle { name = str };
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color black { get { return new Color { a = 1 }; } }
	}

	public enum TextAnchor { UpperCenter, MiddleCenter }

	public enum ScaleMode { StretchToFill }
}
