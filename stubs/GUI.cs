// Stand-in for Unity's engine (UnityEngine): the immediate-mode GUI. Nothing is drawn: each box,
// label, button and texture is recorded with its screen rect, and that record is the screen that the
// start prints. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public class GUIStyle
	{
		public string name;
		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
	}

	public class GUIContent
	{
		public string text;
		public Texture image;
		public static GUIContent none => new GUIContent();
		public GUIContent() { }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
		public override string ToString() => image ? $"{text} <{image.name}>" : text;
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Drawn
	{
		public string kind, content, style;
		public Rect rect;
		public override string ToString() => $"{kind} \"{content?.Replace("\n", "\\n")}\"{(style == null ? "" : " (" + style + ")")} {rect}";
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static List<Drawn> drawn = new List<Drawn>();
		static Stack<Vector2> groups = new Stack<Vector2>();

		internal static void BeginFrame()
		{
			drawn = new List<Drawn>();
			groups.Clear();
			matrix = Matrix4x4.identity;
		}

		static Vector2 Offset => groups.Count > 0 ? groups.Peek() : Vector2.zero;

		static Rect Record(string kind, Rect r, object content, GUIStyle style)
		{
			var o = Offset;
			var s = matrix.scale;
			var screen = new Rect(matrix.translation.x + (o.x + r.x) * s.x, matrix.translation.y + (o.y + r.y) * s.y, r.width * s.x, r.height * s.y);
			drawn.Add(new Drawn { kind = kind, content = content?.ToString(), style = style?.name, rect = screen });
			return screen;
		}

		/// <summary>
		/// A group only shifts what is drawn after it; nothing is clipped to the group's rect, as
		/// it is in Unity.
		/// </summary>
		public static void BeginGroup(Rect r) => groups.Push(new Vector2(Offset.x + r.x, Offset.y + r.y));
		public static void EndGroup() => groups.Pop();

		public static void Box(Rect r, string text) => Record("box", r, text, null);
		public static void Box(Rect r, string text, GUIStyle style) => Record("box", r, text, style);
		public static void Box(Rect r, GUIContent content, GUIStyle style) => Record("box", r, content, style);
		public static void Label(Rect r, string text) => Record("label", r, text, null);
		public static void Label(Rect r, Texture image) => Record("label", r, new GUIContent(null, image), null);
		public static void Label(Rect r, string text, GUIStyle style) => Record("label", r, text, style);
		public static void Label(Rect r, GUIContent content) => Record("label", r, content, null);
		public static void Label(Rect r, GUIContent content, GUIStyle style) => Record("label", r, content, style);
		/// <summary>
		/// The scale mode, alpha blending and aspect are ignored and only the rect and texture are
		/// recorded, whereas Unity uses them to fit and blend the image.
		/// </summary>
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend, float aspect) => Record("texture", r, new GUIContent(null, image), null);

		public static bool Button(Rect r, string text) => Clicked(Record("button", r, text, null));
		public static bool Button(Rect r, Texture image, GUIStyle style) => Clicked(Record("button", r, new GUIContent(null, image), style));
		public static bool Button(Rect r, GUIContent content, GUIStyle style) => Clicked(Record("button", r, content, style));

		/// <summary>True in the frame in which a tap inside the rect (screen pixels, origin top left) is released.</summary>
		static bool Clicked(Rect screen) => Input.buttonUp && screen.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}
}
