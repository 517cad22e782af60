// Stand-in for Unity's UnityEngine, not Unity itself: immediate-mode GUI, input and Application. Nothing is rendered:
// what a frame draws is written to the console when it differs from the frame before, and a button returns true in
// the frame in which the host taps it.
using System;
using System.Text;

namespace UnityEngine {
	public static class GUI {
		internal static string tap;
		internal static string last;
		static readonly StringBuilder drawn = new StringBuilder();
		static int depth;

		internal static void Draw(string what, int nesting = 0) {
			depth += Math.Min(nesting, 0);
			drawn.Append(' ', 2 * depth).AppendLine(what);
			depth += Math.Max(nesting, 0);
		}

		internal static void EndFrame() {
			string frame = drawn.ToString();
			if (frame != last)
				Console.Write(frame);
			last = frame;
			drawn.Clear();
			depth = 0;
		}

		public static void DrawTexture(Rect position, Texture2D image) {
			Draw("texture " + image + " at " + position);
		}
	}

	public class GUILayoutOption {
	}

	public static class GUILayout {
		public static void Label(string text) {
			GUI.Draw("label: " + text.Replace("\n", "\n  "));
		}

		public static void BeginArea(Rect screenRect) {
			GUI.Draw("area " + screenRect, 1);
		}

		public static void EndArea() {
			GUI.Draw("end area", -1);
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition) {
			GUI.Draw("scroll view at " + scrollPosition, 1);
			return scrollPosition;
		}

		public static void EndScrollView() {
			GUI.Draw("end scroll view", -1);
		}

		public static void BeginHorizontal() {
			GUI.Draw("row", 1);
		}

		public static void EndHorizontal() {
			GUI.Draw("end row", -1);
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) {
			GUI.Draw("button: " + text + " on " + style.normal.background);
			return text == GUI.tap;
		}

		public static GUILayoutOption ExpandHeight(bool expand) {
			return new GUILayoutOption();
		}
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public bool stretchWidth;
	}

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}

	public enum TextAnchor {
		MiddleCenter = 4
	}

	public enum KeyCode {
		None,
		Escape = 27
	}

	public struct Touch {
		public Vector2 deltaPosition;
	}

	/// <summary>Set by the host for one frame.</summary>
	public static class Input {
		internal static KeyCode key;
		public static Touch[] touches { get; internal set; } = new Touch[0];

		public static bool GetKeyDown(KeyCode key) {
			return key != KeyCode.None && key == Input.key;
		}
	}

	public static class Application {
		/// <summary>The phone would open the link; the stand-in writes it out.</summary>
		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL: " + url);
		}
	}
}
