// Stands in for the Unity engine: immediate-mode GUI, drawn as plain text lines.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIStyle {
		public string name;
		public int fontSize;
	}

	// The skin asset is art: this one holds a blank style of each name asked
	public class GUISkin : Object {
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle> ();

		public GUIStyle GetStyle (string styleName) {
			if (!styles.ContainsKey (styleName)) {
				styles[styleName] = new GUIStyle { name = styleName };
			}
			return styles[styleName];
		}
	}

	public static class GUI {
		public static GUISkin skin;

		public static void DrawTexture (Rect position, Texture image) {
			Player.drawn.Add ("texture " + image.name + " " + position);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Player.drawn.Add ("label \"" + text + "\" " + style.name + " " + position);
		}

		// True when this frame's mouse click lies inside the button
		public static bool Button (Rect position, string text, GUIStyle style) {
			Player.drawn.Add ("button \"" + text + "\" " + style.name + " " + position);
			return Player.click.HasValue && position.Contains (Player.click.Value);
		}
	}
}
