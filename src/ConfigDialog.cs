/*
 * A Unity settings dialog that lets the player pick normal or high graphic mode and turn the
 * tutorial on or off, using either the on-screen toggles or a gamepad cursor. Awake caches the UI
 * objects, and Start hides the dialog and, when a gamepad is enabled, shows the cursor marks.
 * Toggle opens the dialog, which loads the current values from SystemManager into the toggles and
 * into pending fields, or closes it. Edits change only those fields until OnTouchOk saves them,
 * tells the GameController and MainCamera objects, and closes. Every close also sets a PlayerPrefs
 * flag that hides the Config_Button_Text object on later loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Localization;

/// <summary>
/// ゲーム設定ダイアログクラス
/// </summary>
public class ConfigDialog : MonoBehaviour {

    // カーソルの初期化
    enum CursorId {
        /// <summary>
        /// The member order sets the Up/Down cycle, because navigation wraps by modulo over Count.
        /// Down goes Tutorial, Graphic, Ok and back to Tutorial. Count is only the wrap size and is
        /// never a cursor position.
        /// </summary>
        Tutorial,
        Graphic,
        Ok,
        Count
    };
    private enum CursorTutorialId
    {
        /// <summary>
        /// Left and Right step through these two values modulo Count, so either key just flips
        /// between On and Off.
        /// </summary>
        On,
        Off,
        Count
    };
    enum CursorGraphicId
    {
        Normal,
        High,
        Count
    };

    /// <summary>
    /// Close writes 1 under this key and Awake hides the text for any nonzero value, so after the
    /// first close the text stays hidden on every later load.
    /// </summary>
    private const string TUTORIAL_CONFIG_TEXT_PREF_KEY = "TutorialConfigText";

    private Animator dialogAnimator;
    private bool opened;

	private Toggle toggleGraphicNormal;
	private Toggle toggleGraphicHigh;
	private Text toggleGraphicExpl;

	private Toggle toggleTutorialOn;
	private Toggle toggleTutorialOff;
	private Text toggleTutorialExpl;

    // チュートリアル表示を消すための設定項目オブジェクト
    private GameObject tutorialConfigText;

	/// <summary>
	/// Pending graphic choice, stored as the int of SystemManager.GraphicMode. It reaches
	/// SystemManager only through SaveConfigs, and Open reloads it, so closing without OK discards
	/// it.
	/// </summary>
	private int graphicMode;
	private bool tutorialEnabled;
    /// <summary>
    /// Set once in Start. Update ignores every key while this is false, so the dialog then responds
    /// only to its toggles.
    /// </summary>
    bool enableGamePad;

    // カーソルのオブジェクト取得
    private GameObject okMark;
    private GameObject tutorialOnMark;
    private GameObject tutorialOffMark;
    private GameObject graphicNormalMark;
    private GameObject graphicHighMark;

    // カーソル初期化(丸つけ)
    private CursorId currentCursor;
    /// <summary>
    /// These remember the highlighted choice in each row even while currentCursor is on another
    /// row. The mark helpers read them to decide which mark to show or hide.
    /// </summary>
    private CursorTutorialId currentCursorTutorial;
    private CursorGraphicId currentCursorGraphic;

    // Use this for initialization
    void Awake () {
		// GameObject.Find returns only active objects, so any of these targets that sit under this
		// dialog can be found only here, before Start deactivates it.
		dialogAnimator = transform.Find (@"DialogImage").GetComponent<Animator> ();
        
        // OK マーク取得
        okMark = transform.Find (@"Ok_TV_select_mark").gameObject;
        // Marks start hidden and are shown only in Start, when a gamepad is enabled.
        okMark.SetActive(false);

        // コンフィグ設定(チュートリアル表示)
        tutorialConfigText = GameObject.Find("Config_Button_Text");

        // ボタン取得
        GameObject objectGraphicNormal = GameObject.Find (@"ToggleGraphicNormal");
		GameObject objectGraphicHigh = GameObject.Find (@"ToggleGraphicHigh");
		toggleGraphicNormal = objectGraphicNormal.GetComponent<Toggle> ();
		toggleGraphicHigh = objectGraphicHigh.GetComponent<Toggle> ();
		toggleGraphicExpl = transform.Find (@"ToggleGroupGraphic").Find (@"Explanation").GetComponent<Text> ();

        // チェックマーク取得
        graphicNormalMark = objectGraphicNormal.transform.Find(@"TV_select_mark").gameObject;
        graphicHighMark = objectGraphicHigh.transform.Find(@"TV_select_mark").gameObject;
        graphicNormalMark.SetActive(false);
        graphicHighMark.SetActive(false);

        // ボタン取得
        GameObject objectTutorialOn = GameObject.Find (@"ToggleTutorialOn");
		GameObject objectTutorialOff = GameObject.Find (@"ToggleTutorialOff");
		toggleTutorialOn = objectTutorialOn.GetComponent<Toggle> ();
		toggleTutorialOff = objectTutorialOff.GetComponent<Toggle> ();
		toggleTutorialExpl = transform.Find (@"ToggleGroupTutorial").Find (@"Explanation").GetComponent<Text> ();

        // チェックマーク取得
        tutorialOnMark = objectTutorialOn.transform.Find(@"TV_select_mark").gameObject;
        tutorialOffMark = objectTutorialOff.transform.Find(@"TV_select_mark").gameObject;
        tutorialOnMark.SetActive(false);
        tutorialOffMark.SetActive(false);

        // Player Prefsにて"TutorialConfigText"が１だった場合はタイトル画面のコンフィグ表示を消します
        int tutorialConfigTextHidden = PlayerPrefs.GetInt(TUTORIAL_CONFIG_TEXT_PREF_KEY, 0);
        // Any nonzero value hides the text, although Close only ever writes 1.
        if (tutorialConfigTextHidden != 0)
        {
            tutorialConfigText.SetActive(false);
        }

	}

	// Use this for initialization
	void Start () {
		// The dialog starts hidden, and Open activates it again. While it is inactive, Update does
		// not run at all.
		gameObject.SetActive (false);

        enableGamePad = InputManager.IsEnableGamePad();
        if (enableGamePad)
        {
            okMark.SetActive(true);
            tutorialOnMark.SetActive(true);
            tutorialOffMark.SetActive(true);
            graphicNormalMark.SetActive(true);
            graphicHighMark.SetActive(true);

            // カーソルの位置初期化
            currentCursor = CursorId.Ok;
            currentCursorTutorial = CursorTutorialId.On;
            currentCursorGraphic = CursorGraphicId.Normal;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // opened follows the active state set by Open and Close. The check also stops input from
        // being handled on the frame after Close.
        if (opened)
        {
            // 開いているかつゲームパッド有効なら処理を実行
            if (! enableGamePad)
            {
                return;
            }

            // 上キー入力
            // OK　→　グラフィック　→　チュートリアル　→
            if (Input.GetButtonDown("Up"))
            {
                InActivateCursor(currentCursor);
                // C# % keeps the sign of the left operand. Up from Tutorial (0) gives -1 % 3 = -1,
                // and adding Count makes it 2 (Ok). Up from Ok gives 1 (Graphic).
                currentCursor = (CursorId)(((int)currentCursor - 1) % (int)CursorId.Count);
                if (currentCursor < 0)
                {
                    currentCursor += (int)CursorId.Count;
                }
                ActivateCursor(currentCursor);
            }
            // 下キー入力
            // チュートリアル　→　グラフィック　→　OK　→
            else if (Input.GetButtonDown("Down"))
            {
                InActivateCursor(currentCursor);
                // Down from Ok (2) gives 3 % 3 = 0, which wraps to Tutorial, so no negative check
                // is needed here.
                currentCursor = (CursorId)(((int)currentCursor + 1) % (int)CursorId.Count);
                ActivateCursor(currentCursor);
            }

            // This runs on the same frame as the Up/Down move, so a Submit pressed on that frame
            // acts on the row just moved to.
            switch (currentCursor)
            {
                // 決定ボタンが有効だった場合(OKボタン)
                case CursorId.Ok:
                    if (Input.GetButtonDown("Submit"))
                    {
                        // The Selected animation starts first, then OnTouchOk saves and
                        // deactivates the whole dialog.
                        SelectCursor(currentCursor);
                        OnTouchOk();
                    }
                    break;

                // 決定ボタンが有効だった場合(チュートリアル)
                case CursorId.Tutorial:
                    // SUBMITボタンが押された場合
                    if (Input.GetButtonDown("Submit"))
                    {
                        SelectCursor(currentCursor);
                        // Both toggles are set so the on-screen pair matches the gamepad choice.
                        // SetTutorialOn(true) or SetTutorialOff(true) then updates the pending
                        // value and the explanation text.
                        switch (currentCursorTutorial)
                        {
                            case CursorTutorialId.On:
                                toggleTutorialOn.isOn = true;
                                toggleTutorialOff.isOn = false;
                                SetTutorialOn(true);
                                break;
                            case CursorTutorialId.Off:
                                toggleTutorialOff.isOn = true;
                                toggleTutorialOn.isOn = false;
                                SetTutorialOff(true);
                                break;
                        }
                    }

                    // 右キー入力
                    // ON  →  OFF  →  ON・・・
                    else if (Input.GetButtonDown("Right"))
                    {
                        // The old mark must be hidden before the index changes, because
                        // InActivateCursor reads currentCursorTutorial. Swapping the order would
                        // hide the new mark and leave the old one showing.
                        InActivateCursor(currentCursor);
                        currentCursorTutorial = (CursorTutorialId)(((int)currentCursorTutorial + 1) % (int)CursorTutorialId.Count);
                        ActivateCursor(currentCursor);
                    }

                    // 左キー入力
                    // OFF  →  ON  →  OFF・・・
                    else if (Input.GetButtonDown("Left"))
                    {
                        InActivateCursor(currentCursor);
                        // Left from On (0) gives -1 % 2 = -1, and adding Count gives 1 (Off).
                        currentCursorTutorial = (CursorTutorialId)(((int)currentCursorTutorial - 1) % (int)CursorTutorialId.Count);
                        if (currentCursorTutorial < 0)
                        {
                            currentCursorTutorial += (int)CursorTutorialId.Count;
                        }
                        ActivateCursor(currentCursor);
                    }

                    break;

                // グラフィック選択
                case CursorId.Graphic:

                    // SUBMITボタンが押された場合
                    if (Input.GetButtonDown("Submit"))
                    {
                        SelectCursor(currentCursor);
                        // Submit commits the highlighted graphic choice to both toggles and to the
                        // pending graphicMode, exactly as the tutorial row does.
                        switch (currentCursorGraphic)
                        {
                            case CursorGraphicId.High:
                                toggleGraphicHigh.isOn = true;
                                toggleGraphicNormal.isOn = false;
                                SetGraphicModeHigh(true);
                                break;
                            case CursorGraphicId.Normal:
                                toggleGraphicHigh.isOn = false;
                                toggleGraphicNormal.isOn = true;
                                SetGraphicModeNormal(true);
                                break;
                        }
                    }

                    // 右キー入力
                    // HIGH  →  NORMAL  →  HIGH・・・
                    else if (Input.GetButtonDown("Right"))
                    {
                        InActivateCursor(currentCursor);
                        // With two values, Right from Normal (0) gives 1 (High), and from High it
                        // wraps to 0.
                        currentCursorGraphic = (CursorGraphicId)(((int)currentCursorGraphic + 1) % (int)CursorGraphicId.Count);
                        ActivateCursor(currentCursor);
                    }

                    // 左キー入力
                    // NORMAL  →  HIGH  →  NORMAL・・・
                    else if (Input.GetButtonDown("Left"))
                    {
                        InActivateCursor(currentCursor);
                        // Left from Normal (0) gives -1 % 2 = -1, which is raised to 1 (High).
                        currentCursorGraphic = (CursorGraphicId)(((int)currentCursorGraphic - 1) % (int)CursorGraphicId.Count);
                        if (currentCursorGraphic < 0)
                        {
                            currentCursorGraphic += (int)CursorGraphicId.Count;
                        }
                        ActivateCursor(currentCursor);
                    }

                    break;
            }

        }
        
    }

    // 十字キー入力での
    // カーソルに応じたカーソルの表示
    void ActivateCursor(CursorId current)
    {
        // Shows only the mark for the given row. For option rows it picks the mark from the
        // remembered sub-choice, clears Selected and fires Reset so a mark left in its selected
        // animation starts fresh.
        switch (current)
        {
            case CursorId.Ok:
                okMark.GetComponent<Animator>().SetBool("Selected", false);
                okMark.GetComponent<Animator>().SetTrigger("Reset");
                okMark.GetComponent<Image>().enabled = true;
                break;
            case CursorId.Tutorial:
                switch (currentCursorTutorial)
                {
                    case CursorTutorialId.On:
                        tutorialOnMark.GetComponent<Animator>().SetBool("Selected", false);
                        tutorialOnMark.GetComponent<Animator>().SetTrigger("Reset");
                        tutorialOnMark.GetComponent<Image>().enabled = true;
                        break;
                    case CursorTutorialId.Off:
                        tutorialOffMark.GetComponent<Animator>().SetBool("Selected", false);
                        tutorialOffMark.GetComponent<Animator>().SetTrigger("Reset");
                        tutorialOffMark.GetComponent<Image>().enabled = true;
                        break;
                }
                break;
            case CursorId.Graphic:
                switch (currentCursorGraphic)
                {
                    case CursorGraphicId.High:
                        graphicHighMark.GetComponent<Animator>().SetBool("Selected", false);
                        graphicHighMark.GetComponent<Animator>().SetTrigger("Reset");
                        graphicHighMark.GetComponent<Image>().enabled = true;
                        break;
                    case CursorGraphicId.Normal:
                        graphicNormalMark.GetComponent<Animator>().SetBool("Selected", false);
                        graphicNormalMark.GetComponent<Animator>().SetTrigger("Reset");
                        graphicNormalMark.GetComponent<Image>().enabled = true;
                        break;
                }
                break;
        }
    }

    // 非アクティブ化
    void InActivateCursor(CursorId current)
    {
        // Disables only the Image. The mark's GameObject stays active and its Animator state is
        // left as is, so ActivateCursor resets it when the mark is shown again.
        switch (current)
        {
            case CursorId.Ok:
                okMark.GetComponent<Image>().enabled = false;
                break;
            case CursorId.Tutorial:
                switch (currentCursorTutorial)
                {
                    case CursorTutorialId.On:
                        tutorialOnMark.GetComponent<Image>().enabled = false;
                        break;
                    case CursorTutorialId.Off:
                        tutorialOffMark.GetComponent<Image>().enabled = false;
                        break;
                }
                break;
            case CursorId.Graphic:
                switch (currentCursorGraphic)
                {
                    case CursorGraphicId.High:
                        graphicHighMark.GetComponent<Image>().enabled = false;
                        break;
                    case CursorGraphicId.Normal:
                        graphicNormalMark.GetComponent<Image>().enabled = false;
                        break;
                }
                break;
        }
    }

    // ボタンが押された時のアニメーション反応
    void SelectCursor(CursorId current)
    {
        // OK sets Selected to true before the dialog closes, while the option rows only fire Reset
        // on the chosen mark.
        switch (current)
        {
            case CursorId.Ok:
                okMark.GetComponent<Animator>().SetBool("Selected", true);
                break;
            case CursorId.Tutorial:
                switch (currentCursorTutorial)
                {
                    case CursorTutorialId.On:
                        tutorialOnMark.GetComponent<Animator>().SetTrigger("Reset");
                        break;
                    case CursorTutorialId.Off:
                        tutorialOffMark.GetComponent<Animator>().SetTrigger("Reset");
                        break;
                }
                break;
            case CursorId.Graphic:
                switch (currentCursorGraphic)
                {
                    case CursorGraphicId.High:
                        graphicHighMark.GetComponent<Animator>().SetTrigger("Reset");
                        break;
                    case CursorGraphicId.Normal:
                        graphicNormalMark.GetComponent<Animator>().SetTrigger("Reset");
                        break;
                }
                break;
        }
    }

    void SetRadioButton() {
		// The pending fields are reloaded from SystemManager on every Open, so they always start
		// equal to the saved settings.
		this.graphicMode = (int)SystemManager.Instance.GetGraphicMode();
		this.tutorialEnabled = SystemManager.Instance.IsTutorialEnabled ();

		// Both toggles are set explicitly so that exactly one in each pair is on, whatever state
		// was left from the last session.
		if (SystemManager.Instance.IsHighGraphicMode ()) {
			this.toggleGraphicHigh.isOn = true;
			this.toggleGraphicNormal.isOn = false;
		} else {
			this.toggleGraphicNormal.isOn = true;
			this.toggleGraphicHigh.isOn = false;
		}
		SetGraphicExplanation(SystemManager.Instance.IsHighGraphicMode ());

		if (tutorialEnabled) {
			this.toggleTutorialOn.isOn = true;
			this.toggleTutorialOff.isOn = false;
		} else {
			this.toggleTutorialOff.isOn = true;
			this.toggleTutorialOn.isOn = false;
		}
		SetTutorialExplanation (tutorialEnabled);
	}

	/// <summary>
	/// Opens the dialog if it is closed, otherwise closes it. Closing this way does not save
	/// pending edits.
	/// </summary>
	public void Toggle() {
		if (!opened) {
			Open ();
		} else {
			Close ();
		}
	}

	/// <summary>
	/// SaveConfigs runs before the messages, so any receiver that reads the settings from
	/// SystemManager sees the new values. SendMessage calls the named method on the first object
	/// found with each tag.
	/// </summary>
	public void OnTouchOk() {
		SaveConfigs ();
		GameObject.FindGameObjectWithTag ("GameController").SendMessage ("SetHighSpecEffect");
		GameObject.FindGameObjectWithTag ("MainCamera").SendMessage ("ApplyGraphicMode");
		Close ();
	}

    /// <summary>
    /// The bool lets this take a toggle's new state. False is ignored, so only the toggle that
    /// turns on changes the pending mode, and turning off its partner has no effect.
    /// </summary>
    public void SetGraphicModeNormal(bool flag) {
		if (flag) {
			this.graphicMode = (int)SystemManager.GraphicMode.Normal;
			SetGraphicExplanation (false);
		}
	}

    public void SetGraphicModeHigh(bool flag) {
		if (flag) {
			this.graphicMode = (int)SystemManager.GraphicMode.High;
			SetGraphicExplanation (true);
		}
	}

    /// <summary>
    /// Like the graphic setters, this only updates the pending value and the explanation text.
    /// Nothing is saved until OnTouchOk.
    /// </summary>
    public void SetTutorialOn(bool flag) {
		if (flag) {
			this.tutorialEnabled = true;
			SetTutorialExplanation (tutorialEnabled);
		}
	}

    public void SetTutorialOff(bool flag) {
		if (flag) {
			this.tutorialEnabled = false;
			SetTutorialExplanation (tutorialEnabled);
		}
	}

	/// <summary>
	/// The text comes from LocalizeLanguage keys, so it follows the current language and is
	/// refreshed on every Open.
	/// </summary>
	void SetTutorialExplanation(bool enabled) {
		if (enabled) {
			this.toggleTutorialExpl.text = LocalizeLanguage.Get ("config:TutorialOn");
		} else {
			this.toggleTutorialExpl.text = LocalizeLanguage.Get ("config:TutorialOff");
		}
	}

	void SetGraphicExplanation(bool high) {
		if (high) {
			this.toggleGraphicExpl.text = LocalizeLanguage.Get ("config:GraphicHigh");
		} else {
			this.toggleGraphicExpl.text = LocalizeLanguage.Get ("config:GraphicNormal");
		}
	}

	void SaveConfigs() {
		// Writes both pending values, even ones that were not changed.
		SystemManager.Instance.SetGraphicMode (this.graphicMode);
		SystemManager.Instance.SetTutorialEnabled (this.tutorialEnabled);
	}

	/// <summary>
	/// The toggles are filled before the dialog becomes visible, so it never shows stale values.
	/// opened is set last, so Update handles input from the next frame.
	/// </summary>
	void Open() {
		SetRadioButton ();
		gameObject.SetActive (true);
		this.dialogAnimator.SetTrigger(@"PushButton");
		this.opened = true;
        
	}

	/// <summary>
	/// Runs on both OK and cancel. Each close deactivates the dialog and marks the config text as
	/// hidden.
	/// </summary>
	void Close() {
		gameObject.SetActive (false);
		this.opened = false;

        // チュートリアルを消すイベントを起こします
        PlayerPrefs.SetInt(TUTORIAL_CONFIG_TEXT_PREF_KEY, 1);
        tutorialConfigText.SetActive(false);
    }
}
