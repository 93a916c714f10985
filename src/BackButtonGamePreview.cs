/*
 * Starts a one-second fade to nextSceneName on the first Escape press, and pushed then blocks
 * further loads from this component.
 */
using UnityEngine;

public class BackButtonGamePreview : MonoBehaviour {
	
	// キーダウンフラグ
	private bool pushed = false;
	private string nextSceneName = "sgage_select";
	private float fadeInterval = 1.0f;

	void OnGUI () {
	
		if (!pushed && Input.GetKeyDown (KeyCode.Escape)) {
			FadeManager.Instance.LoadLevel(nextSceneName, fadeInterval);
			pushed = true;
		}
	}
}
