/*
 * Shows a quit confirmation over the current screen. Start caches the two gamepad selection marks
 * and hides the dialog, so it must be shown through Open. Open plays the frame animation, sets the
 * localized text and, with a gamepad, shows the mark for the current cursor. While open, Update
 * moves that cursor with Left/Right and acts on Submit: OK quits the application, Cancel calls
 * Close. Close hides the dialog and the mark.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//終了ダイアログ
public class ExitDialog : MonoBehaviour {
	private enum CursorId {
		Ok,
		Cancel,
		Count
	}

	private Animator exitDialogAnimator;
	private bool opened;
	private bool enableGamePad;
	/// <summary>
	/// Open does not reset this, so a reopened dialog starts on whichever button was last
	/// highlighted.
	/// </summary>
	private CursorId currentCursor;
	private GameObject okMark;
	private GameObject cancelMark;
	

	//初期化
	void Awake () {
		this.exitDialogAnimator = this.transform.Find ("DialogFrameImage").GetComponent<Animator> ();
	}

	void Start () {
		this.enableGamePad = InputManager.IsEnableGamePad ();
		this.currentCursor = CursorId.Ok;
		// GameObject.Find only returns active objects, so both marks are looked up before the
		// dialog is hidden.
		this.okMark = GameObject.Find("Exit_OK_TV_select_mark");
		this.cancelMark = GameObject.Find("Exit_Cancel_TV_select_mark");

		this.gameObject.SetActive (false);
	}
	
	void Update () {
		if (!this.opened) {
			return;
		}

		// Read again on every frame, so a change in gamepad state while the dialog is open takes
		// effect on the next frame.
		this.enableGamePad = InputManager.IsEnableGamePad ();

		if (!this.enableGamePad) {
			return;
		}

		if(Input.GetButtonDown( "Left")) {
			InActivateCursor(currentCursor);
			// Steps left with wrap-around. C# % keeps the sign, so from Ok (0) this gives -1 % 2 =
			// -1, and the next line lifts that to -1 + 2 = 1, Cancel.
			currentCursor = (CursorId)(((int)currentCursor - 1) % (int)CursorId.Count);
			currentCursor = (currentCursor < 0 ? (CursorId)((int)currentCursor + (int)CursorId.Count) : currentCursor) ;
			ActivateCursor(currentCursor);
		} else if(Input.GetButtonDown("Right")) {
			InActivateCursor(currentCursor);
			// From Cancel (1), (1 + 1) % 2 = 0 wraps back to Ok.
			currentCursor = (CursorId)(((int)currentCursor + 1) % (int)CursorId.Count);
			ActivateCursor(currentCursor);
		}

		if (Input.GetButtonDown ("Submit")) {
			switch(this.currentCursor) {
			case CursorId.Ok:
				SelectCursor(currentCursor);
				this.OnTouchOk ();
				break;
				
			case CursorId.Cancel:
				SelectCursor(currentCursor);
				this.OnTouchCancel ();
				break;
				
			default:
				break;
			}
		}
	}

	// ゲームパッドでの選択状態処理
	private void ActivateCursor(CursorId current) {
		// Clearing Selected and firing Reset puts a mark that a Submit played as selected back
		// into its idle animation before it is shown again.
		if (current == CursorId.Ok) {
			this.okMark.GetComponent<Animator>().SetBool("Selected", false);
			this.okMark.GetComponent<Animator>().SetTrigger("Reset");
			this.okMark.GetComponent<Image>().enabled = true;
		} else if(current == CursorId.Cancel) {
			this.cancelMark.GetComponent<Animator>().SetBool("Selected", false);
			this.cancelMark.GetComponent<Animator>().SetTrigger("Reset");
			this.cancelMark.GetComponent<Image>().enabled = true;
		}
	}
	
	private void InActivateCursor(CursorId current) {
		if (current == CursorId.Ok) {
			this.okMark.GetComponent<Image>().enabled = false;
		} else if(current == CursorId.Cancel) {
			this.cancelMark.GetComponent<Image>().enabled = false;
		}
	}
	
	private void SelectCursor(CursorId current) {
		if (current == CursorId.Ok) {
			this.okMark.GetComponent<Animator>().SetBool("Selected", true);
		} else if(current == CursorId.Cancel) {
			this.cancelMark.GetComponent<Animator>().SetBool("Selected", true);
		}
	}

	public void Open() {
		this.gameObject.SetActive (true);
		this.exitDialogAnimator.SetTrigger ("PushButton");
		this.opened = true;
		
		this.transform.Find ("DialogText").GetComponent<Text> ().text = Localization.LocalizeLanguage.Get ("ExitDialog:Quite");

		this.enableGamePad = InputManager.IsEnableGamePad ();
		if (this.enableGamePad) {
			this.ActivateCursor(currentCursor);
		}
	}

	public void Close() {
		this.gameObject.SetActive (false);
		this.opened = false;

		// Whether a mark gets hidden depends on the gamepad flag that Update or Open last read.
		if (this.enableGamePad) {
			this.InActivateCursor(currentCursor);
		}
	}
	
	public void OnTouchOk() {
		Application.Quit ();
	}

	public void OnTouchCancel() {
		this.Close ();
	}

	public bool IsOpened() {
		return this.opened;
	}
}
