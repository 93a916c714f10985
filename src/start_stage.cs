using UnityEngine;

/// <summary>
/// The script of the start scenes, which stage select, the tutorials and a miss load: it loads
/// the stage that its scene's name carries, start_07 loading 07 and start_EX loading EX.
/// </summary>
public class start_stage : MonoBehaviour {

	void Start () {
		FadeManager.Instance.LoadLevel(Application.loadedLevelName.Substring("start_".Length), 1.0f);
	}
}
