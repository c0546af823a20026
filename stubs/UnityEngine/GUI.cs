/*
 * Stand-in for the Unity engine's immediate-mode GUI (not rebuilt, nothing is drawn): each call is
 * kept for the host to print, and a button is true in the frame of a tap inside it; the first
 * button that holds the tap takes it. GUI coordinates start at the top left.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public class GUILayoutOption
	{
		internal bool width;
		internal float value;
	}

	public static class GUI
	{
		public class Drawn
		{
			public string kind;
			public Rect rect;
			public string text;

			public override string ToString()
			{
				return kind + " " + rect + " " + text;
			}
		}

		static GUISkin current;
		static readonly GUISkin defaultSkin = new GUISkin();
		internal static bool tapUsed;

		public static GUISkin skin
		{
			get { return current ?? defaultSkin; }
			set { current = value; }
		}

		static void Draw(string kind, Rect rect, string text)
		{
			Host.drawn.Add(new Drawn { kind = kind, rect = rect, text = text });
		}

		public static bool Button(Rect rect, string text)
		{
			Draw("button", rect, text);
			if (tapUsed || Input.tap == null || !rect.Contains(Input.tap.Value))
				return false;
			tapUsed = true;
			return true;
		}

		public static void Label(Rect rect, string text)
		{
			Draw("label", rect, text);
		}

		public static void Label(Rect rect, Texture image)
		{
			Draw("texture", rect, image == null ? "" : image.name);
		}

		public static void DrawTexture(Rect rect, Texture image)
		{
			Label(rect, image);
		}
	}

	// Lays buttons out left to right in rows, rows down from the top left.
	public static class GUILayout
	{
		static float x, y, rowHeight;

		internal static void Begin()
		{
			x = y = rowHeight = 0;
			GUI.tapUsed = false;
		}

		public static void BeginHorizontal()
		{
			x = 0;
			rowHeight = 0;
		}

		public static void EndHorizontal()
		{
			y += rowHeight;
			x = 0;
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption { width = true, value = width };
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption { value = height };
		}

		public static bool Button(Texture image, params GUILayoutOption[] options)
		{
			Rect rect = new Rect(x, y, 0, 0);
			foreach (GUILayoutOption o in options)
				if (o.width)
					rect.width = o.value;
				else
					rect.height = o.value;
			x += rect.width;
			rowHeight = Mathf.Max(rowHeight, rect.height);
			return GUI.Button(rect, image == null ? "" : image.name);
		}
	}
}
