// Stand-in for the Unity engine's player loop: the one scene, component lifecycle, Instantiate,
// Destroy, message dispatch by name and scene loads. The host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> pending = new List<Object>();
		static readonly List<KeyValuePair<float, Object>> timed = new List<KeyValuePair<float, Object>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static void Add(GameObject go)
		{
			objects.Add(go);
		}

		internal static GameObject[] Objects()
		{
			return objects.ToArray();
		}

		internal static Type FindType(string className)
		{
			Type found;
			if (types.TryGetValue(className, out found)) {
				return found;
			}
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				Type[] all;
				try {
					all = assembly.GetTypes();
				} catch (ReflectionTypeLoadException e) {
					all = e.Types.Where(t => t != null).ToArray();
				}
				foreach (Type type in all) {
					if (type.Name == className && typeof(Component).IsAssignableFrom(type)) {
						types[className] = type;
						return type;
					}
				}
			}
			return null;
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) {
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				found = t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod);
				if (found != null) {
					break;
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls the named method, of any access, with no argument or the one given.</summary>
		internal static bool Call(Component c, string name, object[] args)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) {
				return false;
			}
			object[] pass = null;
			if (m.GetParameters().Length == 1) {
				if (args == null) {
					Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": it requires 1 parameter");
					return true;
				}
				pass = args;
			}
			try {
				m.Invoke(c, pass);
			} catch (TargetInvocationException e) {
				// As in Unity, a script's exception is logged and the loop goes on.
				Debug.LogError(c.GetType().Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		internal static bool Send(GameObject go, string name, object[] args, bool quiet)
		{
			bool received = false;
			if (go.activeInHierarchy) {
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour && !c.destroyed) {
						received |= Call(c, name, args);
					}
				}
			}
			if (!received && !quiet) {
				Debug.LogError("SendMessage " + name + " has no receiver!");
			}
			return received;
		}

		internal static void AwakeComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.awoken && !mb.destroyed) {
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy || go.destroyed) {
				return;
			}
			foreach (Component c in go.components.ToArray()) {
				AwakeComponent(c);
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				AwakeTree(child.gameObject);
			}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects) {
				if (go.activeInHierarchy) {
					list.AddRange(go.components.OfType<MonoBehaviour>());
				}
			}
			return list;
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy;
		}

		/// <summary>One frame of the player loop.</summary>
		internal static void Frame(float dt)
		{
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (KeyValuePair<float, Object> entry in timed.ToArray()) {
				if (entry.Key <= Time.time) {
					timed.Remove(entry);
					pending.Add(entry.Value);
				}
			}
			foreach (MonoBehaviour mb in Running()) {
				if (Live(mb) && !mb.started) {
					mb.started = true;
					Call(mb, "Start", null);
				}
			}
			// OnGUI is called once a frame here, where Unity may call it several times a frame,
			// once for each GUI event.
			foreach (string message in new string[] { "Update", "LateUpdate", "OnGUI" }) {
				foreach (MonoBehaviour mb in Running()) {
					if (Live(mb) && mb.started) {
						Call(mb, message, null);
					}
				}
			}
			EndFrame();
			Input.EndFrame();
		}

		static void EndFrame()
		{
			if (Application.pendingScreenshot != null) {
				// The screenshot is written as an empty file, where Unity writes a PNG image of
				// the frame.
				System.IO.File.WriteAllBytes(System.IO.Path.Combine(Application.persistentDataPath, Application.pendingScreenshot), new byte[0]);
				Application.pendingScreenshot = null;
			}
			while (pending.Count > 0) {
				Object obj = pending[0];
				pending.RemoveAt(0);
				DestroyNow(obj);
			}
			string level = Application.pendingLevel;
			if (level != null) {
				Application.pendingLevel = null;
				Application.isLoadingLevel = true;
				foreach (GameObject go in objects.ToArray()) {
					if (go.transform.parent == null && !go.keepOnLoad) {
						DestroyNow(go);
					}
				}
				Application.loadedLevelName = level;
				Action build;
				// A name with no entry in Host.Scenes still destroys the root objects and becomes
				// loadedLevelName, where Unity logs an error and keeps the current scene.
				if (Host.Scenes.TryGetValue(level, out build)) {
					build();
				}
				Application.isLoadingLevel = false;
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) {
				return;
			}
			if (t > 0f) {
				timed.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
			} else if (!pending.Contains(obj)) {
				pending.Add(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) {
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray()) {
					DestroyNow(child.gameObject);
				}
				go.destroyed = true;
				foreach (Component c in go.components.ToArray()) {
					DestroyNow(c);
				}
				if (go.transform.parent != null) {
					go.transform.parent.children.Remove(go.transform);
				}
				objects.Remove(go);
				return;
			}
			Component component = obj as Component;
			if (component is Transform && !component.gameObject.destroyed) {
				DestroyNow(component.gameObject);
				return;
			}
			MonoBehaviour mb = component as MonoBehaviour;
			if (mb != null && mb.awoken) {
				Call(mb, "OnDestroy", null);
			}
			obj.destroyed = true;
			if (component != null && !(component is Transform)) {
				component.gameObject.components.Remove(component);
			}
		}

		/// <summary>Empties the scene and every pending destroy or load.</summary>
		internal static void Clear()
		{
			pending.Clear();
			timed.Clear();
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null) {
					DestroyNow(go);
				}
			}
			objects.Clear();
			Application.pendingLevel = null;
		}

		/// <summary>
		/// Copies a GameObject with its children and components, as Unity does: a new instance of
		/// each script gets the original's public and [SerializeField] fields, and references into
		/// the copied tree point at the copy.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Object made in map.Values) {
				Remap(made, map);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			AwakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			go.tag = source.tag;
			if (!source.activeSelf) {
				go.SetActive(false);
			}
			RectTransform rect = source.transform as RectTransform;
			if (rect != null) {
				go.Attach(new RectTransform());
				((RectTransform)go.transform).anchoredPosition = rect.anchoredPosition;
			}
			map[source.transform] = go.transform;
			if (parent != null) {
				go.transform.parent = parent;
			}
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) {
					continue;
				}
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				CopyFields(c, made);
				go.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) {
				CopyTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		static IEnumerable<FieldInfo> Serialized(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly)) {
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && Serializable(f.FieldType)) {
						yield return f;
					}
				}
			}
		}

		static bool Serializable(Type type)
		{
			if (type.IsArray) {
				return Serializable(type.GetElementType());
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				return Serializable(type.GetGenericArguments()[0]);
			}
			// Fields of the game's own [Serializable] classes and structs fail this test and are
			// not copied, so a clone keeps their initial values, where Unity's Instantiate copies
			// them.
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
				|| (type.IsValueType && type.Namespace == "UnityEngine");
		}

		static void CopyFields(Component source, Component target)
		{
			foreach (FieldInfo f in Serialized(source.GetType())) {
				object value = f.GetValue(source);
				IList list = value as IList;
				if (list != null) {
					IList copy = value is Array ? (IList)Array.CreateInstance(f.FieldType.GetElementType(), list.Count) : (IList)Activator.CreateInstance(f.FieldType);
					for (int i = 0; i < list.Count; i++) {
						if (copy is Array) {
							copy[i] = list[i];
						} else {
							copy.Add(list[i]);
						}
					}
					value = copy;
				}
				f.SetValue(target, value);
			}
		}

		static void Remap(Object made, Dictionary<Object, Object> map)
		{
			if (!(made is Component) || made is Transform) {
				return;
			}
			foreach (FieldInfo f in Serialized(made.GetType())) {
				object value = f.GetValue(made);
				IList list = value as IList;
				if (list != null) {
					for (int i = 0; i < list.Count; i++) {
						Object item = list[i] as Object;
						Object to;
						if ((object)item != null && map.TryGetValue(item, out to)) {
							list[i] = to;
						}
					}
				} else {
					Object item = value as Object;
					Object to;
					if ((object)item != null && map.TryGetValue(item, out to)) {
						f.SetValue(made, to);
					}
				}
			}
		}
	}
}
