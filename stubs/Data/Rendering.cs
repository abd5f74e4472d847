// Part of the Unity engine stand-in: renderers and render settings (drawing is data).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;
		public bool enabled { get; set; } = true;

		public Material material
		{
			get { if (mat == null) mat = new Material(); return mat; }
			set { mat = value; }
		}

		/// <summary>
		/// This is the same object as material. In Unity, the material getter instead gives the
		/// renderer its own copy of the shared material.
		/// </summary>
		public Material sharedMaterial
		{
			get { return material; }
			set { mat = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = Color.gray;
		public static Material skybox { get; set; }
		public static Color ambientSkyColor { get; set; } = Color.gray;
	}
}
