// Part of the Unity engine stand-in: Input, Screen and Application (input and scene loads come from the host).
using System;
using System.Globalization;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static bool pressed, held, escape;
		internal static Vector3 pointer;

		/// <summary>
		/// Only button 0 ever reads as pressed here, while Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }
		public static Vector3 mousePosition { get { return pointer; } }
		/// <summary>
		/// The held left button counts as one touch at the pointer in this stub, while Unity counts
		/// only real touches.
		/// </summary>
		public static int touchCount { get { return held ? 1 : 0; } }
		public static Touch[] touches { get { return held ? new[] { new Touch { position = pointer } } : new Touch[0]; } }

		internal static void Clear()
		{
			pressed = held = escape = false;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are fixed at 1280 by 720 in this stub, whereas Unity reports the size
		/// of the actual screen or window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }

		/// Loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			AsyncOperation load = LoadLevelAsync(name);
			if (load != null)
				load.frame = Engine.frame;
		}

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.scenes.Count)
				LoadLevel(Engine.scenes[index].Key);
			else
				Debug.LogError("Scene #" + index + " couldn't be loaded because it has not been added to the build settings");
		}

		/// Takes a frame: the scene changes at the end of the next one; its progress is readable between.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			if (Engine.SceneIndex(name) < 0)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			Engine.pendingLoad = new AsyncOperation { scene = name, frame = Engine.frame + 1 };
			return Engine.pendingLoad;
		}

		public static NetworkReachability internetReachability
		{
			get { return Host.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		/// The language of this machine's culture, Unknown if it has none of these names.
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				if (c.Name.StartsWith("zh"))
					return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				SystemLanguage lang;
				string name = c.EnglishName.Split(' ', '(')[0];
				return Enum.TryParse(name, out lang) ? lang : SystemLanguage.Unknown;
			}
		}

		/// Opens nothing here; the address goes to the log.
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}
}
