// Part of the Unity engine stand-in: Transform (hierarchy; a child's position is scaled, turned and moved by its parents, rotations compose).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * Scale(localPos, parentT.lossyScale, false); }
			set { localPos = parentT == null ? value : Scale(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), parentT.lossyScale, true); }
		}

		/// v times s (or divided by it, a zero scale giving zero), component by component.
		static Vector3 Scale(Vector3 v, Vector3 s, bool divide)
		{
			if (divide)
				return new Vector3(s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);
			return new Vector3(v.x * s.x, v.y * s.y, v.z * s.z);
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		/// <summary>
		/// Only up is given here, while Unity's Transform also has forward and right.
		/// </summary>
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// This is internal here, where Unity's Transform.root is public.
		/// </summary>
		internal Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }

		/// <summary>
		/// This is internal here, where Unity exposes lossyScale as a public read-only property.
		/// </summary>
		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				for (Transform t = parentT; t != null; t = t.parentT)
					s = new Vector3(s.x * t.localScale.x, s.y * t.localScale.y, s.z * t.localScale.z);
				return s;
			}
		}

		/// Keeps the world position and rotation, as Unity does.
		public Transform parent { get { return parentT; } set { SetParent(value); } }

		public void SetParent(Transform p)
		{
			if (p == parentT)
				return;
			for (Transform t = p; t != null; t = t.parentT)
				if (t == this)
					return;
			bool was = gameObject.activeInHierarchy;
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentT != null)
				parentT.children.Remove(this);
			parentT = p;
			if (p != null)
				p.children.Add(this);
			position = pos;
			rotation = rot;
			Engine.ActivityChanged(gameObject, was);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		/// A child by name, or a path of child names separated by '/'.
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
	}
}
