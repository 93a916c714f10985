/*
 * Opens or closes the scene's TitleBackDialog, found by tag, on a cancel push. locked makes each
 * push act once until ReleaseCancel reports the release.
 */
using UnityEngine;

public class BackButtonOpening : MonoBehaviour {

	// タイトルダイアログ
	private TitleBackDialog titleBackDialog;

	// キーダウンロック
	private bool locked = false;
	
	void Awake(){
		GameObject target = GameObject.FindGameObjectWithTag("TitleBackDialog");
		if (target != null) {
			titleBackDialog = target.GetComponent<TitleBackDialog>();
		}
	}
	
	void OnGUI () {
		
		// ダイアログが存在しない場合は何もしない
		if (titleBackDialog == null) {
			return;
		}

        // OnGUI can run several times per frame, so locked keeps a later call from acting on the
        // same push again.
        if (!locked) {
			
			// ダイアログが閉じている場合は開く
			if (!titleBackDialog.IsOpened() && InputManager.PushCancel ()) {
				titleBackDialog.Open();
				locked = true;
			}
			// ダイアログが開いている場合は閉じる
			else if (titleBackDialog.IsOpened() && InputManager.PushCancel ()) {
				titleBackDialog.Close();
				locked = true;
			}
		}
		
		// ダイアログが閉じているか開いている場合はリリース
		if (InputManager.ReleaseCancel ()) {
			locked = false;
		}
	}
}
