/*
 * Fades back to the Title scene over one second on the first Escape press, unless SetLocked(true)
 * has blocked input; after one load, pushed ignores further presses.
 */
using UnityEngine;

public class BackButtonStageSelect : MonoBehaviour {

	// キーダウンフラグ
	private bool pushed = false;

	// ロック
	private bool locked = false;

	private string nextSceneName = "Title";
	private float fadeInterval = 1.0f;
	
	void OnGUI () {
		
		// ロック中は何もしない
		if (locked) {
			return;
		}
		
		if (!pushed && Input.GetKeyDown (KeyCode.Escape)) {
			FadeManager.Instance.LoadLevel(nextSceneName, fadeInterval);
			pushed = true;
		}
	}
	
	// ロック設定
	public void SetLocked(bool flag){
		locked = flag;
	}
}
