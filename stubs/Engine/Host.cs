// Part of the Unity engine stand-in: the host's side (scenes, frames, taps, back key, pause), for the start and the tests.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static string PrefsFile = "PlayerPrefs.prefs";
		public static bool InternetReachable;
		public static Dictionary<string, string> HostMap = new Dictionary<string, string>();
		public static float FrameTime = 0.02f;
		/// WWW requests not yet answered: a reply takes real time, which the start's frames keep to meanwhile.
		public static int RequestsOut;

		/// Raised by Reset, so that stand-ins of services can clear their settings.
		public static event Action Resetting;

		public static void RegisterScene(string name, Action build)
		{
			int i = Engine.SceneIndex(name);
			if (i >= 0)
				Engine.scenes[i] = new KeyValuePair<string, Action>(name, build);
			else
				Engine.scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void LoadScene(string name)
		{
			if (Engine.SceneIndex(name) < 0)
				throw new ArgumentException("No scene registered as " + name);
			Engine.Load(name);
		}

		public static void Frame() { Engine.Frame(); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
				Engine.Frame();
		}

		public static void Press(Vector2 screenPoint) { Hold(screenPoint, FrameTime); }

		/// Mouse and one touch held at the point while frames run; the press itself is in the first frame.
		public static void Hold(Vector2 screenPoint, float seconds)
		{
			Input.pointer = screenPoint;
			Input.pressed = Input.held = true;
			for (int i = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i > 0; i--)
			{
				Engine.Frame();
				Input.pressed = false;
			}
			Input.Clear();
		}

		public static void Tap(GameObject go)
		{
			UI.Button button = go.GetComponent<UI.Button>();
			if (button == null)
			{
				Press(ScreenPointOf(go));
				return;
			}
			if (button.interactable && button.enabled && go.activeInHierarchy)
				button.onClick.Invoke();
			Engine.Frame();
		}

		public static void Hold(GameObject go, float seconds) { Hold(ScreenPointOf(go), seconds); }

		/// A GUITexture's screen rect centre, else the position seen by the camera it hangs under (a UI camera's controls) or Camera.main, else the screen centre.
		public static Vector2 ScreenPointOf(GameObject go)
		{
			GUITexture gt = go.GetComponent<GUITexture>();
			if (gt != null)
			{
				Rect r = gt.GetScreenRect();
				return new Vector2(r.x + r.width / 2f, r.y + r.height / 2f);
			}
			Camera cam = null;
			for (Transform t = go.transform; t != null && cam == null; t = t.parent)
				cam = t.GetComponent<Camera>();
			if (cam == null)
				cam = Camera.main;
			if (cam != null)
				return cam.WorldToScreenPoint(go.transform.position);
			return new Vector2(Screen.width / 2f, Screen.height / 2f);
		}

		public static void Back()
		{
			Input.escape = true;
			Engine.Frame();
			Input.escape = false;
		}

		public static void Pause() { SendPause(true); }
		public static void Resume() { SendPause(false); }

		static void SendPause(bool paused)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						if (!(c is MonoBehaviour mb))
							continue;
						MethodInfo m = Engine.Method(mb.GetType(), "OnApplicationPause", 1);
						if (m != null)
							Engine.Call(m, mb, new object[] { paused });
						Engine.Send(mb, "OnApplicationPause");
					}
		}

		/// An asset: outside the scene (no messages, not found), survives loads; Instantiate puts copies in the scene.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		public static void RegisterResource(string path, Object asset) { Resources.Register(path, asset); }

		/// A scene object by name, an active one first.
		/// The UI texts on screen now (active objects), as "name: text".
		public static List<string> ShownTexts()
		{
			List<string> shown = new List<string>();
			foreach (GameObject go in Engine.objects)
			{
				UnityEngine.UI.Text t = go.destroyed || !go.activeInHierarchy ? null : go.GetComponent<UnityEngine.UI.Text>();
				if (t != null && !string.IsNullOrEmpty(t.text))
					shown.Add(go.name + ": " + t.text);
			}
			return shown;
		}

		public static GameObject Find(string name)
		{
			GameObject inactive = null;
			foreach (GameObject go in Engine.objects)
			{
				if (go.name != name || go.destroyed || go.transform.root.gameObject.asset)
					continue;
				if (go.activeInHierarchy)
					return go;
				inactive = inactive ?? go;
			}
			return inactive;
		}

		public static void Reset()
		{
			Engine.Reset();
			Input.Clear();
			Resources.Clear();
			PlayerPrefs.ResetStore();
			InternetReachable = false;
			HostMap = new Dictionary<string, string>();
			Resetting?.Invoke();
		}
	}
}
