/*
 * Maps the player's x position on the stage select screen to a stage label and to play/challenge
 * button states. Each frame it reads the highest opened stage and the point total from
 * PlayerPrefs. Even rounded x values give stage x / 2, and odd ones leave everything as the last
 * even position set it. Positions past maxStagePos show the extra stage at extraStagePos or later
 * and a blank label in between.
 */
using UnityEngine;
using UnityEngine.UI;

public class printStageNum : MonoBehaviour {

	GameObject player;
	public float StageNum;
	Text StageNumtext;
	GameObject stage_num_txt;
	bool flg;
	int StageOpenStateNum;
	GameObject play_Button;
	GameObject open_Button;
	GameObject play_Button_Frame;
	int Upoint;
	float maxStagePos;
	float extraStagePos;
	/// <summary>
	/// Blink clock for the challenge button, counted down only while that button is shown with
	/// enough points. It is not reset when the player moves away.
	/// </summary>
	public float timer = 0.8f;


	void Start () {

		player = GameObject.FindGameObjectWithTag ("Player");
		stage_num_txt = GameObject.Find ("stage_num_txt");
		StageNumtext = stage_num_txt.GetComponent<Text> ();
		play_Button = GameObject.Find ("play_Button/Image");
		open_Button = GameObject.Find ("open_Button/Image");
		play_Button_Frame = GameObject.Find ("play_Button");
		maxStagePos = player.GetComponent<ChangeStage> ().GetMaxStagePos ();
		extraStagePos = player.GetComponent<ChangeStage> ().GetExtraStagePos ();
	}

	// ステージ番号などを更新
	void Update () {

		// GetInt returns 0 for a missing key, so with no save, stage 0 is open and stage 1 is the
		// one to challenge.
		StageOpenStateNum = PlayerPrefs.GetInt ("StageOpenStateNum");
		Upoint = PlayerPrefs.GetInt("Upoint");

		if (player.transform.position.x > maxStagePos) {
			if (player.transform.position.x >= extraStagePos) {
				StageNumtext.text = "STAGE_EX";

				//プレイボタンの表示
				play_Button.GetComponent<Image> ().enabled = true;
				play_Button_Frame.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 200f / 255f);

				//挑戦ボタンの非表示
				open_Button.GetComponent<Image> ().enabled = false;
			} else {
				// 次の章の始め終わり
				StageNumtext.text = string.Empty;
			}
		} 
		else {
			// Example: x = 6.2 rounds to 6, which is even, so the stage is 3. At x = 7 this block
			// is skipped.
			if (Mathf.RoundToInt (player.transform.position.x) % 2 == 0) {
				StageNum = Mathf.RoundToInt (player.transform.position.x) / 2;

				//ステージ番号表示
				if (StageNum <= 9) {
					// Stages 0 to 9 get a leading zero, so 3 shows as STAGE_03 and 12 as STAGE_12.
					StageNumtext.text = "STAGE_0" + StageNum;

					// 挑戦状況判定
					if (StageNum <= StageOpenStateNum) {
						StageNumtext.color = Color.white;
					}
					if (StageNum >= StageOpenStateNum + 1) {
						StageNumtext.color = new Color (0.3f, 0.3f, 0.3f, 0.8f);
					}
				} else {
					StageNumtext.text = "STAGE_" + StageNum;

					// 挑戦状況判定
					if (StageNum <= StageOpenStateNum) {
						StageNumtext.color = Color.white;
					}
					if (StageNum >= StageOpenStateNum + 1) {
						StageNumtext.color = new Color (0.3f, 0.3f, 0.3f, 0.8f);
					}
				}

				//プレイボタン、挑戦ボタン
				if (StageNum <= StageOpenStateNum) {
					//プレイボタンの表示
					play_Button.GetComponent<Image> ().enabled = true;
					play_Button_Frame.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 200f / 255f);

					//挑戦ボタンの非表示
					open_Button.GetComponent<Image> ().enabled = false;
				}
				// The stage right after the last opened one. It shows a dimmed challenge button in
				// place of play.
				if (StageNum == StageOpenStateNum + 1) {
					//プレイボタンの非表示
					play_Button.GetComponent<Image> ().enabled = false;
					play_Button_Frame.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);

					//挑戦ボタンの表示
					open_Button.GetComponent<Image> ().enabled = true;
					open_Button.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.3f);

					//チェック
					if (Upoint >= 100) {
						timer -= Time.deltaTime;
					
						if (timer >= 0.4f) {
							open_Button.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 255f / 255f);
						}
						if (timer <= 0.4f) {
							open_Button.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0.3f);
						}
						if (timer <= 0) {
							timer = 0.8f;
						}
					}
				}
				// Two or more stages beyond the opened one, neither button is shown.
				if (StageNum >= StageOpenStateNum + 2) {
					//プレイボタンの非表示
					play_Button.GetComponent<Image> ().enabled = false;
					play_Button_Frame.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);

					//挑戦ボタンの非表示
					open_Button.GetComponent<Image> ().enabled = false;
				}
			}
		}
	}
}
