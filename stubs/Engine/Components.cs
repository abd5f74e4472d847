// Part of the Unity engine stand-in: Component, Behaviour and MonoBehaviour (Invoke, coroutines, print).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		/// For a new component or a clone: belongs to go, with no lifecycle message sent yet.
		internal virtual void Revive(GameObject go)
		{
			gameObject = go;
			destroyed = false;
		}

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options) { gameObject.SendMessageUpwards(methodName, options); }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
				{
					if (value && mb.awoken && !Engine.building)
						Engine.Enable(mb);
					else if (!value)
						Engine.Disable(mb);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, onEnabled, started;

		internal override void Revive(GameObject go)
		{
			base.Revive(go);
			awoken = onEnabled = started = false;
		}

		/// Calls the named method after time seconds of scaled time, also on an inactive object.
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation(this, methodName, time, -1f)); }

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(inv => inv.target == this && inv.method == methodName); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			// A repeatRate of zero or less is not checked in this stub, so it acts as a one-shot
			// Invoke in Engine.Frame; Unity rejects repeat rates that small with an exception.
			Engine.invokes.Add(new Engine.Invocation(this, methodName, time, repeatRate));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine);
			Engine.coroutines.Add(co);
			Engine.Step(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.Method(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
