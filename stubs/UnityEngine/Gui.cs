// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn (the renderer is not
// rebuilt); each frame keeps the list of what OnGUI drew, in order: texture name, rect (origin
// top-left), colour and alpha, text. The host prints it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}

		public void SetPixel(int x, int y, Color color)
		{
		}
	}

	public sealed class Font : Object
	{
	}

	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit,
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
	}

	public sealed class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = new Color(0, 0, 0, 1);
	}

	public sealed class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public Font font;
		public int fontSize;
		public bool wordWrap;
	}

	/// <summary>One thing OnGUI drew.</summary>
	public sealed class DrawEntry
	{
		public string texture;
		public Rect rect;
		public Color color;
		public string text;
		public float rotation;
		internal int depth;

		public override string ToString()
		{
			string line = (texture ?? "-") + " " + rect + " a=" + color.a.ToString("0.00");
			if (rotation != 0)
			{
				line += " rot=" + rotation.ToString("0");
			}
			return text == null ? line : line + " \"" + text.Replace("\n", "\\n") + "\"";
		}
	}

	public static class GUI
	{
		internal static List<DrawEntry> drawn = new List<DrawEntry>();
		internal static float rotation;

		public static Color color = Color.white;

		/// <summary>Scripts with a lower depth draw on top of the others.</summary>
		public static int depth;

		private static void Add(Rect rect, string texture, string text, Color tint)
		{
			drawn.Add(new DrawEntry { texture = texture, rect = rect, color = tint, text = text, rotation = rotation, depth = depth });
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			Add(position, image == null ? null : image.name, null, color);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			Add(position, image == null ? null : image.name, null, color);
		}

		public static void Label(Rect position, Texture image, GUIStyle style)
		{
			Texture shown = style.normal.background ?? image;
			Add(position, shown == null ? null : shown.name, null, color);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Add(position, null, text, color * style.normal.textColor);
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			Label(position, text, style);
			return text;
		}
	}

	public static class GUIUtility
	{
		/// <summary>Turns what is drawn next about the pivot; the entries record the angle.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.rotation += angle;
		}
	}
}
