/*
 * Drives the stage select screen from a game pad: a vertical cursor moves among four targets
 * (special stages, normal stage, settings, back), and Left, Right and Submit act on whichever
 * target has focus. All pad handling runs only when InputManager reports a pad; otherwise Awake
 * just hides the rating mark and the other methods return early. Each frame Update picks one of
 * two modes: ProcessNormal while no overlay is open, or ProcessOpenedTips, which sends input to
 * whichever overlay ToSpecialStage or the scene reports as open. Focus is shown by enabling a mark
 * Image and resetting its Animator, and a selection sets the Animator's Selected flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GamePadInputStageSelect : MonoBehaviour {
	enum CursorId {
		Special,
		Normal,
		Setting,
		Back,
		Count
	}

	enum CursorDifficultyId {
		Easy,
		Hard,
		Count
	}

	/// <summary>
	/// Cached pad state; when false, Start, Update and all pad input are skipped, so none of the
	/// objects cached below are looked up.
	/// </summary>
	private bool enableGamePad = false;
	
	private CursorId currentCursor;
	private CursorDifficultyId currentCursorDifficulty;

	/// <summary>
	/// PlayerPrefs key holding the last submitted special stage index, so the special cursor
	/// reopens on it next time.
	/// </summary>
	private string currentSpecialsIdSaveKey = "CurrentSpecialsId";
	private int currentSpecialsId;
	/// <summary>
	/// Special stage indices wrap within 0 to specialsNum - 1, which is 0..8 here.
	/// </summary>
	private int specialsNum = 9;
	/// <summary>
	/// True while any overlay owns the pad; Update recomputes it every frame before choosing a
	/// mode.
	/// </summary>
	private bool openedTips = false;
	/// <summary>
	/// Set after a forced special selection is submitted, so the next Submit confirms it through
	/// TipsButton unless the difficulty dialog opens first.
	/// </summary>
	private bool forceEntry = false;

	private string markObjName = "TV_select_mark";

	// 長押し対策
	private float timer = 0;
	/// <summary>
	/// timer counts how long Left or Right has been held on the normal stage, and swiping marks
	/// that continuous swiping has begun after the 0.5 second threshold.
	/// </summary>
	private bool swiping = false;

	// 各クラスのキャッシュ
	private ToSpecialStage toSpecialStage;
	private Stage_Select_Button stageSelectButton;
	private ChangeStage changeStage;
	private BackButtonStageSelect backButtonSS;

	// フォーカス対象オブジェクト
	private GameObject playButtonMark;
	private GameObject leftButton;
	private GameObject rightButton;
	private GameObject leftButtonMark;
	private GameObject rightButtonMark;
	private GameObject backButtonMark;
	private GameObject easyButtonMark;
	private GameObject hardButtonMark;
	private GameObject musicStageEmptyDifficulty;
	private GameObject valuationButtonMark;
	private GameObject valuationDialog;
	private GameObject adRewardDialog;
	private GameObject configButtonMark;
	private GameObject configDialog;

	// 通常ステージボタンがフォーカスされているかのステート
	private bool cursorNormalActive = false;

	/// <summary>
	/// Latched on when the config dialog is seen active and cleared only once ProcessOpenedTips
	/// sees it closed, so the pad stays in dialog mode for as long as the dialog is open.
	/// </summary>
	private bool configDialogActive = false;

	// フォーカス対象オブジェクトのカーソル初期化用
	private void Awake() {
		enableGamePad = InputManager.IsEnableGamePad();
		// The mark is looked up before it is deactivated, because GameObject.Find returns only
		// active objects and could not locate it afterwards.
		valuationButtonMark = GameObject.Find("Valuation_TV_select_mark");
		valuationButtonMark.SetActive(false);		// 評価ゾーン無効化
		if(!enableGamePad) {
			return;
		}

		easyButtonMark = GameObject.Find("Easy_TV_select_mark");
		hardButtonMark = GameObject.Find("Hard_TV_select_mark");
		musicStageEmptyDifficulty = GameObject.Find("MusicStageEmptyDifficulty");
		// Easy is the default difficulty, so its mark starts visible.
		easyButtonMark.GetComponent<Image>().enabled = true;
		valuationDialog = GameObject.Find("ValuationDialog");
		adRewardDialog = GameObject.Find("AdRewardDialog");
		configDialog = GameObject.Find("ConfigDialog");
	}

	// Use this for initialization
	private void Start () {
		enableGamePad = InputManager.IsEnableGamePad();
		if(!enableGamePad) {
			return;
		}

		// パッドで操作する場合は、各クラス初期化
		currentCursor = CursorId.Normal;
		// Restores the special stage index saved by the last Submit, or 0 if none was saved.
		currentSpecialsId = PlayerPrefs.GetInt(currentSpecialsIdSaveKey, 0);
		currentCursorDifficulty = CursorDifficultyId.Easy;
		GameObject gameControllerObj = GameObject.FindGameObjectWithTag("GameController");
		GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
		toSpecialStage = gameControllerObj.GetComponent<ToSpecialStage>();
		stageSelectButton = gameControllerObj.GetComponent<Stage_Select_Button>();
		changeStage = playerObj.GetComponent<ChangeStage>();
		backButtonSS = gameControllerObj.GetComponent<BackButtonStageSelect>();
		// Focus marks are children named TV_select_mark under each button; the arrow buttons
		// instead use a child named Image, whose Image and Animator are switched on while the
		// button's own Image is hidden.
		playButtonMark = GameObject.Find("play_Button").transform.Find(markObjName).gameObject;
		leftButton = GameObject.Find("left_Button");
		rightButton = GameObject.Find("right_Button");
		leftButton.GetComponent<Image>().enabled = false;
		leftButtonMark = leftButton.transform.Find("Image").gameObject;
		leftButtonMark.GetComponent<Image>().enabled = true;
		leftButtonMark.GetComponent<Animator>().enabled = true;
		rightButton.GetComponent<Image>().enabled = false;
		rightButtonMark = rightButton.transform.Find("Image").gameObject;
		rightButtonMark.GetComponent<Image>().enabled = true;
		rightButtonMark.GetComponent<Animator>().enabled = true;
		backButtonMark = GameObject.Find("Title_Button").transform.Find(markObjName).gameObject;
		configButtonMark = GameObject.Find("ConfigButton").transform.Find(markObjName).gameObject;
		valuationButtonMark.SetActive(true);

		// ポジションを調整
		GameObject.Find("Title_Button").GetComponent<RectTransform>().anchoredPosition = new Vector2(189.0f, 70.0f);
		// Fixed anchored positions rearrange the layout for pad play and are applied only when a
		// pad is enabled.
		leftButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(146.1f, -9.0f);
		rightButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-141.0f, -9.0f);
		GameObject.Find("specials").GetComponent<RectTransform>().anchoredPosition = new Vector2(-1187f, -647f);
		GameObject.Find("specialsFront").GetComponent<RectTransform>().anchoredPosition = new Vector2(-1187f, -647f);
		GameObject.Find("Upoint_base").GetComponent<RectTransform>().anchoredPosition = new Vector2(139f, -91f);
		GameObject.Find("ConfigButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(-149f, 70f);

		// オブジェクトのフォーカス
		ActivateCursor(currentCursor);
	}

	// Update is called once per frame
	private void Update () {
		if(!enableGamePad) {
			return;
		}

		// 隠しステージ説明が開かれているかでモード分岐
		if(toSpecialStage.IsOpenedTips()) {
			// Locks the back button while the tips panel is open and unlocks it otherwise; the
			// dialog check below can lock it again in the same frame.
			backButtonSS.SetLocked(true);
			openedTips = true;

		} else {
			backButtonSS.SetLocked(false);
			openedTips = false;
		}

		if(configDialog.activeSelf) {
			configDialogActive = true;
		}

		// Any open dialog hides the current cursor mark and forces tips mode, overriding the
		// unlock above, so these checks must stay after the tips check.
		if(valuationDialog.activeSelf || adRewardDialog.activeSelf || configDialogActive) {
			InActivateCursor(currentCursor);
			backButtonSS.SetLocked(true);
			openedTips = true;
		}

		if(!openedTips) {
			ProcessNormal();

		} else {
			ProcessOpenedTips();
		}
	}

	// 操作（通常時）
	private void ProcessNormal() {
		if(Input.GetButtonDown("Up")) {
			InActivateCursor(currentCursor);
			// C# % keeps the sign, so from Special (0) this gives -1 % 4 = -1, and the next line
			// adds Count to wrap round to Back (3).
			currentCursor = (CursorId)(((int)currentCursor - 1) % (int)CursorId.Count);
			currentCursor = currentCursor < 0 ? currentCursor + (int)CursorId.Count : currentCursor;
			ActivateCursor(currentCursor);
			SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_19);

		} else if(Input.GetButtonDown("Down")) {
			InActivateCursor(currentCursor);
			// Down wraps forward: Back (3) + 1 = 4, and 4 % 4 = 0 gives Special.
			currentCursor = (CursorId)(((int)currentCursor + 1) % (int)CursorId.Count);
			ActivateCursor(currentCursor);
			SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_19);
		}

		switch(currentCursor) {
			case CursorId.Special:
				if(Input.GetButtonDown("Submit")) {
					// Submit opens the focused special stage through ToSpecialStage and stores its
					// index under the save key.
					toSpecialStage.OnTouchSpecials(currentSpecialsId);
					SelectSpecialsButton(currentSpecialsId);
					PlayerPrefs.SetInt(currentSpecialsIdSaveKey, currentSpecialsId);

				} else if(Input.GetButtonDown("Left")) {
					UnfocusSpecialsButton(currentSpecialsId);
					// Same wrap as the vertical cursor: from index 0, -1 % 9 = -1, then adding 9
					// gives 8.
					currentSpecialsId = (currentSpecialsId - 1) % specialsNum;
					currentSpecialsId = currentSpecialsId < 0 ? currentSpecialsId + specialsNum : currentSpecialsId;
					FocusSpecialsButton(currentSpecialsId);
					SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_19);

				} else if(Input.GetButtonDown("Right")) {
					UnfocusSpecialsButton(currentSpecialsId);
					currentSpecialsId = (currentSpecialsId + 1) % specialsNum;
					FocusSpecialsButton(currentSpecialsId);
					SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_19);
				}
				break;

			case CursorId.Normal:
				if(Input.GetButtonDown("Submit")) {
					stageSelectButton.StageSelectButton();		// 通常ステージ選択
					SelectNormal();
					stageOpened = true;

				} else if(Input.GetButtonDown("Left")) {
					changeStage.LeftButtonPush();		// 通常ステージを左にスワイプ
					leftButtonMark.GetComponent<Animator>().SetTrigger("Blink");
					playButtonMark.GetComponent<Animator>().SetBool("Selected", false);
					playButtonMark.GetComponent<Animator>().SetTrigger("Reset");

				} else if(Input.GetButtonDown("Right")) {
					changeStage.RightButtonPush();		// 通常ステージを右にスワイプ
					rightButtonMark.GetComponent<Animator>().SetTrigger("Blink");
					playButtonMark.GetComponent<Animator>().SetBool("Selected", false);
					playButtonMark.GetComponent<Animator>().SetTrigger("Reset");

				} else if(Input.GetButton("Left")) {
					// GetButtonDown is tested first, so the press frame makes a single step; later
					// held frames add to timer and start continuous swiping only after 0.5
					// seconds.
					timer += Time.deltaTime;
					if(timer > 0.5f) {
						if(!swiping) {
							changeStage.Swipe(0.0f);
							swiping = true;
							
						} else {
							// Once swiping, SwipeEnd is called only on frames where the time in
							// hundredths is even: timer 0.62 gives 62 and calls it, 0.635 gives 63
							// and skips. The arrow blinks during alternate tenths of a second in
							// the same way.
							int level = Mathf.FloorToInt(timer * 100);
							if(level % 2 == 0) {
								changeStage.SwipeEnd(0.5f);		// 通常ステージを左にスワイプ
							}
							
							int blinkLevel = Mathf.FloorToInt(timer * 10);
							if(blinkLevel % 2 == 0) {				// 矢印点滅
								leftButtonMark.GetComponent<Animator>().SetTrigger("Blink");
							}
						}
					}

				} else if(Input.GetButton("Right")) {
					timer += Time.deltaTime;
					if(timer > 0.5f) {
						if(!swiping) {
							changeStage.Swipe(0.0f);
							swiping = true;
							
						} else {
							int level = Mathf.FloorToInt(timer * 100);
							if(level % 2 == 0) {
								changeStage.SwipeEnd(-0.5f);		// 通常ステージを右にスワイプ
							}
							
							int blinkLevel = Mathf.FloorToInt(timer * 10);
							if(blinkLevel % 2 == 0) {				// 矢印点滅
								rightButtonMark.GetComponent<Animator>().SetTrigger("Blink");
							}
						}
					}
				} else if(Input.GetButtonUp("Left") || Input.GetButtonUp("Right")) {
					// Releasing either direction clears the hold state, so the next hold waits the
					// full 0.5 seconds again.
					timer = 0;
					swiping = false;
				}

				// ロックステージを左にスワイプした時はフォーカスマークを消去
				if(!cursorNormalActive && stageSelectButton.GetCurrentStageId() <= stageSelectButton.GetStageOpenStateNum() + 1) {
					ActivateCursor(currentCursor);

				} else if(cursorNormalActive && stageSelectButton.GetCurrentStageId() > stageSelectButton.GetStageOpenStateNum() + 1) {
					InActivateCursor(currentCursor);
				}

				// After a normal stage Submit, the play mark's Selected state is reset 4.5 seconds
				// later; the timer advances only while this case runs.
				if(stageOpened) {
					openTimer += Time.deltaTime;
					if(openTimer >= 4.5f) {
						playButtonMark.GetComponent<Animator>().SetBool("Selected", false);
						playButtonMark.GetComponent<Animator>().SetTrigger("Reset");
						openTimer = 0;
						stageOpened = false;
					}
				}
				break;

			case CursorId.Setting:
				if(Input.GetButtonDown("Submit")) {
					// Toggling the config dialog lets Update see it active on the next frame and
					// switch to dialog mode.
					configDialog.GetComponent<ConfigDialog>().Toggle();
					configButtonMark.GetComponent<Animator>().SetBool("Selected", true);
				}
				break;

			case CursorId.Back:
				if(Input.GetButtonDown("Submit")) {
					toSpecialStage.TitleButton();
					SelectBack();
				}
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// stageOpened and openTimer drive the delayed reset of the play mark after a normal stage is
	/// submitted.
	/// </summary>
	private bool stageOpened;
	private float openTimer;

	// 操作（隠し説明時）
	private void ProcessOpenedTips() {

		// ロックステージボタンから開かれた場合はDifficultyへジャンプ
		if(toSpecialStage.IsLockTipsClose()) {
			// When the tips panel was opened from a locked stage, the cursor is moved onto the
			// special stage one index past the id ToSpecialStage reports. This repeats every frame
			// while that state lasts.
			InActivateCursor(currentCursor);
			currentCursor = CursorId.Special;		// アイコン側から移動
			currentSpecialsId = toSpecialStage.GetForceSelectedStageId()+1;
			ActivateCursor(currentCursor);
			if(Input.GetButtonDown("Submit")) {
				// 自動選択
				toSpecialStage.OnTouchSpecials(currentSpecialsId);
				SelectSpecialsButton(currentSpecialsId);
				forceEntry = true;
			}

		} else if(forceEntry) {			// SpecialSelect -> Tips -> Decision or SpecialSelect -> Decision
			// This branch comes before the dialog branches below, so if the difficulty dialog is
			// already open, this frame only clears forceEntry and the dialog gets input from the
			// next frame.
			if(toSpecialStage.IsOpenedDifficultyDialog()) {
				forceEntry = false;

			// 隠しステージへ移動
			} else if(Input.GetButtonDown("Submit")) {
				toSpecialStage.TipsButton();
				forceEntry = false;
			}

		// 評価依頼ダイアログ
		} else if(valuationDialog.activeSelf) {
			// Cancel closes the rating dialog and returns to normal mode in the same frame,
			// without waiting for Update to recompute the mode.
			if(Input.GetButtonDown("Submit")) {
				toSpecialStage.JumpToStore();

			} else if(Input.GetButtonDown("Cancel")) {
				toSpecialStage.CloseValuationDialog();
				backButtonSS.SetLocked(false);
				openedTips = false;
				ActivateCursor(currentCursor);			// アイコン側に戻る
			}

		// 難易度選択ダイアログ
		} else if(toSpecialStage.IsOpenedDifficultyDialog()) {
			// Runs once each time the difficulty dialog opens: it picks which pair of marks to
			// drive, because the empty variant of the dialog has its own marks, and it sets the
			// starting difficulty.
			if(!alreadyCheckedDifficultyAnimObj) {
				InActivateCursorDifficulty(currentCursorDifficulty);
				inactiveEasyButton = false;

				// 空ダイアログの場合は別のフォーカスオブジェクトを使う
				if(musicStageEmptyDifficulty.activeSelf) {
					easyButtonMark = musicStageEmptyDifficulty.transform.Find("Empty_Easy_TV_select_mark").gameObject;
					hardButtonMark = musicStageEmptyDifficulty.transform.Find("Empty_Hard_TV_select_mark").gameObject;

					// EasyButtonが非表示ならHardButtonにカーソル移動
					if(!musicStageEmptyDifficulty.transform.Find("EasyButton").gameObject.activeSelf) {
						inactiveEasyButton = true;
						// With Easy hidden, the Hard mark is centred at x 0 and Left and Right are
						// ignored through inactiveEasyButton; otherwise the mark is moved back to
						// x 400 beside Easy.
						hardButtonMark.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, hardButtonMark.GetComponent<RectTransform>().anchoredPosition.y);
						currentCursorDifficulty = CursorDifficultyId.Hard;

					} else {
						hardButtonMark.GetComponent<RectTransform>().anchoredPosition = new Vector2(400.0f, hardButtonMark.GetComponent<RectTransform>().anchoredPosition.y);
						InActivateCursorDifficulty(currentCursorDifficulty);
						currentCursorDifficulty = CursorDifficultyId.Easy;
					}

				// 通常の難易度選択
				} else {
					easyButtonMark = GameObject.Find("Easy_TV_select_mark");
					hardButtonMark = GameObject.Find("Hard_TV_select_mark");
					currentCursorDifficulty = CursorDifficultyId.Easy;
				}

				ActivateCursorDifficulty(currentCursorDifficulty);
				alreadyCheckedDifficultyAnimObj = true;
			}

			// ダイアログを閉じる
			if(Input.GetButtonDown("Cancel")) {
				// Closing returns focus to the screen cursor and clears the setup flag, so the
				// next opening chooses its marks again.
				toSpecialStage.CloseDifficultyDialog();
				ActivateCursor(currentCursor);		// アイコン側に戻る
				alreadyCheckedDifficultyAnimObj = false;

			} else if(Input.GetButtonDown("Left") && !inactiveEasyButton) {
				InActivateCursorDifficulty(currentCursorDifficulty);
				// Same negative modulo wrap as the screen cursor over two entries: Easy (0) - 1
				// gives -1, then adding 2 gives Hard.
				currentCursorDifficulty = (CursorDifficultyId)(((int)currentCursorDifficulty - 1) % (int)CursorDifficultyId.Count);
				currentCursorDifficulty = currentCursorDifficulty < 0 ? currentCursorDifficulty + (int)CursorDifficultyId.Count : currentCursorDifficulty;
				ActivateCursorDifficulty(currentCursorDifficulty);
				SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_19);

			} else if(Input.GetButtonDown("Right") && !inactiveEasyButton) {
				InActivateCursorDifficulty(currentCursorDifficulty);
				currentCursorDifficulty = (CursorDifficultyId)(((int)currentCursorDifficulty + 1) % (int)CursorDifficultyId.Count);
				ActivateCursorDifficulty(currentCursorDifficulty);
				SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_19);

			} else if(Input.GetButtonDown("Submit")) {
				switch(currentCursorDifficulty) {
					case CursorDifficultyId.Easy:
						SelectCursorDifficulty(currentCursorDifficulty);
						toSpecialStage.PlayEasyStage();
						break;
					case CursorDifficultyId.Hard:
						SelectCursorDifficulty(currentCursorDifficulty);
						toSpecialStage.PlayHardStage();
						break;
					default:
						break;
				}
			}

		// コンフィグ（バックボタンから）
		} else if(configDialogActive) {
			if(Input.GetButtonDown("Cancel")) {
				configDialog.GetComponent<ConfigDialog>().Toggle();
			}

			// ダイアログの中身が非表示になったタイミングでパッドをアクティブにする
			if(!configDialog.activeSelf) {
				// Once the dialog is hidden, whether by Cancel here or by its own controls, the
				// back button is unlocked, the cursor mark is restored and the latch is cleared.
				backButtonSS.SetLocked(false);
				ActivateCursor(currentCursor);		// アイコン側に戻る
				configDialogActive = false;
			}

		// ダイアログを閉じる
		} else if(Input.GetButtonDown("Cancel") || Input.GetButtonDown("Submit")) {
			// The remaining case is the plain tips panel, where Cancel and Submit both call
			// TipsButton and restore the cursor mark.
			toSpecialStage.TipsButton();
			ActivateCursor(currentCursor);		// アイコン側に戻る
		}
	}

	// 難易度選択ダイアログが広告のアニメーション <-パッド側で照らし合わせるオブジェクトが分からないのでフラグで制御
	private bool alreadyCheckedDifficultyAnimObj = false;

	// Easyボタン非表示判定
	private bool inactiveEasyButton = false;

	/// <summary>
	/// Shows the focus mark for a target, first clearing Selected and firing Reset so that a mark
	/// left in its selected animation starts over.
	/// </summary>
	private void ActivateCursor(CursorId current) {
		switch(current) {
			case CursorId.Special:
				FocusSpecialsButton(currentSpecialsId);
				break;

			case CursorId.Normal:
				playButtonMark.GetComponent<Animator>().SetBool("Selected", false);
				playButtonMark.GetComponent<Animator>().SetTrigger("Reset");
				playButtonMark.GetComponent<Image>().enabled = true;
				cursorNormalActive = true;
				break;

			case CursorId.Setting:
				configButtonMark.GetComponent<Animator>().SetBool("Selected", false);
				configButtonMark.GetComponent<Animator>().SetTrigger("Reset");
				configButtonMark.GetComponent<Image>().enabled = true;
				break;

			case CursorId.Back:
				backButtonMark.GetComponent<Animator>().SetBool("Selected", false);
				backButtonMark.GetComponent<Animator>().SetTrigger("Reset");
				backButtonMark.GetComponent<Image>().enabled = true;
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Hides only the mark Image; the Animator state is left as it is and is reset by the next
	/// ActivateCursor.
	/// </summary>
	private void InActivateCursor(CursorId current) {
		switch(current) {
			case CursorId.Special:
				UnfocusSpecialsButton(currentSpecialsId);
				break;

			case CursorId.Normal:
				playButtonMark.GetComponent<Image>().enabled = false;
				cursorNormalActive = false;			// ロックステージスワイプ時はカーソルを非表示に切り替え
				break;

			case CursorId.Setting:
				configButtonMark.GetComponent<Image>().enabled = false;
				break;

			case CursorId.Back:
				backButtonMark.GetComponent<Image>().enabled = false;
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Difficulty marks use the same show and hide pattern as the screen cursor, acting on
	/// whichever Easy and Hard objects the dialog setup chose last.
	/// </summary>
	private void ActivateCursorDifficulty(CursorDifficultyId current) {
		switch(current) {
			case CursorDifficultyId.Easy:
				easyButtonMark.GetComponent<Animator>().SetBool("Selected", false);
				easyButtonMark.GetComponent<Animator>().SetTrigger("Reset");
				easyButtonMark.GetComponent<Image>().enabled = true;
				break;

			case CursorDifficultyId.Hard:
				hardButtonMark.GetComponent<Animator>().SetBool("Selected", false);
				hardButtonMark.GetComponent<Animator>().SetTrigger("Reset");
				hardButtonMark.GetComponent<Image>().enabled = true;
				break;

			default:
				break;
		}
	}

	private void InActivateCursorDifficulty(CursorDifficultyId current) {
		switch(current) {
			case CursorDifficultyId.Easy:
				easyButtonMark.GetComponent<Image>().enabled = false;
				break;

			case CursorDifficultyId.Hard:
				hardButtonMark.GetComponent<Image>().enabled = false;
				break;

			default:
				break;
		}
	}

	private void SelectCursorDifficulty(CursorDifficultyId current) {
		switch(current) {
			case CursorDifficultyId.Easy:
				easyButtonMark.GetComponent<Animator>().SetBool("Selected", true);
				break;

			case CursorDifficultyId.Hard:
				hardButtonMark.GetComponent<Animator>().SetBool("Selected", true);
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Special stage buttons come from ToSpecialStage by index; when it returns null for an id
	/// nothing changes, and UnfocusSpecialsButton and SelectSpecialsButton use the same guard.
	/// </summary>
	private void FocusSpecialsButton(int id) {
		GameObject specialsButton = toSpecialStage.GetSpecialsButtonObj(id);

		if(specialsButton == null) {
			return;
		}

		specialsButton.transform.Find(markObjName).GetComponent<Animator>().SetBool("Selected", false);
		specialsButton.transform.Find(markObjName).GetComponent<Animator>().SetTrigger("Reset");
		specialsButton.transform.Find(markObjName).GetComponent<Image>().enabled = true;
	}

	private void UnfocusSpecialsButton(int id) {
		GameObject specialsButton = toSpecialStage.GetSpecialsButtonObj(id);

		if(specialsButton == null) {
			return;
		}

		specialsButton.transform.Find(markObjName).GetComponent<Image>().enabled = false;
	}

	private void SelectSpecialsButton(int id) {
		GameObject specialsButton = toSpecialStage.GetSpecialsButtonObj(id);

		if(specialsButton == null) {
			return;
		}

		specialsButton.transform.Find(markObjName).GetComponent<Animator>().SetBool("Selected", true);
	}

	/// <summary>
	/// The Select methods only set the Selected flag; the matching Activate call clears it again.
	/// </summary>
	private void SelectNormal() {
		playButtonMark.GetComponent<Animator>().SetBool("Selected", true);
	}

	private void SelectBack() {
		backButtonMark.GetComponent<Animator>().SetBool("Selected", true);
	}
}
