// Part of the Unity engine stand-in: GameObject (components, activation, lookup by name and tag, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset, kept;
		bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Revive(this);
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";

		public bool activeSelf { get { return active; } internal set { active = value; } }

		/// Active itself and through every parent, and in the scene (a prefab asset is not).
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed)
					return false;
				for (Transform t = transform; ; t = t.parentT)
				{
					if (!t.gameObject.active)
						return false;
					if (t.parentT == null)
						return !t.gameObject.asset;
				}
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			Engine.ActivityChanged(this, was);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.Revive(this);
			components.Add(c);
			if (!Engine.building && activeInHierarchy && c is MonoBehaviour mb)
				Engine.Enable(mb);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in components)
				if (c is T t)
					found.Add(t);
			return found.ToArray();
		}

		/// Depth first through this object and its children, active objects only.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			// In this stub the whole name must match; Unity's Find treats a name containing '/' as
			// a path through the hierarchy.
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// In this stub a tag that is not defined simply finds nothing and gives null; Unity
			// throws an exception for an undefined tag.
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Message(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// To this object and each of its parents.
		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parentT)
				received |= Engine.Message(t.gameObject, methodName, null);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
