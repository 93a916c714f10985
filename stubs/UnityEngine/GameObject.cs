// Stand-in for the Unity engine (UnityEngine.GameObject): components, activity, tags, the scene
// lookups and message dispatch by method name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool keepOnLoad;
		bool active = true;
		Transform trans;

		public string tag = "Untagged";

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			trans = new Transform();
			Attach(trans);
			if (!asset) {
				Scene.Add(this);
			}
		}

		public Transform transform {
			get { return trans; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody>(); }
		}

		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public void SetActive(bool value)
		{
			if (active == value) {
				return;
			}
			active = value;
			if (value && activeInHierarchy) {
				Scene.AwakeTree(this);
			}
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			RectTransform rt = c as RectTransform;
			if (rt != null && !ReferenceEquals(rt, trans)) {
				rt.TakeOver(trans);
				components.Remove(trans);
				trans = rt;
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			Type type = Scene.FindType(className);
			if (type == null) {
				Debug.LogError("AddComponent: no class named " + className);
				return null;
			}
			return AddComponent(type);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!isAsset && activeInHierarchy) {
				Scene.AwakeComponent(c);
			}
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c) && !c.destroyed) {
					return c;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : class
		{
			if (!go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components) {
				T t = c as T;
				if (t != null && !c.destroyed) {
					found.Add(t);
				}
			}
			foreach (Transform child in go.transform.children) {
				Collect(child.gameObject, found);
			}
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/")) {
				string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
				foreach (GameObject go in Scene.Objects()) {
					if (go.transform.parent == null && go.name == parts[0] && go.activeInHierarchy) {
						Transform t = go.transform.Find(parts[1]);
						if (t != null && t.gameObject.activeInHierarchy) {
							return t.gameObject;
						}
					}
				}
				return null;
			}
			foreach (GameObject go in Scene.Objects()) {
				if (go.name == name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		/// <summary>
		/// A tag that no object carries gives an empty array here, and any string is accepted;
		/// Unity throws when the tag is not defined in the project's tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Scene.Objects()) {
				if (go.tag == tag && go.activeInHierarchy) {
					found.Add(go);
				}
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			Scene.Send(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Scene.Send(this, methodName, new object[] { value }, false);
		}

		public void SendMessageUpwards(string methodName)
		{
			SendMessageUpwards(methodName, null);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			bool received = false;
			object[] args = value == null ? null : new object[] { value };
			for (Transform t = transform; t != null; t = t.parent) {
				received |= Scene.Send(t.gameObject, methodName, args, true);
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName)
		{
			if (!Broadcast(this, methodName)) {
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		static bool Broadcast(GameObject go, string methodName)
		{
			if (!go.activeInHierarchy) {
				return false;
			}
			bool received = Scene.Send(go, methodName, null, true);
			foreach (Transform child in go.transform.children.ToArray()) {
				received |= Broadcast(child.gameObject, methodName);
			}
			return received;
		}
	}
}
