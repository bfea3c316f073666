// Stand-in for Unity's engine: input, the immediate-mode GUI and the screen. The host (the player) sets
// the input through Engine; each frame's GUI calls are recorded for it to show.
namespace UnityEngine {
	public static class Screen {
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public static class Input {
		// From the bottom left, as in Unity.
		public static Vector3 mousePosition { get { return new Vector3(Engine.mouseX, Screen.height - Engine.mouseY, 0); } }

		public static float GetAxis(string axisName) {
			return Engine.axes.TryGetValue(axisName, out float value) ? value : 0;
		}

		public static bool GetButton(string buttonName) {
			return Engine.buttons.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName) {
			return Engine.buttonsDown.Contains(buttonName);
		}

		// The left button (0) goes down in the frame of a click.
		public static bool GetMouseButtonDown(int button) {
			// Other buttons never read as pressed here, whereas Unity reports presses of the right
			// and middle buttons too.
			return button == 0 && Engine.click;
		}
	}

	public static class GUI {
		// A click inside the rect, in the frame of the click; the first button under it takes it.
		public static bool Button(Rect position, Texture image, GUIStyle style) {
			return Clicked("button", position, Name(image));
		}

		public static bool Button(Rect position, string text) {
			return Clicked("button", position, text);
		}

		// True in each frame that the mouse button is held inside the rect.
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style) {
			Engine.Drawn("repeat", position, Name(image));
			return Engine.mouseHeld && Under(position);
		}

		static bool Clicked(string kind, Rect position, string label) {
			Engine.Drawn(kind, position, label);
			if(Engine.click && Under(position)) {
				Engine.click = false;
				return true;
			}
			return false;
		}

		static string Name(Texture image) {
			return image == null ? null : image.name;
		}

		// The mouse in GUI coordinates, from the top left.
		static bool Under(Rect position) {
			return position.Contains(new Vector3(Engine.mouseX, Engine.mouseY, 0));
		}

		public static void DrawTexture(Rect position, Texture image) {
			Engine.Drawn("texture", position, Name(image));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) {
			DrawTexture(position, image);
		}

		public static void Box(Rect position, string text) {
			Engine.Drawn("box", position, text);
		}

		public static void Box(Rect position, string text, GUIStyle style) {
			Box(position, text);
		}

		public static void Label(Rect position, string text) {
			Engine.Drawn("label", position, text);
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Label(position, text);
		}

		public static void Label(Rect position, Texture image) {
			Engine.Drawn("label", position, Name(image));
		}
	}
}
