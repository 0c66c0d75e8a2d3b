// A stand-in for the Unity engine, which these machines lack: GUI draws nothing, it keeps a line a control.
namespace UnityEngine {
	public enum KeyCode {
		None = 0,
		Return = 13
	}

	public class Event {
		public static Event current;
		public KeyCode keyCode;
	}

	public class GUILayoutOption {
	}

	public static class GUI {
		// A plain field that the stand-in never sets.
		public static bool changed;

		public static void Box(Rect position, string text) {
			Engine.Draw("Box", text);
		}

		public static bool Button(Rect position, string text) {
			Engine.Draw("Button", text);
			return Engine.Clicked(text);
		}

		public static bool Button(Rect position, Texture image) {
			return Button(position, image.name);
		}

		public static string TextField(Rect position, string text, int maxLength) {
			if (Engine.typed != null) {
				text = Engine.typed.Length > maxLength ? Engine.typed.Substring(0, maxLength) : Engine.typed;
			}
			Engine.Draw("TextField", text);
			return text;
		}
	}

	public static class GUILayout {
		public static void BeginArea(Rect screenRect) {
		}

		public static void EndArea() {
		}

		public static void Space(float pixels) {
		}

		public static void BeginHorizontal(params GUILayoutOption[] options) {
			Engine.row = new System.Collections.Generic.List<string>();
		}

		public static void EndHorizontal() {
			Engine.lines.Add(string.Join(" | ", Engine.row));
			Engine.row = null;
		}

		public static void Label(string text, params GUILayoutOption[] options) {
			Engine.Draw("Label", text);
		}

		public static bool Button(string text, params GUILayoutOption[] options) {
			return GUI.Button(new Rect(), text);
		}

		/// <summary>
		/// These options are empty and ignored here, whereas in Unity they limit a control's width
		/// or height in the layout.
		/// </summary>
		public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption(); }
		public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption(); }
	}
}
