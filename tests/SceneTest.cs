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

	/// <summary>
	/// Stage marker mg_NN 2 units apart on x, closed, with its parts' renderers as a scene holds
	/// them; stage 0 carries the First variant.
	/// </summary>
	protected static GameObject StageMarker(GameObject markers, int id)
	{
		GameObject mark = Make(string.Format("mg_{0:00}", id), markers);
		mark.SetActive(false);
		mark.transform.position = new Vector3(id * 2, 0, 0);
		if (id > 0) {
			Shape("close", mark, true);
			Shape("Upoint_100", mark);
		}
		Shape("middle", mark, id == 0);
		GameObject cube = Make("Cube", mark);
		Shape("middle_arm", cube, id == 0);
		Shape("open", mark);
		Shape("star", mark);
		Shape("P", mark);
		if (id == 0) {
			mark.AddComponent<OpenStageEffectExFirst>().stageId = id;
		} else {
			mark.AddComponent<OpenStageEffectEx>().stageId = id;
		}
		mark.SetActive(true);
		return mark;
	}
}
