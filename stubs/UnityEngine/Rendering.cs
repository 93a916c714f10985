// Stand-in for the Unity engine's rendering and animation components. Nothing is drawn: they hold the
// values that the code sets, and the tests read them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material ownMaterial;

		public Material material {
			get {
				if (ownMaterial == null) {
					ownMaterial = new Material();
				}
				return ownMaterial;
			}
			set { ownMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public class Camera : Behaviour
	{
		public bool hdr;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) {
						return c;
					}
				}
				return null;
			}
		}

		public static Camera mainCamera {
			get { return main; }
		}
	}

	public sealed class GUISkin : Object
	{
	}

	public class RuntimeAnimatorController : Object
	{
	}

	/// <summary>
	/// Keeps its parameters; there is no state machine. A trigger stays set, so GetBool reads true
	/// for it, as Unity's does until a transition takes it.
	/// </summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}

		public bool GetBool(string name)
		{
			bool value;
			return parameters.TryGetValue(name, out value) && value;
		}
	}
}
