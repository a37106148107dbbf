// A plain stand-in for the Unity engine, not the engine: immediate-mode GUI with a plain one-pass
// layout. It keeps each control drawn, and hands a frame's click to the first enabled control that
// holds it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class GUIContent {
		public string text;
		public Texture image;

		public GUIContent (string text, Texture image = null) {
			this.text = text;
			this.image = image;
		}
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class RectOffset {
		public int top;
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();

		/// <summary>A style name stands for that style of the current GUI.skin.</summary>
		public static implicit operator GUIStyle (string str) {
			return GUI.skin.GetStyle(str);
		}
	}

	/// <summary>The skin asset is missing art: a style it lacks is made blank on first use.</summary>
	public class GUISkin : Object {
		private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

		public GUIStyle label {
			get { return GetStyle("label"); }
		}

		public GUIStyle button {
			get { return GetStyle("button"); }
		}

		/// <summary>Finds a style by name, whatever its case.</summary>
		public GUIStyle GetStyle (string styleName) {
			if (!styles.TryGetValue(styleName, out GUIStyle style)) {
				styles[styleName] = style = new GUIStyle { name = styleName };
			}
			return style;
		}
	}

	/// <summary>One control as drawn: its kind, style, content, rect on the screen and state.</summary>
	public class Control {
		public string kind;
		public string style;
		public string text;
		public string image;
		public string background;
		public Rect rect;
		public bool enabled;
		public bool on;

		public override string ToString () {
			return kind + " [" + style + "] \"" + text.Replace("\n", "\\n").Replace("\t", "\\t") + "\""
				+ string.Format(CultureInfo.InvariantCulture, " at {0:0},{1:0} size {2:0}x{3:0}", rect.x, rect.y, rect.width, rect.height)
				+ (image != null ? " image=" + image : "") + (background != null ? " background=" + background : "")
				+ (on ? " on" : "") + (enabled ? "" : " disabled");
		}
	}

	public static class GUI {
		private static readonly GUISkin defaultSkin = new GUISkin();
		private static readonly Stack<Vector2> savedOrigins = new Stack<Vector2>();
		/// <summary>Where the open group puts (0, 0) on the screen.</summary>
		private static Vector2 origin;
		private static bool clickUsed;

		public static int depth;
		public static GUISkin skin;
		public static bool enabled;

		/// <summary>Calls OnGUI on each script in order of the depth it set last, lowest first.</summary>
		internal static void Pass (MonoBehaviour[] behaviours) {
			Host.screen.Clear();
			clickUsed = false;
			foreach (MonoBehaviour behaviour in behaviours.OrderBy(behaviour => behaviour.guiDepth)) {
				depth = 0;
				skin = defaultSkin;
				enabled = true;
				origin = new Vector2();
				savedOrigins.Clear();
				GUILayout.Clear();
				behaviour.Call("OnGUI");
				behaviour.guiDepth = depth;
			}
		}

		/// <summary>Keeps the control, and tells whether it takes this frame's click.</summary>
		internal static bool Control (string kind, Rect rect, GUIContent content, GUIStyle style, bool clickable, bool on = false) {
			Host.screen.Add(new Control {
				kind = kind, style = style.name, text = content.text, image = content.image?.name,
				background = style.normal.background?.name, rect = rect, enabled = enabled, on = on
			});
			if (!clickable || !enabled || clickUsed || !(Input.click is Vector2 point) || !rect.Contains(point)
				|| !(GUILayout.clip?.Contains(point) ?? true)) {
				return false;
			}
			return clickUsed = true;
		}

		internal static Rect ToScreen (Rect rect) {
			return new Rect(rect.x + origin.x, rect.y + origin.y, rect.width, rect.height);
		}

		public static void Label (Rect position, string text) {
			Label(position, text, skin.label);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Control("Label", ToScreen(position), new GUIContent(text), style, false);
		}

		public static bool Button (Rect position, string text) {
			return Button(position, text, skin.button);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Control("Button", ToScreen(position), new GUIContent(text), style, true);
		}

		public static bool Toggle (Rect position, bool value, string text, GUIStyle style) {
			return Toggle(position, value, new GUIContent(text), style);
		}

		public static bool Toggle (Rect position, bool value, GUIContent content, GUIStyle style) {
			return Control("Toggle", ToScreen(position), content, style, true, value) ? !value : value;
		}

		/// <summary>Controls drawn until EndGroup take their rects from the group's corner.</summary>
		public static void BeginGroup (Rect position) {
			Rect screen = ToScreen(position);
			savedOrigins.Push(origin);
			origin = new Vector2(screen.x, screen.y);
		}

		public static void BeginGroup (Rect position, GUIContent content, GUIStyle style) {
			Control("Group", ToScreen(position), content, style, false);
			BeginGroup(position);
		}

		public static void EndGroup () {
			origin = savedOrigins.Pop();
		}
	}

	public class GUILayoutOption {
		internal bool isWidth;
		internal float value;
	}

	/// <summary>
	/// A plain one-pass layout: an area or group places its children one after another, down a
	/// vertical group and across a horizontal one. Each child takes the Width or Height it is given,
	/// else the group's width down a vertical group and its height across a horizontal one, else a
	/// default size. A scroll view shifts its children by minus its scroll position and clips them.
	/// </summary>
	public static class GUILayout {
		private const float DefaultWidth = 50;
		private const float DefaultHeight = 30;

		private class Group {
			/// <summary>On the screen; a width or height of 0 is not known until the group ends.</summary>
			public Rect rect;
			/// <summary>Where the children start on the screen.</summary>
			public Vector2 start;
			/// <summary>"Area", "Horizontal", "Vertical" or "ScrollView": the End call that ends it.</summary>
			public string kind;
			public bool horizontal { get { return kind == "Horizontal"; } }
			public bool area { get { return kind == "Area"; } }
			/// <summary>How far the children reach along the group, and across it.</summary>
			public float along;
			public float across;
			public Rect? clip;
		}

		private static readonly Stack<Group> groups = new Stack<Group>();

		internal static Rect? clip {
			get { return groups.Count > 0 ? groups.Peek().clip : null; }
		}

		internal static void Clear () {
			groups.Clear();
		}

		public static GUILayoutOption Width (float width) {
			return new GUILayoutOption { isWidth = true, value = width };
		}

		public static GUILayoutOption Height (float height) {
			return new GUILayoutOption { isWidth = false, value = height };
		}

		/// <summary>The rect of the next child of the open group; a group's unknown sizes stay 0.</summary>
		private static Rect Next (GUILayoutOption[] options, bool isGroup) {
			Group parent = groups.Peek();
			float? width = options.LastOrDefault(option => option.isWidth)?.value;
			float? height = options.LastOrDefault(option => !option.isWidth)?.value;
			float fallbackWidth = isGroup ? 0 : DefaultWidth;
			float fallbackHeight = isGroup ? 0 : DefaultHeight;
			Rect rect = new Rect(parent.start.x, parent.start.y,
				width ?? (!parent.horizontal && parent.rect.width > 0 ? parent.rect.width : fallbackWidth),
				height ?? (parent.horizontal && parent.rect.height > 0 ? parent.rect.height : fallbackHeight));
			if (parent.horizontal) {
				rect.x += parent.along;
			}
			else {
				rect.y += parent.along;
			}
			return rect;
		}

		private static void Take (float width, float height) {
			Group parent = groups.Peek();
			parent.along += parent.horizontal ? width : height;
			parent.across = Math.Max(parent.across, parent.horizontal ? height : width);
		}

		/// <summary>The rect of the next control, taken from the open group.</summary>
		private static Rect Place (GUILayoutOption[] options) {
			Rect rect = Next(options, false);
			Take(rect.width, rect.height);
			return rect;
		}

		private static bool Control (string kind, string text, GUIStyle style, GUILayoutOption[] options, bool clickable) {
			return GUI.Control(kind, Place(options), new GUIContent(text), style, clickable);
		}

		private static void Begin (string kind, GUILayoutOption[] options, Vector2 scroll = new Vector2(), bool clips = false) {
			Rect rect = Next(options, true);
			Rect? clip = GUILayout.clip;
			if (clips) {
				clip = clip is Rect outer ? Intersect(outer, rect) : rect;
			}
			groups.Push(new Group { rect = rect, start = new Vector2(rect.x - scroll.x, rect.y - scroll.y), kind = kind, clip = clip });
		}

		/// <summary>Ends the innermost group whatever its kind, logging an error if it is not of that kind.</summary>
		private static void End (string kind) {
			Group group = groups.Pop();
			if (group.kind != kind) {
				Host.record.Add("error GUILayout: mismatched layout group, End" + kind + " ends a " + group.kind);
			}
			if (group.area) {
				GUI.EndGroup();
				return;
			}
			Take(group.rect.width > 0 ? group.rect.width : group.horizontal ? group.along : group.across,
				group.rect.height > 0 ? group.rect.height : group.horizontal ? group.across : group.along);
		}

		private static Rect Intersect (Rect a, Rect b) {
			float x = Math.Max(a.x, b.x);
			float y = Math.Max(a.y, b.y);
			return new Rect(x, y, Math.Max(0, Math.Min(a.x + a.width, b.x + b.width) - x), Math.Max(0, Math.Min(a.y + a.height, b.y + b.height) - y));
		}

		public static void BeginArea (Rect screenRect) {
			BeginArea(screenRect, "", null);
		}

		public static void BeginArea (Rect screenRect, string text) {
			BeginArea(screenRect, text, null);
		}

		/// <summary>A vertical group at a fixed rect; GUI controls inside it take their rects from its corner.</summary>
		public static void BeginArea (Rect screenRect, string text, GUIStyle style) {
			Rect rect = GUI.ToScreen(screenRect);
			if (style != null) {
				GUI.Control("Area", rect, new GUIContent(text), style, false);
			}
			GUI.BeginGroup(screenRect);
			groups.Push(new Group { rect = rect, start = new Vector2(rect.x, rect.y), kind = "Area", clip = clip });
		}

		public static void EndArea () {
			End("Area");
		}

		public static void BeginHorizontal (params GUILayoutOption[] options) {
			Begin("Horizontal", options);
		}

		public static void EndHorizontal () {
			End("Horizontal");
		}

		public static void BeginVertical (params GUILayoutOption[] options) {
			Begin("Vertical", options);
		}

		public static void EndVertical () {
			End("Vertical");
		}

		public static Vector2 BeginScrollView (Vector2 scrollPosition, params GUILayoutOption[] options) {
			Begin("ScrollView", options, scrollPosition, true);
			return scrollPosition;
		}

		public static void EndScrollView () {
			End("ScrollView");
		}

		public static void Space (float pixels) {
			groups.Peek().along += pixels;
		}

		public static void Label (string text, GUIStyle style, params GUILayoutOption[] options) {
			Control("Label", text, style, options, false);
		}

		public static void Box (string text, params GUILayoutOption[] options) {
			Box(text, GUI.skin.GetStyle("box"), options);
		}

		public static void Box (string text, GUIStyle style, params GUILayoutOption[] options) {
			Control("Box", text, style, options, false);
		}

		public static bool Button (string text, GUIStyle style, params GUILayoutOption[] options) {
			return Control("Button", text, style, options, true);
		}

		/// <summary>A row of buttons sharing one rect; the one clicked becomes the selected one.</summary>
		public static int Toolbar (int selected, string[] texts, GUIStyle style, params GUILayoutOption[] options) {
			Rect rect = Place(options);
			float width = rect.width / texts.Length;
			int chosen = selected;
			for (int i = 0; i < texts.Length; i++) {
				if (GUI.Control("Toolbar", new Rect(rect.x + i * width, rect.y, width, rect.height), new GUIContent(texts[i]), style, true, i == selected)) {
					chosen = i;
				}
			}
			return chosen;
		}
	}
}
