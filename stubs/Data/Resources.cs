// Part of the Unity engine stand-in: Resources, from assets the host registers or files under Resources/ beside the assemblies.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly string[] endings = { ".txt", ".prefab", ".png", ".jpg", ".ttf", ".mat" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		/// <summary>
		/// This stub tries only the listed file endings, in that order, whereas Unity matches any
		/// imported asset at the path.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (registered.TryGetValue(path, out asset) && asset && systemTypeInstance.IsInstanceOfType(asset))
				return asset;
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string ending in endings)
			{
				string file = Path.Combine(root, path + ending);
				if (!File.Exists(file))
					continue;
				asset = FromFile(file, path, ending, systemTypeInstance);
				if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
					return asset;
			}
			return null;
		}

		static Object FromFile(string file, string path, string ending, Type type)
		{
			bool image = ending == ".png" || ending == ".jpg";
			bool sprite = image && type == typeof(Sprite);
			string key = path + ending + (sprite ? "|sprite" : "");
			Object asset;
			if (loaded.TryGetValue(key, out asset) && asset)
				return asset;
			string name = Path.GetFileName(path);
			if (sprite)
			{
				Texture2D tex = (Texture2D)FromFile(file, path, ending, typeof(Texture2D));
				asset = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			}
			else if (image)
				asset = ReadTexture(file, name);
			else if (ending == ".txt")
				asset = new TextAsset(File.ReadAllText(file)) { name = name };
			else if (ending == ".prefab")
				asset = Host.Prefab(name);
			else if (ending == ".ttf")
				asset = new Font { name = name };
			else
				asset = new Material { name = name };
			loaded[key] = asset;
			return asset;
		}

		/// Size from a PNG header; a blank placeholder gives 0 x 0.
		static Texture2D ReadTexture(string file, string name)
		{
			byte[] b = File.ReadAllBytes(file);
			int w = 0, h = 0;
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == (byte)'P' && b[12] == (byte)'I' && b[15] == (byte)'R')
			{
				w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
				h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
			}
			return new Texture2D(w, h) { name = name };
		}

		internal static void Register(string path, Object asset) { registered[path] = asset; }

		internal static void Clear()
		{
			registered.Clear();
			loaded.Clear();
		}
	}
}
