/*
 * Opens or closes the ExitDialog, found by tag, on a cancel push; locked makes each push act once
 * until ReleaseCancel reports the release.
 */
using UnityEngine;

public class BackButtonTitle : MonoBehaviour {

	// エグジットダイアログ
	private ExitDialog exitDialog;

	// キーダウンロック
	private bool locked = false;

    void Awake(){
		exitDialog = GameObject.FindGameObjectWithTag("ExitDialog").GetComponent<ExitDialog>();
	}

	void OnGUI () {
		
		// ロック中でなければ受け付ける
		if (!locked) {
			
			// ダイアログが閉じている場合は開く
			if (!exitDialog.IsOpened() && InputManager.PushCancel ()) {
				exitDialog.Open();
				locked = true;
			}
			// ダイアログが開いている場合は閉じる
			else if (exitDialog.IsOpened() && InputManager.PushCancel ()) {
				exitDialog.Close();
				locked = true;
			}
		}
		
		// ダイアログが閉じているか開いている場合はリリース
		if (InputManager.ReleaseCancel ()) {
			locked = false;
		}
	}
	
	// ロック設定
	public void SetLocked(bool flag){
		// The same flag serves the press latch, so a lock set here is cleared by the next
		// ReleaseCancel.
		locked = flag;
	}
}
