using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rewarded-ad dialog of stage select. Open shows the Upoint that AdRewardManager offers for the
/// player's progress; OK plays the ad, and once it has been watched the points are added to Upoint
/// and AdRewardManager raises the next reward and starts its cooldown. Cancel closes it.
/// </summary>
public class AdRewardDialog : MonoBehaviour {
	private const int MAX_UPOINT = 999999;

	private Animator dialogAnimator;
	private Text dialogText;
	private bool playing;

	//初期化
	void Awake () {
		this.dialogAnimator = this.transform.Find ("DialogFrameImage").GetComponent<Animator> ();
		this.dialogText = this.transform.Find ("DialogText").GetComponent<Text> ();
	}

	void Start () {
		// ToSpecialStage and GamePadInputStageSelect find this object by name while it is active,
		// so it hides itself only here.
		this.gameObject.SetActive (false);
	}

	//ダイアログを開く
	public void Open() {
		this.gameObject.SetActive (true);
		this.dialogAnimator.SetTrigger ("PushButton");

		int gainPoint = AdRewardManager.Instance.GetGainPoint (this.GetStageProgress ());
		this.dialogText.text = "×" + gainPoint.ToString ();
	}

	//ダイアログを閉じる
	public void Close() {
		this.gameObject.SetActive (false);
	}

	public void OnTouchOk() {
		// One ad at a time: a second OK before the result arrives does nothing.
		if (this.playing) {
			return;
		}

		this.Close ();
		// With no ad ready this returns false and no result ever comes.
		this.playing = AdRewardManager.Instance.PlayAd (this.OnCompletePlayAd);
	}

	public void OnTouchCancel() {
		this.Close ();
	}

	// 広告再生結果
	private void OnCompletePlayAd(bool success) {
		this.playing = false;

		if (!success) {
			return;
		}

		int stageProgress = this.GetStageProgress ();
		int gainPoint = AdRewardManager.Instance.GetGainPoint (stageProgress);

		int upoint = PlayerPrefs.GetInt ("Upoint");
		upoint = Mathf.Min (upoint + gainPoint, MAX_UPOINT);
		PlayerPrefs.SetInt ("Upoint", upoint);

		GameObject upointTxt = GameObject.Find ("Upoint_txt");
		if (upointTxt != null) {
			upointTxt.GetComponent<Text> ().text = "×" + upoint.ToString ();
		}

		// 次回の獲得ポイントと再装填時間を更新
		AdRewardManager.Instance.UpdateGainPoint (stageProgress);
	}

	// ステージ進捗 (開放済みの通常ステージ)
	private int GetStageProgress() {
		return PlayerPrefs.GetInt ("StageOpenStateNum");
	}
}
