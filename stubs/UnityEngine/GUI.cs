// Stand-in for the Unity engine (UnityEngine 4.6): immediate-mode GUI. Each control records what it drew (in screen
// pixels from the top left, through GUI.matrix) and answers a tap that falls inside it; one control takes a tap.
namespace UnityEngine
{
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;

		public static bool Button(Rect position, string text)
		{
			Rect onScreen = OnScreen(position);
			Engine.gui.Add("button \"" + text + "\" at " + onScreen);
			return Take(onScreen) != null;
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
		{
			return Grid(position, selected, texts, xCount);
		}

		public static int SelectionGrid(Rect position, int selected, Texture[] images, int xCount)
		{
			return Grid(position, selected, System.Array.ConvertAll(images, t => t.name), xCount);
		}

		static int Grid(Rect position, int selected, string[] items, int xCount)
		{
			Rect onScreen = OnScreen(position);
			Engine.gui.Add("grid [" + string.Join("|", items) + "] selected " + selected + " at " + onScreen);
			Vector2? tap = Take(onScreen);
			if (tap == null)
			{
				return selected;
			}
			int rows = (items.Length + xCount - 1) / xCount;
			int column = (int)((tap.Value.x - onScreen.x) * xCount / onScreen.width);
			int row = (int)((tap.Value.y - onScreen.y) * rows / onScreen.height);
			int item = row * xCount + column;
			return item < items.Length ? item : selected;
		}

		static Rect OnScreen(Rect r)
		{
			Vector3 from = matrix.MultiplyPoint(new Vector3(r.x, r.y));
			Vector3 to = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height));
			return new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
		}

		static Vector2? Take(Rect onScreen)
		{
			Vector2? tap = Engine.click;
			if (tap == null || !onScreen.Contains(tap.Value))
			{
				return null;
			}
			Engine.click = null;
			return tap;
		}
	}
}
