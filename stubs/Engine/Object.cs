// Part of the Unity engine stand-in: Object (names, Instantiate, Destroy, DontDestroyOnLoad, null for destroyed objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public Object() { }

		public virtual string name { get { return objName; } set { objName = value; } }

		public static implicit operator bool(Object o) { return o != null; }

		public static bool operator ==(Object x, Object y)
		{
			if (ReferenceEquals(x, y))
				return true;
			bool xNull = ReferenceEquals(x, null) || x.destroyed;
			bool yNull = ReferenceEquals(y, null) || y.destroyed;
			return xNull && yNull;
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return Instantiate(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, position, (Quaternion?)rotation); }

		static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (go == null && !(original is Component))
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			Clone(go ?? ((Component)original).gameObject, map, position, rotation);
			return map[original];
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		/// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj != null && !Engine.doomed.Contains(obj))
				Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			// In this stub any object gets the mark without a warning, but Unload reads it only on
			// root objects, so a marked child of an unmarked root is still destroyed; Unity
			// accepts only root objects and warns otherwise.
			if (go != null)
				go.kept = true;
		}

		/// Copies the hierarchy, clones the components as Unity serializes them, then points references into
		/// the original hierarchy at the copy's own parts.
		static void Clone(GameObject original, Dictionary<Object, Object> map, Vector3? position, Quaternion? rotation)
		{
			GameObject root = Copy(original, null, map);
			root.name = original.name + "(Clone)";
			root.transform.localPosition = position ?? original.transform.position;
			root.transform.localRotation = rotation ?? original.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Value is Component c && !(c is Transform))
					Remap(c, map);
			if (!Engine.building && root.activeInHierarchy)
				Engine.Activate(root);
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.activeSelf = src.activeSelf;
			map[src] = g;
			map[src.transform] = g.transform;
			Transform t = g.transform;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			if (parent != null)
			{
				t.parentT = parent;
				parent.children.Add(t);
			}
			foreach (Component c in src.components)
			{
				if (c is Transform)
					continue;
				// In this stub MemberwiseClone leaves reference fields shared with the original,
				// and Remap replaces only arrays and lists of Objects and UnityEvents, so a
				// serialized int[], a List<string> or a [Serializable] class field is the same
				// instance in both; Unity's serialization gives the clone its own copy.
				Component copy = (Component)c.MemberwiseClone();
				Unserialized(copy);
				copy.Revive(g);
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
				Copy(child.gameObject, t, map);
			return g;
		}

		/// A game script's fields that Unity does not serialize (neither public nor [SerializeField], or
		/// [NonSerialized]) start as a new instance has them; engine components keep their whole state.
		static void Unserialized(Component copy)
		{
			Component fresh = null;
			for (Type t = copy.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic ? f.IsDefined(typeof(NonSerializedAttribute)) : !f.IsDefined(typeof(SerializeField)))
					{
						fresh = fresh ?? (Component)Activator.CreateInstance(copy.GetType(), true);
						f.SetValue(copy, f.GetValue(fresh));
					}
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					Object mapped;
					if (v is Object o && map.TryGetValue(o, out mapped))
						f.SetValue(c, mapped);
					else if (v is UnityEngine.Events.UnityEvent ev)
						f.SetValue(c, ev.CloneFor(x => x is Object xo && map.TryGetValue(xo, out Object m) ? m : x));
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out mapped))
								copy.SetValue(mapped, i);
						f.SetValue(c, copy);
					}
					else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)
						&& typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
					{
						IList copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list)
							copy.Add(e is Object eo && map.TryGetValue(eo, out mapped) ? mapped : e);
						f.SetValue(c, copy);
					}
				}
			}
		}
	}
}
