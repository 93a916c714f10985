using UnityEngine;

public class BackButtonTutorial : MonoBehaviour {

	// ステージセレクトバックダイアログ
	private StageSelectBackDialog ssbDialog;

	// The tutorial page (TUT_00..05, TUT_SP) behind the dialog; each tutorial scene holds one.
	private TUT_Base page;
	
	// キーダウンロック
	private bool locked = false;

	void Awake(){
		// Needs an object named StageSelectBackDialog in the scene. Without it, GetComponent is
		// called on null and Awake throws.
		ssbDialog = GameObject.Find("StageSelectBackDialog").GetComponent<StageSelectBackDialog>();
		page = (TUT_Base)FindObjectOfType(typeof(TUT_Base));
	}
	
	void OnGUI () {
		
		// One open or close per press. The lock clears when cancel is released.
		if (!locked) {
			
			// ダイアログが閉じている場合は開く
			if (!ssbDialog.IsOpened() && InputManager.PushCancel ()) {
				ssbDialog.Open();
				locked = true;
			}
			// ダイアログが開いている場合は閉じる
			else if (ssbDialog.IsOpened() && InputManager.PushCancel ()) {
				ssbDialog.Close();
				locked = true;
			}
		}
		
		// ダイアログが閉じているか開いている場合はリリース
		if (InputManager.ReleaseCancel ()) {
			locked = false;
		}

		// While the dialog is open, a tap or Submit on it does not submit the page.
		page.SetLocked(ssbDialog.IsOpened());
	}
}
