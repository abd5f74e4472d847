// Part of the Unity engine stand-in: the legacy GUI (GUITexture, GUIText, TextMesh, GUI, GUIStyle).
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// Screen rect (y from the bottom): the transform's x,y as a viewport point, plus pixelInset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			Rect inset = pixelInset;
			return new Rect(p.x * Screen.width + inset.x, p.y * Screen.height + inset.y, inset.width, inset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Font font { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}

	public class GUIStyle
	{
		public Font font { get; set; }
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	public static class GUI
	{
		/// The last text drawn by Label in each rect, for the host.
		internal static readonly Dictionary<Rect, string> labels = new Dictionary<Rect, string>();

		/// True in the frame the mouse goes down inside the rect (GUI rects have y from the top).
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			if (!Input.GetMouseButtonDown(0))
				return false;
			Vector3 m = Input.mousePosition;
			return position.Contains(new Vector2(m.x, Screen.height - m.y));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			labels[position] = text;
		}
	}
}
