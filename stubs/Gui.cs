// Stand-in for the Unity engine (UnityEngine): the GUI. Nothing is drawn; the console is the screen:
// GUI.Label and GUIText print their text when it changes, and GUI.Button answers the host's click.
namespace UnityEngine
{
	public class Texture2D : Object { }
	public class Font : Object { }
	public class TextMesh : Component { }
	public enum FontStyle { Normal }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color;

		// The position is in viewport space (0 to 1), the inset in pixels.
		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
			transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);

		public bool HitTest(Vector3 screenPosition) => enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		string shown;
		public int fontSize;

		public string text
		{
			get => shown;
			set { if (value != shown) Debug.Log(gameObject.name + ": " + value); shown = value; }
		}
	}

	public static class GUI
	{
		static string label;

		public static void DrawTexture(Rect position, Texture2D image) { }

		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (text != label) Debug.Log("Label: " + text);
			label = text;
		}

		// GUI rects count y down from the top of the screen, the mouse up from the bottom.
		public static bool Button(Rect position, Texture2D image, GUIStyle style) =>
			Input.clicked && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}
}

namespace UnityEngine.UI
{
	// Only so that the scripts' `using UnityEngine.UI` compiles; they use none of it.
	public class Graphic : Behaviour { }
}
