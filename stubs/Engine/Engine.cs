// Part of the Unity engine stand-in: the player loop (lifecycle messages, frames, Invoke, coroutines, Destroy, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour target;
			internal string method;
			internal double due;
			internal float rate;

			internal Invocation(MonoBehaviour target, string method, float delay, float rate)
			{
				this.target = target;
				this.method = method;
				due = Time.now + delay;
				this.rate = rate;
			}
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static AsyncOperation pendingLoad;
		internal static bool building;
		static double fixedDue;
		internal static int frame;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// An instance method of that name and parameter count, private or public, here or in a base class.
		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(Object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters)
						found = m;
			return methods[key] = found;
		}

		/// Calls the method; an exception is logged, as Unity does, and the frame goes on.
		internal static object Call(MethodInfo m, object target, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static bool Send(MonoBehaviour mb, string name)
		{
			MethodInfo m = Method(mb.GetType(), name, 0);
			if (m != null)
				Call(m, mb, null);
			return m != null;
		}

		/// A message with an optional argument to every script of the object; int/float/double are
		/// converted to the parameter's type.
		internal static bool Message(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb))
					continue;
				MethodInfo m = Method(mb.GetType(), name, 1);
				if (m != null)
				{
					Type p = m.GetParameters()[0].ParameterType;
					object arg = value;
					if ((arg is int || arg is float || arg is double) && !p.IsInstanceOfType(arg) && p.IsPrimitive)
						arg = Convert.ChangeType(arg, p);
					else if (arg == null && p.IsValueType)
						arg = Activator.CreateInstance(p);
					Call(m, mb, new[] { arg });
					received = true;
				}
				else
					received |= Send(mb, name);
			}
			return received;
		}

		/// Awake the first time, then OnEnable if the script is enabled.
		internal static void Enable(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.onEnabled = true;
				Send(mb, "OnEnable");
			}
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.onEnabled)
				return;
			mb.onEnabled = false;
			Send(mb, "OnDisable");
		}

		internal static void ActivateOne(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy)
					Enable(mb);
		}

		internal static void Activate(GameObject go)
		{
			ActivateOne(go);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy)
					Activate(child.gameObject);
		}

		/// OnDisable for the object and its children; their coroutines stop.
		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb))
					continue;
				Disable(mb);
				foreach (Coroutine co in coroutines)
					if (co.owner == mb)
						co.done = true;
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Deactivate(child.gameObject);
		}

		/// After SetActive or a new parent: activation waits while a scene is being built.
		internal static void ActivityChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was && !now)
				Deactivate(go);
			else if (!was && now && !building)
				Activate(go);
		}

		/// Runs the coroutine up to its next yield.
		internal static void Step(Coroutine co)
		{
			co.wait = null;
			co.frame = frame;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogError(e);
					break;
				}
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				co.wait = y;
				if (y is WaitForSeconds w)
					co.until = Time.now + w.seconds;
				return;
			}
			co.done = true;
		}

		static bool Ready(Coroutine co)
		{
			object w = co.wait;
			if (w is WaitForSeconds)
				return Time.now >= co.until - 1e-6;
			if (w is CustomYieldInstruction c)
				return !c.keepWaiting;
			if (w is AsyncOperation a)
				return a.isDone;
			if (w is Coroutine other)
				return other.done;
			return true;
		}

		/// Enabled scripts on active objects, in creation order.
		static List<MonoBehaviour> Running()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.enabled && mb.onEnabled && !mb.destroyed)
							list.Add(mb);
			return list;
		}

		static void CallAll(string name)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.started && mb.onEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
					Send(mb, name);
		}

		internal static void Frame()
		{
			frame++;
			Time.deltaScaled = Host.FrameTime * Time.timeScale;
			Time.now += Time.deltaScaled;
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.onEnabled && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			while (fixedDue + Time.fixedDeltaTime <= Time.now + 1e-6)
			{
				fixedDue += Time.fixedDeltaTime;
				Time.inFixed = true;
				CallAll("FixedUpdate");
				Time.inFixed = false;
				Physics.Step(Time.fixedDeltaTime);
			}
			if (Input.GetMouseButtonDown(0))
				Physics.MouseDown();
			CallAll("Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && (co.owner.destroyed || co.owner.gameObject.destroyed))
					co.done = true;
				else if (!co.done && co.frame != frame && Ready(co))
					Step(co);
			coroutines.RemoveAll(co => co.done);
			foreach (Invocation inv in invokes.ToArray())
			{
				while (inv.due <= Time.now + 1e-6 && !inv.target.destroyed && invokes.Contains(inv))
				{
					if (inv.rate > 0f)
						inv.due += inv.rate;
					else
						invokes.Remove(inv);
					MethodInfo m = Method(inv.target.GetType(), inv.method, 0);
					if (m == null)
						Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
					else
						Call(m, inv.target, null);
					if (inv.rate <= 0f)
						break;
				}
			}
			invokes.RemoveAll(inv => inv.target.destroyed);
			CallAll("LateUpdate");
			// In this stub OnGUI runs once per frame like any other message, whereas Unity calls
			// it several times per frame, once for each GUI event such as layout and repaint.
			CallAll("OnGUI");
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				// In this stub, Destroy on a Transform matches none of these branches, so it is
				// dropped without a word; Unity logs an error saying a Transform can't be
				// destroyed and that the game object should be destroyed instead.
				if (o is GameObject go)
					Kill(go);
				else if (o is Component c && !(c is Transform))
				{
					if (c is MonoBehaviour mb)
						Disable(mb);
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
				else if (!(o is Component))
					o.destroyed = true;
			}
			objects.RemoveAll(g => g.destroyed);
			AsyncOperation load = pendingLoad;
			if (load != null && load.allowSceneActivation && load.frame <= frame)
			{
				pendingLoad = null;
				Load(load.scene);
				load.progress = 1f;
				load.isDone = true;
			}
			else if (load != null)
				load.progress = 0.9f;
		}

		/// OnDisable, then the object, its children and their components are gone.
		static void Kill(GameObject go)
		{
			if (go.destroyed)
				return;
			if (go.activeInHierarchy)
				Deactivate(go);
			if (go.transform.parentT != null)
				go.transform.parentT.children.Remove(go.transform);
			go.transform.parentT = null;
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				MarkDestroyed(child.gameObject);
		}

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		/// Destroys every scene object not kept (all of them, assets too, when everything is set),
		/// then runs the scene's builder; Awake and OnEnable wait until it returns.
		internal static void Load(string name)
		{
			int index = SceneIndex(name);
			Unload(false);
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			building = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					ActivateOne(go);
		}

		internal static void Unload(bool everything)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parentT == null && (everything || (!go.kept && !go.asset)))
					Kill(go);
			objects.RemoveAll(g => g.destroyed);
			invokes.RemoveAll(inv => inv.target.destroyed);
			coroutines.RemoveAll(co => co.owner.destroyed);
		}

		internal static void Reset()
		{
			building = false;
			doomed.Clear();
			Unload(true);
			invokes.Clear();
			coroutines.Clear();
			scenes.Clear();
			pendingLoad = null;
			fixedDue = 0;
			Time.now = 0;
			Time.deltaScaled = 0f;
			Time.timeScale = 1f;
			Physics.Reset();
			Application.loadedLevelName = "";
			Application.loadedLevel = 0;
		}
	}

	public static class Time
	{
		internal static double now;
		internal static float deltaScaled;
		internal static bool inFixed;

		/// <summary>
		/// In this stub this is the frame's time even inside FixedUpdate; Unity returns
		/// Time.fixedTime there, the time of the current fixed step.
		/// </summary>
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : deltaScaled; } }
		public static float timeScale { get; set; } = 1f;
		/// <summary>
		/// In this stub this is fixed at 0.02 with no setter, while in Unity 0.02 is only the
		/// default and the property can be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// In this stub this class only declares keepWaiting; Unity's CustomYieldInstruction also
	/// implements IEnumerator, with MoveNext returning keepWaiting.
	/// </summary>
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal double until;
		internal int frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		internal int frame; // the frame at whose end the scene may change
		public bool allowSceneActivation { get; set; } = true;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}
