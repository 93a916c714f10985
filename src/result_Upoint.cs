/*
 * Runs the points award for a stage clear. Awake finds the stage settings and builds the
 * PlayerPrefs key for the stage's clear state, adding the mode to the key on music stages. Start
 * loads the award amounts for the selected stage, the saved point total and clear state, and the
 * result texts, then hides the share panel. OffTheTrack records at most one miss per instance.
 * Result awards points once, depending on whether the stage was cleared before and whether any
 * miss is recorded. It saves the totals and state, sets achievement and dialog flags, and shows
 * the share button. GoStageSelect leaves for the stage select scene once.
 */
using UnityEngine;
using UnityEngine.UI;

public class result_Upoint : MonoBehaviour {

	/// <summary>
	/// Upper bound applied by AddUpoint to the running total.
	/// </summary>
	private const int maxUpoint = 999999;

	/// <summary>
	/// Stays -1 until Start reads the selected stage.
	/// </summary>
	private int stageId = -1;
	private int Upoint;
	private int Miss;
	private int First_Clear_Upoint = 100;
	private int Clear_Upoint = 10;
	private int No_Miss_Clear_Upoint = 10;
	private bool NoMiss = true;
	private string noMissTxt = string.Empty;
	private string niceClearTxt = string.Empty;
	private string firstClearTxt = string.Empty;

	// ステージ設定
	private StageSettings stageSettings;
	// 特殊モード設定
	private MusicStageSettings musicStageSettings;
	private int musicMode;

	private string StageState;
	private int Stage_State_Lv; 
	
	private Text Upointtxt;
	private GameObject Upoint_txt;
	
	private Text FirstClearUpointtxt;
	private GameObject First_Clear_Upoint_txt;

	private Text ClearUpointtxt;
	private GameObject Clear_Upoint_txt;

	private Text NoMissClearUpointtxt;
	private GameObject No_Miss_Clear_Upoint_txt;


	bool result = false;
	private GameObject Star;
	private GameObject P;

	bool offTheTrackExec = false;

	bool isMusicStage = false;

	bool flurryCounted = false;
	string flurryKeyName = string.Empty;

	GameObject shareButtonPanel;

	bool exited = false;
	bool cleared = false;

	void Awake () {
		// ステージ設定オブジェクトを紐付け
		stageSettings = GameObject.FindGameObjectWithTag("GameController").GetComponent<StageSettings>();
		// GetComponent returns null when the controller has no MusicStageSettings, which marks the
		// stage as a normal one below.
		musicStageSettings = GameObject.FindGameObjectWithTag("GameController").GetComponent<MusicStageSettings>();

		// Shareボタンパネル
		shareButtonPanel = GameObject.Find("ShareButtonPanel");

		// Used as the analytics event name in Start, and with "_clear" appended once in Result.
		flurryKeyName = Application.loadedLevelName;

		// ステート読み込み
		StageState = "Stage_" + Application.loadedLevelName;
		// Miss読み込み
		Miss = PlayerPrefs.GetInt("Miss");

		if( musicStageSettings != null ){
			// 特殊モードでハイスコアを取得
			musicMode = musicStageSettings.GetSelectedMusicMode();
			// ステート読み込み
			StageState = "Stage_" + Application.loadedLevelName + "_" + musicMode;
			// 特殊モードはキーに「_modeid」を付与する
			flurryKeyName = flurryKeyName + "_" + musicMode;

			isMusicStage = true;
		}
	}

	void Start () {

		// Point amounts come from StageSettings on normal stages and from MusicStageSettings with
		// the current mode on music stages.
		if( !isMusicStage ){
			// 通常モードのポイント設定取得処理
			stageId = stageSettings.GetSelectedStageId();
			First_Clear_Upoint = stageSettings.GetFirstClearPoint(stageId);
			Clear_Upoint = stageSettings.GetClearPoint(stageId);
			No_Miss_Clear_Upoint = stageSettings.GetNoMissClearPoint(stageId);

		}else{
			// 特殊モードのポイント設定取得処理
			stageId = musicStageSettings.GetSelectedStageId();
			First_Clear_Upoint = musicStageSettings.GetFirstClearPoint(stageId, musicMode);
			Clear_Upoint = musicStageSettings.GetClearPoint(stageId, musicMode);
			No_Miss_Clear_Upoint = musicStageSettings.GetNoMissClearPoint(stageId, musicMode);
		}



		// ポイント読み込み
		Upoint = PlayerPrefs.GetInt("Upoint");

		//stage_stateをintで読み込む
		Stage_State_Lv = PlayerPrefs.GetInt(StageState);
		
		// テキスト系
		Upoint_txt = GameObject.Find("Upoint_txt");
		Upointtxt = Upoint_txt.GetComponent<Text>();
		Upointtxt.text = "×" + Upoint.ToString();


		First_Clear_Upoint_txt = GameObject.Find("First_Clear_Upoint_txt");
		FirstClearUpointtxt = First_Clear_Upoint_txt.GetComponent<Text>();
		// The three award labels start blank and are filled in by Result.
		FirstClearUpointtxt.text = " ";
		
		Clear_Upoint_txt = GameObject.Find("Clear_Upoint_txt");
		ClearUpointtxt = Clear_Upoint_txt.GetComponent<Text>();
		ClearUpointtxt.text = " ";
		
		No_Miss_Clear_Upoint_txt = GameObject.Find("No_Miss_Clear_Upoint_txt");
		NoMissClearUpointtxt = No_Miss_Clear_Upoint_txt.GetComponent<Text>();
		NoMissClearUpointtxt.text = " ";

		// Star and P are found by full hierarchy path; Result enables their Images to mark a clear
		// and a no-miss clear.
		Star = GameObject.Find("Game_Canvas/Upoint_base/First_Clear_Upoint_txt/Star");
		P = GameObject.Find("Game_Canvas/Upoint_base/No_Miss_Clear_Upoint_txt/P");

		// ボタンを非表示にしておく
		if(shareButtonPanel != null){ shareButtonPanel.SetActive(false); }

		// テキストのローカライズ処理
		this.SetLangText();

		FlurryManager.logEvent(flurryKeyName);
	}

	void SetLangText ()
	{
		noMissTxt = Localization.LocalizeLanguage.Get("stage:NoMiss");
		niceClearTxt = Localization.LocalizeLanguage.Get("stage:NiceClear");
		firstClearTxt = Localization.LocalizeLanguage.Get("stage:FirstClear");
	}


	//カウントダウン中に障害物にぶつかった時
	void OffTheTrack () {
		
		// Only the first call per instance counts, so repeated obstacle hits add one miss at most.
		if(offTheTrackExec){ return; }
	
		Miss ++;
		PlayerPrefs.SetInt("Miss",Miss);
		
		NoMiss = false;
		offTheTrackExec = true;
	}

	void AddUpoint (int point) {
		Upoint += point;
		// Clamps the total: 999950 plus 100 gives 999999.
		Upoint = Mathf.Min( Upoint, maxUpoint );
	}

	//ステージクリア時に操作を不可にしてクリアUoを計算して表示※カウントダウン完了までScoreによってクリアUが変わる
	void Result () {
		// The result flag makes the award run once even if Result is called again.
		if(result == false){
		
			//もし初めてクリアした時
			if(Stage_State_Lv <= 0){
				
				//かつノーミスの時
				if(Miss == 0){
					// First clear with no misses: with 100 and 10 as the amounts and 50 saved, the
					// total becomes 160 and the state 2.
					AddUpoint(First_Clear_Upoint);
					FirstClearUpointtxt.text = firstClearTxt + " +" + First_Clear_Upoint.ToString();
					AddUpoint(No_Miss_Clear_Upoint);
					Star.GetComponent<Image>().enabled = true;
					NoMissClearUpointtxt.text = noMissTxt + " +" + No_Miss_Clear_Upoint.ToString();
					P.GetComponent<Image>().enabled = true;
					Upointtxt.text = "×" + Upoint.ToString();
					PlayerPrefs.SetInt ("Upoint", Upoint);
					PlayerPrefs.SetInt(StageState,2);
					result = true;


					//続けてクリアする時に備えてデータを初期化しておす
					Miss = 0;
					PlayerPrefs.SetInt("Miss",Miss);
					
				}
				//初クリアでミスがある時
				if(Miss >= 1){
					AddUpoint(First_Clear_Upoint);
					FirstClearUpointtxt.text = firstClearTxt + " +" + First_Clear_Upoint.ToString();
					Upointtxt.text = "×" + Upoint.ToString();
					PlayerPrefs.SetInt ("Upoint", Upoint);
					Star.GetComponent<Image>().enabled = true;
					result = true;
					
				
					// Always true inside this branch, since the state was 0 or less; the state
					// becomes 1 and Miss is reset.
					if(Stage_State_Lv <= 1){
						PlayerPrefs.SetInt(StageState,1);
					
						//続けてクリアする時に備えてデータを初期化しておす
						Miss = 0;
						PlayerPrefs.SetInt("Miss",Miss);
						
					}
				}

				if( isMusicStage ){
					int currentExploreId = musicStageSettings.GetSelectedStageId();
					// Clear counts and achievements are recorded only in play mode, and stage id 0
					// unlocks no music achievement.
					if( musicStageSettings.IsPlayMode() ){
						GooglePlayGamesManager.Instance.IncrementClearedSpecialStageCount();
						if( currentExploreId != 0 ){
							// おまけ以外の場合は実績開放
							GooglePlayGamesManager.Instance.UnlockMusicAchievement(currentExploreId);
						}
					}
					// Clearing music stage id 2 sets ValuationDialog whether or not the mode is
					// play mode.
					if( currentExploreId == 2 ){
						// ステージを「探検すべダンジョン①」をクリアしていれば「お楽しみは必要ダイアログ」を出すようにしておく
						PlayerPrefs.SetInt("ValuationDialog", 1);
					}

				
				}else{
					// On normal stages FirstClearMove is always set; stage 0 also sets
					// FirstClearDialog and stage 10 sets ValuationDialog.
					GooglePlayGamesManager.Instance.IncrementClearedStageCount();

					PlayerPrefs.SetInt ("FirstClearMove", 1);
					if( stageId == 0 ){
						PlayerPrefs.SetInt ("FirstClearDialog", 1);
					}
					if( stageId == 10){
						PlayerPrefs.SetInt ("ValuationDialog", 1);
					}
				}


			}

			//過去にクリア済みだった時
			if(Stage_State_Lv >= 1){
				
				//かつノーミスの時
				if(Miss == 0){
					// Reached only when the stage was cleared before this load. Stage_State_Lv
					// still holds the value read in Start and is not updated by the first-clear
					// branch above, so a first clear never also earns Clear_Upoint.
					AddUpoint(Clear_Upoint);
					ClearUpointtxt.text = niceClearTxt + " +" + Clear_Upoint.ToString();
					AddUpoint(No_Miss_Clear_Upoint);
					Upointtxt.text = "×" + Upoint.ToString();
					Star.GetComponent<Image>().enabled = true;
					NoMissClearUpointtxt.text = noMissTxt + " +" + No_Miss_Clear_Upoint.ToString();
					P.GetComponent<Image>().enabled = true;
					PlayerPrefs.SetInt ("Upoint", Upoint);
					// A no-miss repeat clear raises the state to 2; a repeat clear with misses
					// leaves the saved state unchanged.
					PlayerPrefs.SetInt(StageState,2);
					result = true;


					//続けてクリアする時に備えてデータを初期化しておす
					Miss = 0;
					PlayerPrefs.SetInt("Miss",Miss);
					
				}
				//ナイスクリアでミスがある時
				if(Miss >= 1){
					// A repeat clear with misses earns only Clear_Upoint and shows no P mark.
					AddUpoint(Clear_Upoint);
					ClearUpointtxt.text = niceClearTxt + " +" + Clear_Upoint.ToString();
					Upointtxt.text = "×" + Upoint.ToString();
					Star.GetComponent<Image>().enabled = true;
					PlayerPrefs.SetInt ("Upoint", Upoint);
					result = true;

					//続けてクリアする時に備えてデータを初期化しておす
					Miss = 0;
					PlayerPrefs.SetInt("Miss",Miss);
				}
			}

			// Flurryイベント
			if( !flurryCounted ){
				// flurryCounted keeps the clear event to a single log per instance.
				FlurryManager.logEvent(flurryKeyName + "_clear");
				flurryCounted = true;
			}

			// Twitterボタンを表示する
			if( !isMusicStage || (isMusicStage && musicStageSettings.IsPlayMode()) ){
				// The share button appears on normal stages, and on music stages only in play
				// mode.
				ShowSocialShareButton();
			}
			
			// クリア処理済
			cleared = true;
		}
	}

	public void GoStageSelect () {
		// exited blocks repeated presses from starting the scene load and the ad count again.
		if( !exited ){
			SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
			// The scene loads through FadeManager with a 1.5 second fade.
			FadeManager.Instance.LoadLevel("sgage_select",1.5f);
			SoundManager.Instance.StopBGM();
			AdManager.Instance.CountUp();
			exited = true;
		}
	}



	void ShowSocialShareButton () {
		// Nothing is shown when the panel is absent or a gamepad is enabled.
		if(shareButtonPanel == null){ return; }

		// ゲームパッドが有線接続中の時は非表示
		if(InputManager.IsEnableGamePad()){ return; }

		shareButtonPanel.SetActive(true);

		// The panel must contain children named ShareButton, ShareButtonText and TwitterButton,
		// each with an Animator that has a "Show" trigger.
		Animator mainButtonAnimator = shareButtonPanel.transform.Find("ShareButton").GetComponent<Animator>();
		Animator mainButtonTextAnimator = shareButtonPanel.transform.Find("ShareButtonText").GetComponent<Animator>();
		mainButtonAnimator.SetTrigger("Show");
		mainButtonTextAnimator.SetTrigger("Show");


		Animator twitterAnimator = shareButtonPanel.transform.Find("TwitterButton").GetComponent<Animator>();
		twitterAnimator.SetTrigger("Show");
	}

	// クリア処理済みか
	public bool IsCleared ()
	{
		// Becomes true at the end of the first Result run.
		return cleared;
	}
}
