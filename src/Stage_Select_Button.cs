/*
 * Runs the stage-select screen. Start loads saved Upoint, StageOpenStateNum and the last selected
 * position; a stage id is the player's x divided by stageDist, rounded. StageSelectButton either
 * loads that stage, spends 100 Upoint to start unlocking the next one, or cuts a running unlock
 * effect short. Update counts the shown Upoint toward the real value and enables input and dialogs
 * after clearShowInterval. After a first clear it plays the mark animation and an optional
 * auto-move. AnimeFix arrives when the unlock animation ends and commits the new open count.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Stage_Select_Button : MonoBehaviour
{
	/// <summary>
	/// starttimer starts at 1.5 and keeps falling, so the first-clear dialog waits until it passes
	/// -2, which is 3.5 seconds after start.
	/// </summary>
	const float clearShowInterval = 1.5f;
	const float firstClearDialogInterval = 2f;

	/// <summary>
	/// tutorialSceneName is empty for stages that have no tutorial scene.
	/// </summary>
	struct StageData
	{
		public string sceneName;
		public string tutorialSceneName;
		public float fadeInterval;

		public StageData(string name, string tsName, float interval)
		{
			sceneName = name;
			tutorialSceneName = tsName;
			fadeInterval = interval;
		}
	}

	private	GameObject			 	player;
	private int 					Upoint;
	private Text					Upointtxt;
	private GameObject				Upoint_txt;
 	/// <summary>
 	/// Always a multiple of stageDist when written by SaveCurrentPlayerPos.
 	/// </summary>
 	private float 					SelectLustStage;
	/// <summary>
	/// Ids 0 through this value are playable; this value + 1 is the one that can be bought.
	/// </summary>
	private int 					StageOpenStateNum;
	private bool					selectActive = true;
	/// <summary>
	/// kaishi turns true at 0, and later steps compare against negative values; ShortenOpenEffect
	/// resets it to 0.
	/// </summary>
	private float					starttimer = clearShowInterval;  
	private GameObject				mg_stages;
	private bool					kaishi = false;
	/// <summary>
	/// The value on screen, stepped by 1 per frame toward Upoint.
	/// </summary>
	private int						UpointBefore;
	private Dictionary<int, StageData> stageDataList;  
	private GameObject 				gameController;
	private bool					autoMove = false;
	private bool					markAnim = false;
	private ChangeStage				changeStage;
	private bool					firstDialog = false;
	private bool					firstClearDialog = false;
	private bool					firstMusicStageEmptyDialog = false;
	private bool					firstSpecialStageDialog = false;
	private bool					firstMusicStageDialog = false;
	private bool					firstEndlessStageDialog = false;
	private bool					valuationDialog = false;
	private bool					alreadyOpenedDialog = false;
	private ToSpecialStage			toSpecial;
	private StageSettings			stageSettings;
	/// <summary>
	/// True from a purchase until the effect is shortened; while it is true, the next press
	/// shortens the effect instead of selecting.
	/// </summary>
	private bool					showingOpenStageEffect = false;
	/// <summary>
	/// Distance in x between neighbouring markers; for example, x 5.2 gives floor(2.6 + 0.5) = 3.
	/// </summary>
	private float					stageDist = 2f;
	private float					extraStagePos;
	private int						extraStageIdOffset;
	
	void Start ()
	{  
		Upoint				= PlayerPrefs.GetInt("Upoint");
		UpointBefore 		= Upoint;
		SelectLustStage		= PlayerPrefs.GetFloat("SelectLustStage");
		StageOpenStateNum	= PlayerPrefs.GetInt("StageOpenStateNum");
		
		player 				= GameObject.FindGameObjectWithTag("Player");
		
		Upoint_txt = GameObject.Find("Upoint_txt");
		Upointtxt				= Upoint_txt.GetComponent<Text>();
		Upointtxt.text = "×" + Upoint.ToString();
		
		SoundManager.Instance.PlayBGM (SoundManager.BGMMelodyID.Select);
		
		mg_stages				= GameObject.Find("mg_stages");
		
		// ステージ情報
		stageDataList = new Dictionary<int, StageData>();
		_CreateStageDataList();

		gameController = GameObject.FindGameObjectWithTag("GameController");
		changeStage = player.GetComponent<ChangeStage>();
		toSpecial = gameController.GetComponent<ToSpecialStage>();
		stageSettings = gameController.GetComponent<StageSettings> ();
		
		extraStagePos = changeStage.GetExtraStagePos();
		extraStageIdOffset = stageSettings.GetExtraStageIdOffset();

		// The default of 1 shows this dialog on a fresh save; OpenFirstDialog stores 0.
		if (PlayerPrefs.GetInt("FirstDialog", 1) == 1) {
			firstDialog = true;
		}
		
		if (PlayerPrefs.GetInt("FirstClearDialog", 0) == 1) {
			firstClearDialog = true;
		}

		string firstStageKey = "Stage_00";
		// A save that already has stage 00 progress but no flag gets 1; the dialog later stores 2,
		// so the == 1 check below stays false afterwards.
		if (PlayerPrefs.GetInt(firstStageKey) > 0 && PlayerPrefs.GetInt("FirstMusicStageEmptyDialog", 0) == 0) {
			PlayerPrefs.SetInt("FirstMusicStageEmptyDialog", 1);
		}
		
		if (PlayerPrefs.GetInt("FirstMusicStageEmptyDialog", 0) == 1) {
			firstMusicStageEmptyDialog = true;
		}

		if (PlayerPrefs.GetInt("ValuationDialog", 0) == 1)
		{
			valuationDialog = true;
		}
		
		bool isFirstClearMove = (PlayerPrefs.GetInt("FirstClearMove", 0) == 1);
		// Rounds the saved position to an id; for example, 6.0 / 2 + 0.5 = 3.5 floors to 3.
		int stageId = Mathf.FloorToInt(SelectLustStage / stageDist + 0.5f);
		
		if (isFirstClearMove) {
			// The list holds 77 entries (0–75 and 100), so Count - 2 is 75; there is no auto-move
			// from stage 75 or from anything but the highest open stage.
			if (stageId == StageOpenStateNum && stageId != stageDataList.Count - 2) {
				autoMove = true;
			}

			markAnim = true;
		}
	}
	
	/// <summary>
	/// PlayStage indexes this dictionary directly and throws for an unlisted id, so
	/// extraStageIdOffset must match a key here.
	/// </summary>
	void _CreateStageDataList()
	{
		_AddStageData(0, "start_00", "TUT_00", clearShowInterval);
		_AddStageData(1, "start_01", "TUT_02", clearShowInterval);
		_AddStageData(2, "start_02", "", 1f);
		_AddStageData(3, "start_03", "", 1f);
		_AddStageData(4, "start_04", "", 1f);
		_AddStageData(5, "start_05", "", 1f);
		_AddStageData(6, "start_06", "TUT_03", 1f);
		_AddStageData(7, "start_07", "", 1f);
		_AddStageData(8, "start_08", "", 1f);
		_AddStageData(9, "start_09", "", 1f);
		_AddStageData(10, "start_10", "", 1f);
		_AddStageData(11, "start_11", "", 1f);
		_AddStageData(12, "start_12", "", 1f);
		_AddStageData(13, "start_13", "TUT_05", 1f);
		_AddStageData(14, "start_14", "", 1f);
		_AddStageData(15, "start_15", "", 1f);
		_AddStageData(16, "start_16", "", 1f);
		_AddStageData(17, "start_17", "", 1f);
		_AddStageData(18, "start_18", "", 1f);
		_AddStageData(19, "start_19", "", 1f);
		_AddStageData(20, "start_20", "", 1f);
		_AddStageData(21, "start_21", "", 1f);
		_AddStageData(22, "start_22", "", 1f);
		_AddStageData(23, "start_23", "", 1f);
		_AddStageData(24, "start_24", "", 1f);
		_AddStageData(25, "start_25", "", 1f);
		_AddStageData(26, "start_26", "", 1f);
		_AddStageData(27, "start_27", "", 1f);
		_AddStageData(28, "start_28", "", 1f);
		_AddStageData(29, "start_29", "", 1f);
		_AddStageData(30, "start_30", "", 1f);
		_AddStageData(31, "start_31", "", 1f);
		_AddStageData(32, "start_32", "", 1f);
		_AddStageData(33, "start_33", "", 1f);
		_AddStageData(34, "start_34", "", 1f);
		_AddStageData(35, "start_35", "", 1f);
		_AddStageData(36, "start_36", "", 1f);
		_AddStageData(37, "start_37", "", 1f);
		_AddStageData(38, "start_38", "", 1f);
		_AddStageData(39, "start_39", "", 1f);
		_AddStageData(40, "start_40", "", 1f);
		_AddStageData(41, "start_41", "", 1f);
		_AddStageData(42, "start_42", "", 1f);
		_AddStageData(43, "start_43", "", 1f);
		_AddStageData(44, "start_44", "", 1f);
		_AddStageData(45, "start_45", "", 1f);
		_AddStageData(46, "start_46", "", 1f);
		_AddStageData(47, "start_47", "", 1f);
		_AddStageData(48, "start_48", "", 1f);
		_AddStageData(49, "start_49", "", 1f);
		_AddStageData(50, "start_50", "", 1f);
		_AddStageData(51, "start_51", "", 1f);
		_AddStageData(52, "start_52", "", 1f);
		_AddStageData(53, "start_53", "", 1f);
		_AddStageData(54, "start_54", "", 1f);
		_AddStageData(55, "start_55", "", 1f);
		_AddStageData(56, "start_56", "", 1f);
		_AddStageData(57, "start_57", "", 1f);
		_AddStageData(58, "start_58", "", 1f);
		_AddStageData(59, "start_59", "", 1f);
		_AddStageData(60, "start_60", "", 1f);
		_AddStageData(61, "start_61", "", 1f);
		_AddStageData(62, "start_62", "", 1f);
		_AddStageData(63, "start_63", "", 1f);
		_AddStageData(64, "start_64", "", 1f);
		_AddStageData(65, "start_65", "", 1f);
		_AddStageData(66, "start_66", "", 1f);
		_AddStageData(67, "start_67", "", 1f);
		_AddStageData(68, "start_68", "", 1f);
		_AddStageData(69, "start_69", "", 1f);
		_AddStageData(70, "start_70", "", 1f);
		_AddStageData(71, "start_71", "", 1f);
		_AddStageData(72, "start_72", "", 1f);
		_AddStageData(73, "start_73", "", 1f);
		_AddStageData(74, "start_74", "", 1f);
		_AddStageData(75, "start_75", "", 1f);
		_AddStageData(100, "start_EX", "", 1f);
	}

	void _AddStageData(int id, string name, string tsName, float interval)
	{
		// The indexer replaces an existing entry instead of throwing, so a repeated id keeps the
		// last data.
		stageDataList[id] = new StageData(name, tsName, interval);
	}

	void Update ()
	{
		// For example, spending 100 from 250 takes 100 frames to show 150; the Max and Min clamps
		// never step past the target.
		if (UpointBefore != Upoint) {
			if (UpointBefore > Upoint) {
				UpointBefore = CountDown(UpointBefore, Upoint, 1);
			} else {
				UpointBefore = CountUp(UpointBefore, Upoint, 1);
			}

			Upointtxt.text = "×" + UpointBefore.ToString();
		}
		
		starttimer -= Time.deltaTime;

		// Once set, kaishi stays true for the rest of the scene.
		if (starttimer <= 0) {
			kaishi = true;
		}
		
		dialogCheck ();

		// 最初のクリア
		if (markAnim && kaishi) {
			// Runs once per visit: both markAnim and the saved FirstClearMove are cleared below.
			changeStage.SetMovable(false, 1.5f);
			
			int stageId = stageSettings.GetSelectedStageId();
			string stageName = stageSettings.GetStageName(stageId);
			
			// Whichever marker class is on that object answers AnimateMark.
			GameObject stage = GameObject.Find("mg_" + stageName);

			stage.SendMessage("AnimateMark");

			markAnim = false;
			PlayerPrefs.SetInt("FirstClearMove", 0);
		}

		// Reached 3 seconds after start (1.5 down to -1.5), 1.5 seconds after the mark animation
		// began.
		if (autoMove && starttimer < -clearShowInterval) {
			changeStage.SetMovable(true, 0f);
			
			AutoMoveToNext();
			autoMove = false;
		}
	}

	/// <summary>
	/// Every Open* call sets alreadyOpenedDialog, so at most one dialog opens per visit, in the
	/// order below. firstClearDialog is never cleared here, so it also blocks the four dialogs
	/// inside the block for the whole visit.
	/// </summary>
	void dialogCheck()
	{
		if (!kaishi) {
			return;
		}

		if (!alreadyOpenedDialog && firstDialog) {
			OpenFirstDialog();
		}

		if (!alreadyOpenedDialog && firstClearDialog && starttimer < -firstClearDialogInterval) {
			OpenFirstClearDialog();
		}
		
		if (!firstClearDialog) {
			
			if (!alreadyOpenedDialog && firstSpecialStageDialog) {
					OpenFirstSpecialStageDialog();
			}

			if (!alreadyOpenedDialog && firstMusicStageDialog) {
					OpenFirstMusicStageDialog();
			}

			if (!alreadyOpenedDialog && firstMusicStageEmptyDialog) {
				OpenFirstMusicStageEmptyDialog();
			}
			
			if (!alreadyOpenedDialog && firstEndlessStageDialog) {
				OpenFirstEndlessStageDialog();
			}
		}

		if (!alreadyOpenedDialog && valuationDialog) {
			OpenValuationDialog();
		}
	}
	
	void AutoMoveToNext ()
	{
		SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_20);
		changeStage.RightMoveOne();
		PlayerPrefs.SetInt("FirstClearMove", 0);
	}

	/// <summary>
	/// The raised open count and the reduced Upoint reach PlayerPrefs only here; StageSelectButton
	/// writes the count unchanged.
	/// </summary>
	void AnimeFix ()
	{
		StageOpenStateNum++;
		PlayerPrefs.SetInt ("StageOpenStateNum", StageOpenStateNum);
		PlayerPrefs.SetInt ("Upoint", Upoint);
		selectActive = true;
		changeStage.SetMovable(true, 0f);
		
		showingOpenStageEffect = false;
	}
	
	int CountDown(int countCurrent, int countAfter, int countPer) 
	{
		// For example, CountDown(150, 148, 5) returns max(145, 148) = 148.
		return Mathf.Max(countCurrent - countPer, countAfter);
	}

	int CountUp(int countCurrent, int countAfter, int countPer) 
	{
		return Mathf.Min(countCurrent + countPer, countAfter);
	}

	public int GetStageOpenStateNum ()
	{
		return StageOpenStateNum;
	}

	public int GetCurrentStageId ()
	{
		return Mathf.FloorToInt(player.transform.position.x / stageDist + 0.5f);
	}

	void OpenFirstDialog()
	{
		alreadyOpenedDialog = true;
		toSpecial.OpenFirstDialog();
		PlayerPrefs.SetInt("FirstDialog", 0);
	}

	void OpenFirstClearDialog()
	{
		alreadyOpenedDialog = true;
		toSpecial.OpenFirstClearDialog();
		PlayerPrefs.SetInt("FirstClearDialog", 0);
		
		if (PlayerPrefs.GetInt("FirstMusicStageEmptyDialog", 0) == 0) {
			PlayerPrefs.SetInt("FirstMusicStageEmptyDialog", 1);
		}
	}

	void OpenFirstSpecialStageDialog()
	{
		alreadyOpenedDialog = true;
		toSpecial.OpenFirstSpecialStageDialog();
		PlayerPrefs.SetInt("FirstSpecialStageDialog", 0);
	}

	void OpenValuationDialog()
	{
		alreadyOpenedDialog = true;
		toSpecial.OpenValuationDialog();
		// Storing 2 rather than 0 still keeps Start's == 1 check false on later visits.
		PlayerPrefs.SetInt("ValuationDialog", 2);
	}

	void SetFirstSpecialStageFlag()
	{
		// The default of 1 sets the flag unless the dialog has already stored 0.
		if (PlayerPrefs.GetInt("FirstSpecialStageDialog", 1) == 1) {
			firstSpecialStageDialog = true;
		}
	}

	void OpenFirstMusicStageDialog()
	{
		alreadyOpenedDialog = true;
		toSpecial.OpenFirstMusicStageDialog();
		PlayerPrefs.SetInt("FirstMusicStageDialog", 0);
	}

	void SetFirstMusicStageFlag()
	{
		if (PlayerPrefs.GetInt("FirstMusicStageDialog", 1) == 1) {
			firstMusicStageDialog = true;
		}
	}
	
	void OpenFirstEndlessStageDialog()
	{
		alreadyOpenedDialog = true;
		toSpecial.OpenFirstEndlessStageDialog();
		PlayerPrefs.SetInt("FirstEndlessStageDialog", 0);
	}
	
	void SetFirstEndlessStageFlag()
	{
		if (PlayerPrefs.GetInt("FirstEndlessStageDialog", 1) == 1) {
			firstEndlessStageDialog = true;
		}
	}

	void OpenFirstMusicStageEmptyDialog()
	{
		alreadyOpenedDialog = true;
		toSpecial.OpenFirstMusicStageEmptyDialog();
		PlayerPrefs.SetInt("FirstMusicStageEmptyDialog", 2);
	}

	void SetSelectActive(bool flag)
	{
		selectActive = flag;
	}

	public void SaveCurrentPlayerPos() 
	{
		// Snaps to the nearest marker; for example, x 5.2 is saved as 3 * 2 = 6.
		SelectLustStage = Mathf.FloorToInt(player.transform.position.x / stageDist + 0.5f) * stageDist;
		PlayerPrefs.SetFloat("SelectLustStage", SelectLustStage);
	}

	void PlayStage(int stageId)
	{
		SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
		StageData item = stageDataList[stageId];

		// Only ids 0, 1, 6 and 13 name a tutorial scene.
		if (SystemManager.Instance.IsTutorialEnabled() && item.tutorialSceneName != string.Empty) {
			FadeManager.Instance.LoadLevel (item.tutorialSceneName, item.fadeInterval);
		} else {
			FadeManager.Instance.LoadLevel(item.sceneName, item.fadeInterval);
		}

		SoundManager.Instance.StopBGM ();
		// Blocks further presses while the fade runs.
		selectActive = false;
		
		stageSettings.SaveSelectedStageId(stageId);
	}

	void ShortenOpenEffect ()
	{
		// Uses the marker under the player's current position.
		int stageId = Mathf.FloorToInt(player.transform.position.x / stageDist + 0.5f);
		string id = string.Format ("{0:00}", stageId);
		
		Transform targetMgStages = mg_stages.transform.Find ("mg_" + id);
		
		OpenStageEffectEx script = targetMgStages.GetComponent<OpenStageEffectEx> ();
		// This zeroes this marker's timer and the previous marker's timer, so the previous one
		// sends AnimeFix on its next Update.
		script.ShortenAnimation ();

		player.SendMessage ("ShortenOpenEffect");
		
		SoundManager.Instance.StopSE ();
		SoundManager.Instance.PlaySE (SoundManager.SEFILE.SEFILE_35);
		
		starttimer = 0;
		
		// selectActive is still false until AnimeFix, so the press that called this returns right
		// after.
		showingOpenStageEffect = false;
	}

	public void StageSelectButton () 
	{  
		if (showingOpenStageEffect) {
			ShortenOpenEffect ();
		}

		if (!selectActive || !kaishi) {
			return;
		}

		SaveCurrentPlayerPos ();

		// Positions at or past extraStagePos play the extra stage without checking the open count.
		if (player.transform.position.x >= extraStagePos) {
			int id = extraStageIdOffset;
			PlayStage (id);
		} else {
			int stageId = Mathf.FloorToInt(player.transform.position.x / stageDist + 0.5f);
			int currentStageId = stageId;
			
			// PlayerPrefs gives 0 for a missing count, so stage 0 is playable on a fresh save.
			if (currentStageId == 0) {
				// 0が選ばれた場合
				if (StageOpenStateNum >= 0) {
					PlayStage (currentStageId);
				}
			} else if (StageOpenStateNum == currentStageId - 1) {
				
				// The stage is one past the highest opened. With 99 or fewer, the tips dialog
				// opens; otherwise 100 is spent.
				Upoint = PlayerPrefs.GetInt ("Upoint");

				if (Upoint <= 99) {
					toSpecial.OpenTipsDialog ();
					gameController.SendMessage ("OpenText");
					
					SoundManager.Instance.PlaySE (SoundManager.SEFILE.SEFILE_19);
				} else {
					SoundManager.Instance.PlaySE (SoundManager.SEFILE.SEFILE_21);
					PlayerPrefs.SetInt ("StageOpenStateNum", StageOpenStateNum);
					// Starting the display from the old value makes Update count it down; for
					// example, from 250 to 150.
					UpointBefore = Upoint;
					Upoint -= 100;

					string id = string.Format ("{0:00}", currentStageId);
					Transform targetMgStages = mg_stages.transform.Find ("mg_" + id);
					OpenStageEffectEx script = targetMgStages.GetComponent<OpenStageEffectEx> ();
					// Starts this marker's timer and the previous marker's timer; the previous one
					// sends AnimeFix when done.
					script.Open ();
					player.SendMessage ("StageOpenEffect");

					selectActive = false;
					
					showingOpenStageEffect = true;
				}
				
			} else if (StageOpenStateNum >= currentStageId) {
				// Ids more than one past the open count fall through and do nothing.
				PlayStage (currentStageId);
			}
		}
	}
}
