// Stand-in for the Unity engine's GUI: immediate-mode GUI and GUILayout controls drawn from OnGUI, their
// styles and skins, and the GUIText and GUITexture components. Nothing is rendered: each control drawn in a
// frame is kept with its text and screen rectangle (Host.Drawn), and a click that the host makes at a screen
// point makes the control under it react in that frame, as a tap would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Font : Object { }

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle button = new GUIStyle(), label = new GUIStyle(), toggle = new GUIStyle(), textArea = new GUIStyle(), window = new GUIStyle();
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent(Texture image) { this.image = image; }
		internal string Shown => !string.IsNullOrEmpty(text) ? text : image != null ? image.name : "";
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin defaultSkin = new GUISkin();
		static GUISkin _skin;
		public static GUISkin skin { get => _skin ?? defaultSkin; set => _skin = value; }
		public static Color color = Color.white;
		public static bool enabled = true;

		static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		static Vector2 offset;
		static readonly Stack<Rect?> clips = new Stack<Rect?>();
		/// <summary>The rectangle of the scroll view being drawn: what lies outside it is not shown and takes no click.</summary>
		static Rect? clip;
		static int windowDepth;
		static List<Rect> windows = new List<Rect>(), lastWindows = new List<Rect>();
		static bool clickUsed;
		static float layoutY;

		internal static void Reset() { offsets.Clear(); offset = Vector2.zero; clips.Clear(); clip = null; windows.Clear(); lastWindows.Clear(); _skin = null; color = Color.white; enabled = true; }
		internal static void BeginFrame()
		{
			Host.drawn.Clear();
			lastWindows = windows; windows = new List<Rect>();
			clickUsed = false;
		}
		/// <summary>Each script's OnGUI starts with the default skin and no offset, as in the engine.</summary>
		internal static void EndScript()
		{
			offsets.Clear(); offset = Vector2.zero; clips.Clear(); clip = null; windowDepth = 0; _skin = null; color = Color.white; enabled = true; layoutY = 0;
		}
		internal static void EndFrame()
		{
			foreach (GameObject g in Scene.objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				GUITexture tx = g.guiTexture;
				if (tx && tx.enabled) Host.drawn.Add(new Drawn { Kind = "GUITexture", Text = g.name, Rect = ToGui(tx.GetScreenRect()) });
				GUIText gt = g.guiText;
				if (gt && gt.enabled) Host.drawn.Add(new Drawn { Kind = "GUIText", Text = gt.text, Rect = ToGui(gt.GetScreenRect()) });
			}
		}
		internal static Rect ToGui(Rect r) => new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height);

		static Rect Abs(Rect r) => new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
		static Rect Draw(string kind, Rect r, string text)
		{
			Rect a = Abs(r);
			if (clip is Rect c && !(a.x < c.x + c.width && c.x < a.x + a.width && a.y < c.bottom && c.y < a.bottom)) return a;
			Host.drawn.Add(new Drawn { Kind = kind, Text = text ?? "", Rect = a });
			return a;
		}
		/// <summary>The click of this frame, when it falls in the rectangle and no window above takes it.</summary>
		static bool Clicked(Rect a)
		{
			if (!enabled || clickUsed || !Input.click.HasValue) return false;
			Vector2 p = Input.click.Value;
			if (!a.Contains(p) || (clip is Rect c && !c.Contains(p))) return false;
			if (windowDepth == 0 && lastWindows.Any(w => w.Contains(p))) return false;
			clickUsed = true;
			return true;
		}

		public static void Label(Rect r, string text) => Draw("Label", r, text);
		/// <summary>
		/// The style is ignored here; in Unity it sets the label's font, size, colour and
		/// alignment.
		/// </summary>
		public static void Label(Rect r, string text, GUIStyle style) => Draw("Label", r, text);
		public static void Box(Rect r, string text) => Draw("Box", r, text);
		/// <summary>
		/// The text comes back unchanged because nothing can be typed here; in Unity, typing edits
		/// it.
		/// </summary>
		public static string TextArea(Rect r, string text) { Draw("TextArea", r, text); return text; }
		public static void DrawTexture(Rect r, Texture image) => Draw("Texture", r, image?.name);

		public static bool Button(Rect r, string text) => Clicked(Draw("Button", r, text));
		public static bool Button(Rect r, GUIContent content) => Clicked(Draw("Button", r, content.Shown));

		public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount) => Grid(r, selected, texts, xCount);
		static int Grid(Rect r, int selected, string[] texts, int xCount)
		{
			int rows = (texts.Length + xCount - 1) / xCount;
			float w = r.width / xCount, h = rows > 0 ? r.height / rows : r.height;
			int chosen = selected;
			for (int i = 0; i < texts.Length; i++)
			{
				Rect cell = new Rect(r.x + i % xCount * w, r.y + i / xCount * h, w, h);
				if (Clicked(Draw(i == selected ? "SelectionGrid*" : "SelectionGrid", cell, texts[i]))) chosen = i;
			}
			return chosen;
		}

		/// <summary>A click on the slider puts its value where the click falls between top and bottom.</summary>
		public static float VerticalSlider(Rect r, float value, float topValue, float bottomValue) =>
			VerticalSlider(r, value, topValue, bottomValue, null, null);
		public static float VerticalSlider(Rect r, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
		{
			Rect a = Draw("Slider", r, value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
			if (!Clicked(a)) return value;
			return topValue + (Input.click.Value.y - a.y) / a.height * (bottomValue - topValue);
		}

		public static Rect Window(int id, Rect r, WindowFunction func, string text) => Window(id, r, func, text, skin.window);
		public static Rect Window(int id, Rect r, WindowFunction func, string text, GUIStyle style)
		{
			Rect a = Draw("Window", r, text);
			windows.Add(a);
			offsets.Push(offset);
			offset = new Vector2(a.x, a.y);
			float y = layoutY;
			layoutY = 20;
			windowDepth++;
			try { func(id); }
			finally { windowDepth--; offset = offsets.Pop(); layoutY = y; }
			return r;
		}

		public static void BeginGroup(Rect r, string text, GUIStyle style)
		{
			Rect a = string.IsNullOrEmpty(text) ? Abs(r) : Draw("Group", r, text);
			offsets.Push(offset);
			offset = new Vector2(a.x, a.y);
		}
		public static void EndGroup() { if (offsets.Count > 0) offset = offsets.Pop(); }

		/// <summary>
		/// No scroll bars are drawn or clicked, whatever the flags or styles; in Unity they appear
		/// and can be dragged. Only the clamped scroll offset and the clipping of the content are
		/// kept.
		/// </summary>
		public static Vector2 BeginScrollView(Rect r, Vector2 scroll, Rect view, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			Rect a = Abs(r);
			scroll = new Vector2(Mathf.Clamp(scroll.x, 0, Math.Max(0, view.width - r.width)), Mathf.Clamp(scroll.y, 0, Math.Max(0, view.height - r.height)));
			offsets.Push(offset);
			offset = new Vector2(a.x - scroll.x - view.x, a.y - scroll.y - view.y);
			clips.Push(clip);
			clip = a;
			return scroll;
		}
		public static Vector2 BeginScrollView(Rect r, Vector2 scroll, Rect view, GUIStyle horizontal, GUIStyle vertical) => BeginScrollView(r, scroll, view, false, false);
		public static void EndScrollView()
		{
			if (offsets.Count > 0) offset = offsets.Pop();
			if (clips.Count > 0) clip = clips.Pop();
		}

		internal static Rect NextLayout(float height)
		{
			// Every layout control goes in one column at x 10, 200 wide, 4 below the previous one;
			// in Unity, GUILayout sizes controls to their content and the area around them.
			Rect r = new Rect(10, layoutY, 200, height);
			layoutY += height + 4;
			return r;
		}
		internal static bool LayoutButton(string text) => Clicked(Draw("Button", NextLayout(24), text));
		internal static void LayoutLabel(string text) => Draw("Label", NextLayout(20), text);
	}

	public static class GUILayout
	{
		public static void Label(string text) => GUI.LayoutLabel(text);
		public static bool Button(string text) => GUI.LayoutButton(text);
	}

	public class GUIElement : Behaviour
	{
		internal virtual Rect GetScreenRect() => new Rect();
		/// <summary>Whether a screen point (origin bottom-left) falls on the element.</summary>
		public bool HitTest(Vector3 screenPosition) => enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition);
		public Rect GetScreenRect(Camera camera) => GetScreenRect();
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Vector2 pixelOffset;
		public Font font;
		public int fontSize;
		public TextAlignment alignment;
		public TextAnchor anchor;
		Material _material;
		public Material material { get => _material ??= new Material(); set => _material = value; }
		/// <summary>An estimate of the text's box: a size-wide cell a character, a line high, placed by its anchor.</summary>
		internal override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			int size = fontSize > 0 ? fontSize : 16;
			string[] lines = (text ?? "").Split('\n');
			float w = lines.Max(l => l.Length) * size * 0.6f, h = lines.Length * size * 1.2f;
			float x = p.x * Screen.width + pixelOffset.x, y = p.y * Screen.height + pixelOffset.y;
			int col = (int)anchor % 3, row = (int)anchor / 3;
			return new Rect(x - w * col / 2f, y - h * (2 - row) / 2f, w, h);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		/// <summary>The place on the screen from the transform's viewport point and scale, and the pixel inset.</summary>
		internal override Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}
	}
}
