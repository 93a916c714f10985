/*
 * Toggles the scene's PauseDialog, found by tag in Awake, on a cancel push; keyDown latches so one
 * push toggles once until ReleaseCancel reports the release.
 */
using UnityEngine;

public class BackButtonGame : MonoBehaviour {

	// ポーズダイアログ
	private PauseDialog pauseDialog;
	
	// キーダウンロック
	private bool keyDown = false;
	
	void Awake(){
		GameObject target = GameObject.FindGameObjectWithTag("PauseDialog");
		if (target != null) {
			pauseDialog = target.GetComponent<PauseDialog>();
		}
	}
	
	void OnGUI () {
		
		// ポーズダイアログが存在しない場合は何もしない
		if (pauseDialog == null) {
			// Without a tagged dialog this component does nothing.
			return;
		}
		
		// ダイアログの開閉を切り替える
		if (!keyDown && InputManager.PushCancel ()) {
			pauseDialog.Toggle();
			keyDown = true;
		}
		
		// キーが離されたらリリース
		if (InputManager.ReleaseCancel ()) {
			keyDown = false;
		}
	}
}
