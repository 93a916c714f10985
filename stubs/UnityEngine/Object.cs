// Stand-in for the Unity engine (UnityEngine.Object): the base of everything that lives in the scene
// or is loaded as an asset. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name {
			get {
				Component c = this as Component;
				return c != null && (object)c.owner != null ? c.owner.name : objectName;
			}
			set {
				Component c = this as Component;
				if (c != null && (object)c.owner != null) {
					c.owner.name = value;
				} else {
					objectName = value;
				}
			}
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			if (xNull || yNull) {
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object exists)
		{
			return exists != null;
		}

		public override bool Equals(object other)
		{
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// A null original throws NullReferenceException here, at the MemberwiseClone call, unlike
		/// Unity, which throws ArgumentException saying the object to instantiate is null.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if ((object)go != null) {
				return Scene.Clone(go, go.transform.position, go.transform.rotation);
			}
			Component c = original as Component;
			if ((object)c != null) {
				GameObject clone = Scene.Clone(c.gameObject, c.transform.position, c.transform.rotation);
				return clone.GetComponent(c.GetType());
			}
			Object copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject;
			if ((object)go != null) {
				return Scene.Clone(go, position, rotation);
			}
			Component c = original as Component;
			if ((object)c != null) {
				return Scene.Clone(c.gameObject, position, rotation).GetComponent(c.GetType());
			}
			return Instantiate(original);
		}

		public static void Destroy(Object obj)
		{
			Scene.Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Scene.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component c = target as Component;
			if ((object)c != null) {
				go = c.gameObject;
			}
			if ((object)go != null) {
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Scene.Objects()) {
				if (!go.activeInHierarchy) {
					continue;
				}
				Component c = go.GetComponent(type);
				if (c != null) {
					return c;
				}
			}
			return null;
		}
	}
}
