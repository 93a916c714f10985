/*
 * Takes a password that unlocks the extra stage through SystemManager. Open does nothing once the
 * stage is unlocked. A wrong entry only changes the message. A right one unlocks the stage,
 * removes Cancel and centres OK, so the next OK press takes the already-unlocked branch and
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;

//裏モード追加ダイアログ
public class ExtraFormDialog : MonoBehaviour {
	private const string PASSWORD = "limitbreak";

	private Animator dialogAnimator;
	private Text dialogText;
	private bool opened;

	//初期化
	void Awake () {
		this.dialogAnimator = this.transform.Find ("DialogFrameImage").GetComponent<Animator> ();
		this.dialogText = this.transform.Find ("DialogText").GetComponent<Text> ();
	}

	// Use this for initialization
	void Start () {
		this.gameObject.SetActive (false);
	}

	//ダイアログを開く		
	public void Open() {
		if (SystemManager.Instance.IsEnabledExtraStage ()) {
			return;
		}
		
		this.gameObject.SetActive (true);
		this.dialogAnimator.SetTrigger ("PushButton");
		this.opened = true;
		
		this.dialogText.text = "パスワードを入力してください";
	}

	//ダイアログを閉じる		
	public void Close() {
		this.gameObject.SetActive (false);
		this.opened = false;
	}

	public void OnTouchOk() {
		if (SystemManager.Instance.IsEnabledExtraStage ()) {
			this.Close ();
			return;
		}

		var password = this.transform.Find ("InputField").GetComponent<InputField>().text;
		if (password == PASSWORD) {
			// パスワードが正しい場合
			this.dialogText.text = "パスワードを受け付けました！";
			SystemManager.Instance.SetEnabledExtraStage ();
			this.transform.Find ("CancelButton").gameObject.SetActive (false);
			var okButton = this.transform.Find ("OKButton").GetComponent<RectTransform>();
			// Sets x to 0 and keeps y, which centres the lone OK button horizontally on its
			// anchor.
			okButton.anchoredPosition = new Vector2 (0, okButton.anchoredPosition.y);
		} else {
			// パスワードが違う場合
			this.dialogText.text = "パスワードが違います";
			
		}
	}

	public void OnTouchCancel() {
		this.Close ();
	}

	public bool IsOpened() {
		return this.opened;
	}
}
