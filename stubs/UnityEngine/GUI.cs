// Stand-in for the Unity engine's immediate-mode GUI, which draws nothing here: it records each
// box, button and texture drawn, for the host to print, and a button reports the host's click.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		public static GUISkin skin = new GUISkin ();
		// What OnGUI drew in the last frame, in screen pixels.
		public static List<(string kind, Rect rect, string text)> drawn = new List<(string kind, Rect rect, string text)> ();

		public static bool Button (Rect position, string text) {
			drawn.Add (("Button", position, text));
			return Host.click.HasValue && position.Contains (Host.click.Value);
		}

		public static void Box (Rect position, string text) {
			drawn.Add (("Box", position, text));
		}

		public static void DrawTexture (Rect position, Texture2D image, ScaleMode scaleMode) {
			drawn.Add (("Texture", position, image.name));
		}
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle (), box = new GUIStyle ();
	}

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	// A blank texture: nothing is drawn here.
	public class Texture2D : Object {
		public Texture2D (int width, int height) {
		}
	}

	public enum ScaleMode { StretchToFill }

	public enum TextAnchor { UpperCenter, MiddleCenter, LowerLeft, LowerRight }
}
