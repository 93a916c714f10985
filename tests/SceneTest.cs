using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts on an empty engine and builds the scene objects that the scripts
/// look up, as the game's scenes would hold them.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
	}

	protected static GameObject Make(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		if (tag != null) {
			go.tag = tag;
		}
		return go;
	}

	/// <summary>An object with a renderer, shown or hidden.</summary>
	protected static GameObject Shape(string name, GameObject parent = null, bool shown = false)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Renderer>().enabled = shown;
		return go;
	}

	protected static bool Shown(GameObject go, string path)
	{
		return go.transform.Find(path).gameObject.renderer.enabled;
	}
}
