using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// ゲームパッド入力のオープニング用スクリプト
/// </summary>
public class GamePadInputOpening : MonoBehaviour {

		/// <summary>
		/// カーソル番号
		/// </summary>
		enum CursorId {
				/// <summary>
				/// None is the start state. It has no visible mark, and the cursor can land on it
				/// again.
				/// </summary>
				None = 0, // 未初期化
				Back = 1, // 戻る
				Count, // カーソル数					
		};

		/// <summary>
		/// 現在選ばれているカーソル_
		/// </summary>
		CursorId currentCursor;
		
		
		/// <summary>
		/// Selection mark for Back. It is looked up in Awake and needs an Animator and an Image.
		/// </summary>
		GameObject backMark;
		
		// オープニングダイアログを開いているかどうか
		bool openDialog = false;

		// ゲームパッドの有無
		bool enableGamePad=false;
		void Awake () {


		backMark = GameObject.Find ("TV_select_mark");

		}
		

		void Start () {
			// Without a gamepad this component stays idle, because Update returns early.
			enableGamePad = InputManager.IsEnableGamePad();
			if (!enableGamePad) { 
					return;
			}
			
			currentCursor = CursorId.None;
		}
		
		// Update is called once per frame
		void Update () {
				if(!enableGamePad)
			{
					return;
			}

				if(!openDialog)
				{
					// オープニングダイアログを開いていない
					ProcessNormal();
				}
				else
				{
					// オープニングダイアログが開いている
					ProcessOpenedDialog();
				}
		}
		


		/// <summary>
		/// 通常の処理
		/// </summary>		
		void ProcessNormal()
		{
						// Up moves the cursor backward, Down moves it forward, and both wrap over
						// Count, which is 2.
						if (Input.GetButtonDown ("Up")) {
								// カーソルを替える
								InActivateCursor (currentCursor);
				
								// カーソルをひとつ前に移動します
								currentCursor = (CursorId)(((int)currentCursor - 1) % (int)CursorId.Count);
								// In C#, % keeps the sign of the dividend. So from None, (0 - 1) %
								// 2 is -1, and adding Count gives 1 (Back). From Back, Up gives 0
								// (None).
								currentCursor = (CursorId)((int)currentCursor < 0
					? (int)currentCursor + (int)CursorId.Count
					: (int)currentCursor);
				
								// 有効カーソルにする
				ActivateCursor (currentCursor);
		} else if (Input.GetButtonDown ("Down")) {
								// カーソルを替える
								InActivateCursor (currentCursor);
				
								// カーソルをひとつ次に移動します
								currentCursor = (CursorId)(((int)currentCursor + 1) % (int)CursorId.Count);
				
				// 有効カーソルにする
				ActivateCursor(currentCursor);
		}
		
				// Submit runs only when the cursor is on Back. On None it does nothing.
				if (Input.GetButtonDown ("Submit")) {
						switch (currentCursor) {
						case CursorId.Back:
								// OpeningCamera on the main camera receives it and fades to stage
								// select.
								Camera.main.SendMessage ("ReturntoSelect");
								break;
			}
		}
		
		// ダイアログを開いているかチェック
		if (GameObject.FindGameObjectWithTag ("PauseDialog")) {
						// ダイアログを開いているので、フラグをたてる
						openDialog = true;
						// While the pause dialog is open, the mark is hidden. ProcessOpenedDialog
						// shows it again when the dialog closes.
						InActivateCursor(currentCursor);
						return;
				}
		}
		
		
		/// <summary>
		/// オープニングダイアログ表示中の処理
		/// </summary>
		void ProcessOpenedDialog()
		{
				// Submit or cancel is taken to close the dialog. The cursor is restored as it was
				// before the dialog opened.
				if (Input.GetButtonDown ("Submit") || InputManager.PushCancel ()) {
						openDialog = false;
			ActivateCursor(currentCursor);
		}
	}
	


		/// <summary>
		/// 指定したカーソルを有効にする
		/// </summary>
		/// <param name="current">カーソル位置</param>
		void ActivateCursor (CursorId current)
		{
				switch (current) {
				case CursorId.Back:
						// Clears the selected state and resets the animation before the mark is
						// shown again.
						backMark.GetComponent<Animator> ().SetBool ("Selected", false);
						backMark.GetComponent<Animator> ().SetTrigger ("Reset");
						backMark.GetComponent<Image> ().enabled = true;
						break;
				}
		}
		
		/// <summary>
		/// 指定したカーソルを無効にする
		/// </summary>
		/// <param name="current">カーソル位置</param>
		void InActivateCursor (CursorId current)
		{
				switch (current) {
				case CursorId.Back:backMark.GetComponent<Image> ().enabled = false; 
						break;
		}
		}
		
		/// <summary>
		/// 指定したカーソルを選択状態にする
		/// </summary>
		/// <param name="current">カーソル位置</param>
		void SelectCursor (CursorId current)
		{
				switch (current) {
				case CursorId.Back:
						backMark.GetComponent<Animator> ().SetBool ("Selected", true);
						break;
				}
				
		}
}
