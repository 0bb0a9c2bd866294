// Stand-in for the engine's immediate-mode GUI: nothing is drawn; each call is kept as a line of
// Engine.gui for player/ to print. GUI rects count y from the top of the screen, and a button is
// pressed in the frame in which the mouse goes down inside its rect.
using System.Globalization;

namespace UnityEngine
{
	public enum TextAnchor { MiddleCenter }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;

		public GUIStyle(string name)
		{
		}
	}

	public static class GUI
	{
		public static Color backgroundColor = Color.white;

		public static bool Button(Rect position, Texture image)
		{
			Draw("button " + image.name, position);
			float x = Input.mousePosition.x;
			float y = Screen.height - Input.mousePosition.y;
			return Input.GetMouseButtonDown(0) && x >= position.x && x < position.x + position.width
				&& y >= position.y && y < position.y + position.height;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label \"" + text + "\"", position);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture " + image.name, position);
		}

		private static void Draw(string item, Rect r)
		{
			Engine.gui.Add(string.Format(CultureInfo.InvariantCulture, "{0} at {1},{2} {3}x{4}", item, r.x, r.y, r.width, r.height));
		}
	}
}
