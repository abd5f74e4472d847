// Part of the Unity engine stand-in: asset types (text, textures, sprites, fonts, materials, sounds).
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
		public string text { get; set; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
		}
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Material() { color = Color.white; }
		/// <summary>
		/// Copies only color, main texture and name, whereas Unity's copy constructor copies the
		/// shader and every property.
		/// </summary>
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
		public Color color { get; set; }
		public Texture mainTexture { get; set; }
	}

	public class AudioClip : Object
	{
	}
}
