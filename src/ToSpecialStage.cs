/*
 * Drives the special-stage row of a stage-select screen. It builds a fixed table of eight stages,
 * restores which of them are unlocked from a saved counter, and answers button touches by showing
 * tips, showing difficulty choices or loading a scene. Stages unlock strictly in list-index order:
 * SpecialStageOpenStateNum is both the number of opened stages and the index of the next one, and
 * Update checks that entry against the saved Upoint total to blink its icon. A touch goes through
 * OnTouchSpecials to a per-stage callback, then to SelectStageButton or SelectStageButtonForEmpty,
 * and ends either in the tips dialog, whose TipsButton may unlock and play, or in a difficulty
 * dialog whose Play methods unlock and load. Shared flags such as lockTipsClose, selected, exited
 * and lockUpdateSpecialStageStatus gate these paths, and the game controller is driven only
 * through SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class ToSpecialStage : MonoBehaviour
{
    /// <summary>
    /// These values are stored in SpecialStage.type, but only STAGE_TYPE_MUSIC is ever compared; it
    /// picks the difficulty dialog over a direct scene load.
    /// </summary>
    private const string STAGE_TYPE_TUTORIAL = "tutorial";
    private const string STAGE_TYPE_MUSIC = "music";
    private const string STAGE_TYPE_ENDLESS = "endless";
    /// <summary>
    /// PlayerPrefs flag where 0 or absent means the one-time bonus for the linked store page has
    /// not been granted yet; JumpToStoreEmpty sets it to 1, and ShowDifficultyDialogForEmpty reads
    /// it to hide the bonus text.
    /// </summary>
    private const string PREFS_KEY_STORE_EMPTY = "StoreEmpty";

    /// <summary>
    /// Value type holding one stage's scene, unlock threshold, UI objects and localized texts.
    /// Because it is a struct, any change must be written back through specialStageList[index],
    /// since a change to a local copy is lost.
    /// </summary>
    private struct SpecialStage
    {
        public int id;
        public int normaPoint;
        public GameObject button;
        public GameObject frontButton;
        public string tipsText;
        public string tipsText2;
        public string clearedText;
        public string difficultyText;
        public Image[] iconImages;
        public bool opened;
        public Animator buttonAnimator;
        public string nextPointText;
        public string sceneName;
        public string tutorialSceneName;
        public bool firstSpecial;
        public bool firstMusic;
        public bool firstEndless;
        public string type;
        public int musicStageId;
        /// <summary>
        /// Invoked by OnTouchSpecials; each one points to a To* method that passes this stage's id
        /// back into selection.
        /// </summary>
        public OnTouchButtonCallback onTouchCallback;

        public delegate void OnTouchButtonCallback();

        /// <summary>
        /// Resolves the button by name at construction, and GameObject.Find only sees active
        /// objects, so the button must be active in the scene when Start runs; otherwise button is
        /// null and the GetComponent call below throws. Texts are filled later by SetLangText, and
        /// frontButton and musicStageId by SetUpSpecialStageData.
        /// </summary>
        public SpecialStage(int _id, int np, string bName, string npText, string sName, string tsName, string _type, OnTouchButtonCallback cb)
        {
            id = _id;
            normaPoint = np;
            button = GameObject.Find(bName);
            frontButton = null;
            tipsText = string.Empty;
            tipsText2 = string.Empty;
            clearedText = string.Empty;
            difficultyText = string.Empty;
            // Three slots, filled by SetIconImages in child order.
            iconImages = new Image[3];
            opened = false;
            buttonAnimator = button.GetComponent<Animator>();
            nextPointText = npText;
            sceneName = sName;
            tutorialSceneName = tsName;
            firstSpecial = false;
            firstMusic = false;
            firstEndless = false;
            type = _type;
            musicStageId = 0;
            onTouchCallback = cb;
        }
    }

    /// <summary>
    /// Copy of the saved Upoint total, written only when JumpToStoreEmpty grants the bonus; the
    /// unlock checks read PlayerPrefs directly.
    /// </summary>
    private int Upoint;
    private GameObject Next_Special_Point;
    private Text NextSpecialPoint;
    /// <summary>
    /// Saved number of opened stages, which is also the list index of the next stage to unlock; ids
    /// below it count as opened.
    /// </summary>
    private int SpecialStageOpenStateNum;
    private GameObject NextSpecial;
    private GameObject Next_Special_Text;
    private Text NextSpecialText;
    private GameObject Tips_Button_Image;
    private GameObject Tips_Button;
    private Animator Tips_Button_animator;
    /// <summary>
    /// Comes from the same object and component as Tips_Button_animator, so open and close triggers
    /// reach one Animator.
    /// </summary>
    private Animator Tips_Button_animator_2;
    private GameObject Special_Tips;
    private Text SpecialTips;
    private GameObject Tips_BlackScreen;
    private string stageTipsTxt = string.Empty;
    private int selectedStageId;
    /// <summary>
    /// Countdown for the icon blink in BlinkSpecialIcon; one 0.8 s period is split into a bright
    /// half and a dim half.
    /// </summary>
    private float timer = 0.8f;
    private float csTimer = 0.8f;
    private GameObject gameController;
    /// <summary>
    /// Makes sure the first-stage flag message in Update is sent at most once for this component's
    /// lifetime.
    /// </summary>
    private bool firstDialogCheck;
    /// <summary>
    /// Set by the OpenFirst*Dialog methods so that TipsButton ignores taps until a stage button is
    /// selected; the selection clears it.
    /// </summary>
    private bool lockTipsClose;
    /// <summary>
    /// Once set, it stops every blink for the rest of the scene, including the extra blink of stage
    /// 6.
    /// </summary>
    private bool stopBlinkingIcon;
    /// <summary>
    /// Set by playStage; it blocks further stage selection while the scene load is under way.
    /// </summary>
    private bool selected;
    private GameObject musicStageDifficulty;
    private GameObject musicStageEmptyDifficulty;
    private MusicStageSettings musicStageSettings;
    /// <summary>
    /// Guards ToOpenning and TitleButton so that a second tap can't start a second scene load.
    /// </summary>
    private bool exited;
    private bool openTips;
    private bool openDifficultyDialog;
    /// <summary>
    /// Id of the stage a first-time dialog points at; other scripts read it through
    /// GetForceSelectedStageId.
    /// </summary>
    private int forceSelectedStageId;
    private GameObject valuationDialog;
    private AdRewardDialog adRewardDialog;
    private GameObject adMovieIcon;
    private Image adMovieIconImage;
    private Animator adMovieIconAnim;
    private Text adMovieIconText;
    /// <summary>
    /// Tracks the last trigger sent to the ad icon, so BlinkOn and BlinkOff fire only when the
    /// state changes, not every frame.
    /// </summary>
    private bool adIconBlinked = false;
    private Text nextSpecialLabel;
    /// <summary>
    /// While true, Update skips all stage-status work. It is set while the store bonus message is
    /// shown and cleared by CloseTipsDialog.
    /// </summary>
    private bool lockUpdateSpecialStageStatus = false;
    /// <summary>
    /// Makes Update blink stage 6 on top of the next-to-unlock stage. Set by
    /// OpenFirstMusicStageEmptyDialog and cleared in the limited-mode branch of
    /// SelectStageButtonForEmpty.
    /// </summary>
    private bool blinkStageEmptyIcon = false;

    /// <summary>
    /// Indexed by stage id, so the list index and SpecialStage.id agree for all eight entries.
    /// </summary>
    private SpecialStage[] specialStageList;

    private void Awake()
    {
        // Looked up in Awake, so the reference is ready before any Start method runs, including
        // this one.
        adRewardDialog = GameObject.Find("AdRewardDialog").GetComponent<AdRewardDialog>();
    }

    private void Start()
    {
        // The default of 0 means a fresh save with no stage opened.
        SpecialStageOpenStateNum = PlayerPrefs.GetInt("SpecialStageOpenStateNum", 0);
        NextSpecial = GameObject.Find("NextSpecial");
        nextSpecialLabel = NextSpecial.GetComponent<Text>();
        Next_Special_Point = GameObject.Find("Next_Special_Point");
        NextSpecialPoint = Next_Special_Point.GetComponent<Text>();
        // Placeholder until the first Update overwrites it with the next stage's nextPointText.
        NextSpecialPoint.text = "> 250";
        Next_Special_Text = GameObject.Find("Next_Special_Text");
        NextSpecialText = Next_Special_Text.GetComponent<Text>();
        NextSpecialText.text = string.Empty;
        Tips_Button_Image = GameObject.Find("Tips_Button_Image");
        Tips_Button_animator = Tips_Button_Image.GetComponent<Animator>();
        Tips_Button_animator_2 = Tips_Button_Image.GetComponent<Animator>();
        Tips_Button = GameObject.Find("Tips_Button");
        Special_Tips = GameObject.Find("Special_Tips");
        SpecialTips = Special_Tips.GetComponent<Text>();
        SpecialTips.text = string.Empty;
        Tips_BlackScreen = GameObject.Find("TipsBlackScreen");
        // Each object is found first and only then deactivated, because GameObject.Find cannot
        // locate inactive objects; the cached reference is what later shows it again. The same
        // holds for the dialogs below.
        Tips_BlackScreen.SetActive(false);
        selectedStageId = -1;
        gameController = GameObject.FindGameObjectWithTag("GameController");
        musicStageDifficulty = GameObject.Find("MusicStageDifficulty");
        musicStageDifficulty.SetActive(false);
        musicStageEmptyDifficulty = GameObject.Find("MusicStageEmptyDifficulty");
        musicStageEmptyDifficulty.SetActive(false);
        musicStageSettings = gameController.GetComponent<MusicStageSettings>();
        valuationDialog = GameObject.Find("ValuationDialog");
        valuationDialog.SetActive(false);

        adMovieIcon = GameObject.Find("AdMovieButton");
        adMovieIconImage = adMovieIcon.transform.Find("sp6_bg").GetComponent<Image>();
        adMovieIconAnim = adMovieIcon.transform.Find("sp6_bg_2").GetComponent<Animator>();
        adMovieIconText = adMovieIcon.transform.Find("Text").GetComponent<Text>();

		// With a gamepad the ad button is hidden, which also makes Update skip its ad-icon
		// refresh, since that block checks activeSelf.
		if (InputManager.IsEnableGamePad())
		{
			adMovieIcon.SetActive(false);
		}

        SetUpSpecialStageData();
    }

    /// <summary>
    /// 特殊ステージ情報初期化
    /// </summary>
    private void SetUpSpecialStageData()
    {
        // Constructor arguments are, in order: id, unlock threshold in Upoint, button name,
        // threshold label, scene, tutorial scene (empty for none), type and touch callback.
        SpecialStage tutorialSlider = new SpecialStage
        (
            0,
            200,
            "sp1_2_Button",
            "> 200",
            "music_slider_TUT",
            "TUT_SP",
            STAGE_TYPE_TUTORIAL,
            ToSliderTutorial
        );

        SpecialStage musicStage00 = new SpecialStage
        (
            1,
            400,
            "sp2_Button",
            "> 400",
            "music00",
            string.Empty,
            STAGE_TYPE_MUSIC,
            ToMusic00
        );

        SpecialStage endlessStage00 = new SpecialStage
        (
            2,
            700,
            "sp2_2_Button",
            "> 700",
            "end_less",
            string.Empty,
            STAGE_TYPE_ENDLESS,
            ToEndless00
        );

        SpecialStage musicStage00_2 = new SpecialStage
        (
            3,
            3000,
            "sp3_Button",
            "> 3K",
            "music01",
            string.Empty,
            STAGE_TYPE_MUSIC,
            ToMusic00_2
        );

        SpecialStage musicStage01 = new SpecialStage
        (
            4,
            10000,
            "sp4_Button",
            "> 10K",
            "music02",
            string.Empty,
            STAGE_TYPE_MUSIC,
            ToMusic01
        );

        SpecialStage endlessStage01 = new SpecialStage
        (
            5,
            25000,
            "sp4_2_Button",
            "> 25K",
            "end_less_2",
            string.Empty,
            STAGE_TYPE_ENDLESS,
            ToEndless01
        );

        // Id 7 comes after id 6 even though its threshold is higher. Unlock order follows id, so
        // the 50000 stage at index 6 must be opened before this 99000 one.
        SpecialStage musicStage01_2 = new SpecialStage
        (
            7,
            99000,
            "sp5_Button",
            "> 99K",
            "music03",
            string.Empty,
            STAGE_TYPE_MUSIC,
            ToMusic01_2
        );

        SpecialStage musicStageEmpty = new SpecialStage
        (
            6,
            50000,
            "shoumetsu_Button",
            "> 50K",
            "music_empty",
            string.Empty,
            STAGE_TYPE_MUSIC,
            ToMusicEmpty
        );

        // Sized to the highest id plus one; each stage is stored at its own id below, so ids 0 to
        // 7 must stay unique and contiguous.
        specialStageList = new SpecialStage[8];

        tutorialSlider.firstSpecial = true;
        // Only stages 0, 1, 2 and 6 get a twin found by appending "_Front" to the button name. The
        // twin starts hidden, and SwitchFrontIcon swaps it in during a first-time dialog.
        tutorialSlider.frontButton = GameObject.Find(tutorialSlider.button.name + "_Front");
        tutorialSlider.frontButton.SetActive(false);
        // musicStageId is the index passed to MusicStageSettings.SaveSelectedStageId. Endless
        // stages keep 0 because they never reach a difficulty dialog.
        tutorialSlider.musicStageId = 0;

        musicStage00.firstMusic = true;
        musicStage00.frontButton = GameObject.Find(musicStage00.button.name + "_Front");
        musicStage00.frontButton.SetActive(false);
        musicStage00.musicStageId = 1;

        endlessStage00.firstEndless = true;
        endlessStage00.frontButton = GameObject.Find(endlessStage00.button.name + "_Front");
        endlessStage00.frontButton.SetActive(false);

        musicStage00_2.musicStageId = 2;

        musicStage01.musicStageId = 3;

        musicStage01_2.musicStageId = 4;

        musicStageEmpty.musicStageId = 5;
        musicStageEmpty.frontButton = GameObject.Find(musicStageEmpty.button.name + "_Front");
        musicStageEmpty.frontButton.SetActive(false);

        specialStageList[tutorialSlider.id] = tutorialSlider;
        specialStageList[musicStage00.id] = musicStage00;
        specialStageList[endlessStage00.id] = endlessStage00;
        specialStageList[musicStage00_2.id] = musicStage00_2;
        specialStageList[musicStage01.id] = musicStage01;
        specialStageList[endlessStage01.id] = endlessStage01;
        specialStageList[musicStage01_2.id] = musicStage01_2;
        specialStageList[musicStageEmpty.id] = musicStageEmpty;

        // ss is a copy, so the opened flag is written through the array. For example, a saved
        // count of 3 opens ids 0, 1 and 2.
        foreach (var ss in specialStageList)
        {
            if (ss.id < SpecialStageOpenStateNum)
            {
                specialStageList[ss.id].opened = true;
            }
        }

        SetLangText();
        SetSpecialIcons();
    }

    private void SetLangText()
    {
        stageTipsTxt = string.Format(LocalizeLanguage.Get("stage_select:CollectUpoint"), 100);

        // リソースの文字列を参照する必要のある部分を初期化

        specialStageList[0].tipsText = LocalizeLanguage.Get("stage_select:TutorialSlider") + "\n";
        // CollectXUpoint receives the threshold as its format argument; for stage 2 that is 700.
        specialStageList[0].tipsText += string.Format(LocalizeLanguage.Get("stage_select:CollectXUpoint"), specialStageList[0].normaPoint);

        specialStageList[1].tipsText = LocalizeLanguage.Get("stage_select:LongStage") + "\n";
        specialStageList[1].tipsText += string.Format(LocalizeLanguage.Get("stage_select:CollectXUpoint"), specialStageList[1].normaPoint);

        specialStageList[2].tipsText = LocalizeLanguage.Get("stage_select:EndressHighScore") + "\n";
        specialStageList[2].tipsText += string.Format(LocalizeLanguage.Get("stage_select:CollectXUpoint"), specialStageList[2].normaPoint);

        specialStageList[3].tipsText = LocalizeLanguage.Get("stage_select:MusicStageV2") + "\n";
        specialStageList[3].tipsText += string.Format(LocalizeLanguage.Get("stage_select:CollectXUpoint"), specialStageList[3].normaPoint);

        specialStageList[4].tipsText = LocalizeLanguage.Get("stage_select:MusicStageV3") + "\n";
        specialStageList[4].tipsText += string.Format(LocalizeLanguage.Get("stage_select:CollectXUpoint"), specialStageList[4].normaPoint);

        specialStageList[5].tipsText = LocalizeLanguage.Get("stage_select:EndressStageV2") + "\n";
        specialStageList[5].tipsText += string.Format(LocalizeLanguage.Get("stage_select:CollectXUpoint"), specialStageList[5].normaPoint);

        specialStageList[6].tipsText = LocalizeLanguage.Get("stage_select:MusicStageEmpty") + "\n";
        specialStageList[6].tipsText += string.Format(LocalizeLanguage.Get("stage_select:CollectXUpoint"), specialStageList[6].normaPoint);

        specialStageList[6].tipsText2 = LocalizeLanguage.Get("stage_select:MusicStageEmpty") + "\n";
        // Second tips text for stage 6, used in limited play mode. The max and remaining play
        // counts are read only once, here, when Start runs.
        specialStageList[6].tipsText2 += string.Format(LocalizeLanguage.Get("stage_select:CollectXUpointEmpty"), specialStageList[6].normaPoint, NotificationManager.Instance.GetMaxPlayCount(), NotificationManager.Instance.GetRemainPlayCount());

        specialStageList[7].tipsText = LocalizeLanguage.Get("stage_select:MusicStageV4") + "\n";
        specialStageList[7].tipsText += string.Format(LocalizeLanguage.Get("stage_select:CollectXUpoint"), specialStageList[7].normaPoint);

        // clearedText is shown when a stage has reached its threshold but is not opened yet; it
        // has two lines for every stage except the tutorial.
        specialStageList[0].clearedText = LocalizeLanguage.Get("stage_select:TutorialSliderNowAvailable");

        specialStageList[1].clearedText = LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailable");
        specialStageList[1].clearedText += "\n" + LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailableCommon");

        specialStageList[2].clearedText = LocalizeLanguage.Get("stage_select:SpecialEndressNowAvailable");
        specialStageList[2].clearedText += "\n" + LocalizeLanguage.Get("stage_select:SpecialEndressNowAvailableCommon");

        specialStageList[3].clearedText = LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailableV2");
        specialStageList[3].clearedText += "\n" + LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailableCommon");

        specialStageList[4].clearedText = LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailableV3");
        specialStageList[4].clearedText += "\n" + LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailableCommon");

        specialStageList[5].clearedText = LocalizeLanguage.Get("stage_select:SpecialEndressNowAvailableV2");
        specialStageList[5].clearedText += "\n" + LocalizeLanguage.Get("stage_select:SpecialEndressNowAvailableCommon");

        specialStageList[6].clearedText = LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailableEmpty");
        specialStageList[6].clearedText += "\n" + LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailableCommon");

        specialStageList[7].clearedText = LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailableV4");
        specialStageList[7].clearedText += "\n" + LocalizeLanguage.Get("stage_select:SpecialMusicNowAvailableCommon");

        // difficultyText is set only for music stages 1, 3, 4, 6 and 7, the ones that reach a
        // difficulty dialog; stage 6 puts its threshold into a playable-condition line.
        specialStageList[1].difficultyText = LocalizeLanguage.Get("stage_select:MusicStage") + "\n\n";
        specialStageList[1].difficultyText += LocalizeLanguage.Get("stage_select:MusicStageCommon");

        specialStageList[3].difficultyText = LocalizeLanguage.Get("stage_select:MusicStageV2") + "\n\n";
        specialStageList[3].difficultyText += LocalizeLanguage.Get("stage_select:MusicStageCommon");

        specialStageList[4].difficultyText = LocalizeLanguage.Get("stage_select:MusicStageV3") + "\n\n";
        specialStageList[4].difficultyText += LocalizeLanguage.Get("stage_select:MusicStageCommon");

        specialStageList[6].difficultyText = LocalizeLanguage.Get("stage_select:MusicStageEmpty") + "\n\n";
        specialStageList[6].difficultyText += string.Format(LocalizeLanguage.Get("stage_select:MusicStageEmptyPlayable"), specialStageList[6].normaPoint);

        specialStageList[7].difficultyText = LocalizeLanguage.Get("stage_select:MusicStageV4") + "\n\n";
        specialStageList[7].difficultyText += LocalizeLanguage.Get("stage_select:MusicStageCommon");
    }

    private void SetSpecialIcons()
    {
        foreach (var ss in specialStageList)
        {
            // Icon images are cached before any colour change, because TurnOnSpecialIcon only
            // touches images already in the cache.
            SetIconImages(ss, ss.button);
            if (ss.opened)
            {
                TurnOnSpecialIcon(ss.id);
            }
            // In limited play mode stage 6 is drawn fully lit even while locked, which matches
            // SelectStageButtonForEmpty letting it be played.
            if (isMusicStageEmpty(ss.sceneName) && NotificationManager.Instance.IsPlayableLimitedMode())
            {
                TurnOnSpecialIcon(ss.id);
            }
        }
    }

    /// <summary>
    /// アイコンのImageコンポーネントを取得
    /// </summary>
    private void SetIconImages(SpecialStage ss, GameObject button)
    {
        int cnt = 0;
        foreach (Transform child in button.transform)
        {
            if (child.name == "TV_select_mark")
            {
                // PS4のホーム画面で選択されているアイコンに付く白枠は無視
                continue;
            }

            if (child.name == "Button_anime")
            {
                // Done状態アニメーションは無視
                continue;
            }

            Image image = child.gameObject.GetComponent<Image>();

            if (image == null)
            {
                continue;
            }

            specialStageList[ss.id].iconImages[cnt] = image;
            cnt++;
        }
    }

    public void OpenFirstDialog()
    {
        // Writes straight onto the Special_Tips Text, which is the same component cached as
        // SpecialTips.
        Special_Tips.GetComponent<Text>().text = LocalizeLanguage.Get("stage_select:Welcome");
        OpenTipsDialog();
    }

    public void OpenFirstClearDialog()
    {
        Special_Tips.GetComponent<Text>().text = LocalizeLanguage.Get("stage_select:FirstClear") + "\n" + LocalizeLanguage.Get("stage_select:TutorialOff");
        OpenTipsDialog();
    }

    /// <summary>
    /// Shows the front copy of stage 0 above the tips overlay, locks the tips button so that only
    /// that stage can be tapped, and records the stage for GetForceSelectedStageId. The two methods
    /// below repeat these steps for their own ids.
    /// </summary>
    public void OpenFirstSpecialStageDialog()
    {
        int id = 0;

        SwitchFrontIcon(id);

        Special_Tips.GetComponent<Text>().text = LocalizeLanguage.Get("stage_select:FirstSpecial");

        OpenTipsDialog();

        lockTipsClose = true;

        forceSelectedStageId = id;
    }

    public void OpenFirstMusicStageDialog()
    {
        int id = 1;

        SwitchFrontIcon(id);

        Special_Tips.GetComponent<Text>().text = string.Format(LocalizeLanguage.Get("stage_select:FirstMusical"), specialStageList[id].normaPoint);

        OpenTipsDialog();

        lockTipsClose = true;

        forceSelectedStageId = id;
    }

    public void OpenFirstEndlessStageDialog()
    {
        int id = 2;

        SwitchFrontIcon(id);

        Special_Tips.GetComponent<Text>().text = string.Format(LocalizeLanguage.Get("stage_select:FirstEndress"), specialStageList[id].normaPoint);

        OpenTipsDialog();

        lockTipsClose = true;

        forceSelectedStageId = id;
    }

    /// <summary>
    /// Besides the common steps, this starts the notification run and makes Update blink stage 6
    /// every frame.
    /// </summary>
    public void OpenFirstMusicStageEmptyDialog()
    {
        int id = 6;

        SwitchFrontIcon(id);

        blinkStageEmptyIcon = true;

        Special_Tips.GetComponent<Text>().text = LocalizeLanguage.Get("stage_select:FirstMusicEmpty")+"\n\n"+LocalizeLanguage.Get("stage_select:GraphicMode");

        OpenTipsDialog();

        lockTipsClose = true;

        forceSelectedStageId = id;

        NotificationManager.Instance.StartNotification();
    }

    private void SwitchFrontIcon(int id)
    {
        // Stages without a front twin are left unchanged. The image cache is pointed at the front
        // copy before the normal button is hidden, so blinking affects the visible icon.
        var ss = specialStageList[id];

        if (ss.frontButton == null)
        {
            return;
        }

        ss.frontButton.SetActive(true);

        SetIconImages(ss, ss.frontButton);

        ss.button.SetActive(false);
    }

    private void SwitchBackIcon(int id)
    {
        // Reverse of SwitchFrontIcon, called once the stage has been picked, so the cached images
        // point back at the normal button.
        var ss = specialStageList[id];

        if (ss.frontButton == null)
        {
            return;
        }

        ss.button.SetActive(true);

        SetIconImages(ss, ss.button);

        ss.frontButton.SetActive(false);
    }

    /// <summary>
    /// Shows the tips overlay and stops flick input on the game controller; the caller sets the
    /// text first. openTips is read by other scripts through IsOpenedTips.
    /// </summary>
    public void OpenTipsDialog()
    {
        Tips_Button_Image.GetComponent<Image>().enabled = true;
        Tips_Button.GetComponent<Image>().enabled = true;
        Tips_Button.GetComponent<Button>().enabled = true;
        Tips_BlackScreen.SetActive(true);
        Tips_Button_animator.SetTrigger("PushButton");
        gameController.SendMessage("SetFlickActive", false);
        openTips = true;
    }

    /// <summary>
    /// Clears the text, turns flick input back on, and releases lockUpdateSpecialStageStatus, which
    /// ends the pause that JumpToStoreEmpty starts.
    /// </summary>
    private void CloseTipsDialog()
    {
        Tips_Button_Image.GetComponent<Image>().enabled = false;
        Tips_Button_animator_2.SetTrigger("PushWindow");
        Tips_Button.GetComponent<Image>().enabled = false;
        Tips_Button.GetComponent<Button>().enabled = false;
        Tips_BlackScreen.SetActive(false);
        SpecialTips.text = string.Empty;
        gameController.SendMessage("SetFlickActive", true);
        openTips = false;
        lockUpdateSpecialStageStatus = false;
    }

    public void OpenValuationDialog()
    {
        // Children are looked up by name on every call; the dialog is activated before its opening
        // trigger is set.
        var dialogImage = valuationDialog.transform.Find("DialogImage");
        var dialogText = valuationDialog.transform.Find("DialogText");
        valuationDialog.SetActive(true);
        var anim = dialogImage.GetComponent<Animator>();
        anim.SetTrigger("PushButton");
        var text = dialogText.GetComponent<Text>();
        text.text = LocalizeLanguage.Get("stage_select:Valuation");
    }

    public void CloseValuationDialog()
    {
        var dialogImage = valuationDialog.transform.Find("DialogImage");
        var anim = dialogImage.GetComponent<Animator>();
        anim.SetTrigger("PushWindow");
        valuationDialog.SetActive(false);
    }

    public void JumpToStore()
    {
        // Opens the page from GetAndroidStoreUrl and then hides the valuation dialog.
        Application.OpenURL(GetAndroidStoreUrl());
        CloseValuationDialog();
    }

    private string GetAndroidStoreUrl()
    {
        return "https://play.google.com/store/apps/details?id=APP_PACKAGE_ID";
    }

    private string GetIOSStoreUrl()
    {
        return "https://itunes.apple.com/us/app/mg-cube./idAPP_ID?mt=8";
    }

    public void JumpToStoreEmpty()
    {
        // The flag is read and then set to 1 before the branch, so the bonus is granted at most
        // once per save however often the link is tapped. The store page and the analytics event
        // run on every call.
        var empty = PlayerPrefs.GetInt(PREFS_KEY_STORE_EMPTY, 0)==0;
        PlayerPrefs.SetInt(PREFS_KEY_STORE_EMPTY, 1);
        if (empty)
        {
            CloseDifficultyDialog();
            // Pauses Update so the status label stays still while the bonus message is shown;
            // CloseTipsDialog releases it.
            lockUpdateSpecialStageStatus = true;
            int IncrementUpoint = 500;
            int MaxUpoint = 999999;
            Upoint = PlayerPrefs.GetInt("Upoint") + IncrementUpoint;
            // Capped at 999999. For example, a saved 999800 plus 500 gives 1000300, which becomes
            // 999999.
            Upoint = Mathf.Min(Upoint, MaxUpoint);
            PlayerPrefs.SetInt("Upoint", Upoint);
            GameObject.Find("Upoint_txt").GetComponent<Text>().text = "×" + Upoint.ToString();
            SpecialTips.text = IncrementUpoint + "Upointを入手しました";
            OpenTipsDialog();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=EMPTY_APP_PACKAGE_ID");
        SystemManager.Instance.LogEventWithOnce("EmptyLinkInStageSelect");
    }

    /// <summary>
    /// Each frame, tracks the next stage to unlock: moves the label under its button, shows its
    /// threshold text and, once the saved Upoint reach the threshold, blinks its icon.
    /// </summary>
    private void Update()
    {
        if (lockUpdateSpecialStageStatus)
        {
            return;
        }

        // The next stage is the entry at the opened count; once all eight are open, the label
        // shows a dash instead.
        var index = SpecialStageOpenStateNum;
        
        if(index < specialStageList.Length) {

            var stage = specialStageList[index];

            // The label sits 120 units below the button, using the button's local position.
            nextSpecialLabel.rectTransform.localPosition = new Vector3(
                stage.button.transform.localPosition.x,
                stage.button.transform.localPosition.y - 120,
                0
            );

            NextSpecialPoint.text = stage.nextPointText;

            if (PlayerPrefs.GetInt("Upoint") >= stage.normaPoint)
            {
                // Only stages 0, 1 and 2 carry a first flag, so reaching any other threshold sets
                // firstDialogCheck without sending a message.
                if (!firstDialogCheck)
                {
                    if (stage.firstSpecial)
                    {
                        gameController.SendMessage("SetFirstSpecialStageFlag");
                    }
                    else if (stage.firstMusic)
                    {
                        gameController.SendMessage("SetFirstMusicStageFlag");
                    }
                    else if (stage.firstEndless)
                    {
                        gameController.SendMessage("SetFirstEndlessStageFlag");
                    }

                    firstDialogCheck = true;
                }

                // When stage 6 becomes reachable by points, an active notification run is stopped.
                if (isMusicStageEmpty(stage.sceneName) && NotificationManager.Instance.IsActive())
                {
                    NotificationManager.Instance.SetInactive();
                }

                BlinkSpecialIcon(stage.id);
            }
        } else {
            NextSpecialPoint.text = "×――";
        }

        // The ad icon follows AdRewardManager every frame; the two helpers act only when the state
        // changes.
        if (adMovieIcon.activeSelf)
        {
            if (AdRewardManager.Instance.CanShowAd())
            {
                TurnOnComingSoonIcon();
            }
            else
            {
                TurnOffComingSoonIcon();
            }
        }
        // Runs in addition to the blink above. Both calls share timer, so in a frame where both
        // run, the cycle advances twice.
        if (blinkStageEmptyIcon)
        {
            BlinkSpecialIcon(6);
        }
    }

    /// <summary>
    /// Counts timer down by frame time. From 0.8 to 0.4 the icons are opaque white, from 0.4 to 0
    /// they are at 20% alpha, and below 0 the timer resets to 0.8 with no colour change that frame.
    /// Example: timer 0.45 with deltaTime 0.1 becomes 0.35, so that frame is drawn dim.
    /// </summary>
    private void BlinkSpecialIcon(int id)
    {
        if (stopBlinkingIcon)
        {
            return;
        }

        timer -= Time.deltaTime;
        if (timer >= 0.4f)
        {

            for (int i = 0; i < specialStageList[id].iconImages.Length; i++)
            {
                var image = specialStageList[id].iconImages[i];

                if (image == null)
                {
                    continue;
                }

                image.color = Color.white;
            }
        }
        else if (timer >= 0 && timer < 0.4f)
        {
            for (int i = 0; i < specialStageList[id].iconImages.Length; i++)
            {
                var image = specialStageList[id].iconImages[i];

                if (image == null)
                {
                    continue;
                }

                image.color = new Color(1f, 1f, 1f, 0.2f);
            }
        }
        else
        {
            timer = 0.8f;
        }
    }

    /// <summary>
    /// Sets the cached icons to opaque white, which ends any dim phase; empty slots, left when a
    /// button has fewer than three images, are skipped.
    /// </summary>
    void TurnOnSpecialIcon(int id)
    {
        for (int i = 0; i < specialStageList[id].iconImages.Length; i++)
        {
            var image = specialStageList[id].iconImages[i];

            if (image == null)
            {
                continue;
            }

            image.color = Color.white;
        }
    }

    void TurnOnComingSoonIcon()
    {
        if (!adIconBlinked)
        {
            adMovieIconAnim.SetTrigger("BlinkOn");
            adMovieIconImage.color = new Color(1f, 1f, 1f, 1f);
            adMovieIconText.color = new Color(1f, 1f, 1f, 1f);
            adIconBlinked = true;
        }
    }

    void TurnOffComingSoonIcon()
    {
        if (adIconBlinked)
        {
            adMovieIconAnim.SetTrigger("BlinkOff");
            adMovieIconImage.color = new Color(1f, 1f, 1f, 0.2f);
            adMovieIconText.color = new Color(1f, 1f, 1f, 0.2f);
            adIconBlinked = false;
        }
    }

    /// <summary>
    /// Handles a touch on a normal stage. A locked stage shows either its requirement text or, when
    /// it is next in line and its threshold is met, its unlock text with the icon restored, plus
    /// the difficulty panel for music stages; the unlock itself waits for TipsButton or a Play
    /// method. An opened music stage shows the difficulty dialog, and any other opened stage loads
    /// at once.
    /// </summary>
    void SelectStageButton(int id)
    {
        if (selected)
        {
            return;
        }

        if (id >= specialStageList.Length)
        {
            return;
        }

        SpecialStage ss = specialStageList[id];

        // Recorded before the checks because isEnableToOpenStage compares selectedStageId with the
        // next index.
        selectedStageId = id;

        SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);

        if (!ss.opened)
        {
            if (!isEnableToOpenStage(ss.id))
            {
                SpecialTips.text = ss.tipsText;
            }
            else
            {
                SpecialTips.text = ss.clearedText;
                SwitchBackIcon(ss.id);
                // Once any stage reaches its unlock screen, blinking stops for all stages.
                stopBlinkingIcon = true;
                TurnOnSpecialIcon(ss.id);
                if (ss.type == STAGE_TYPE_MUSIC)
                {
                    // With firstTime true this only shows the panel, so the tips dialog opened
                    // below carries clearedText instead of difficultyText.
                    ShowDifficultyDialog(ss.id, true);
                }
            }

            OpenTipsDialog();
        }
        else
        {
            if (ss.type == STAGE_TYPE_MUSIC)
            {
                ShowDifficultyDialog(ss.id, false);
            }
            else
            {
                playStage(ss.id);
            }
        }

        // Any selection releases the lock set by the first-time dialogs.
        lockTipsClose = false;
    }

    /// <summary>
    /// Variant for stage 6 that always ends in the tips dialog. When the stage is locked outside
    /// limited play mode, only the requirement text is shown. In limited play mode a locked stage
    /// is still offered, with the easy button hidden and the play-count text; when opened or
    /// reachable, the full empty-stage panel is shown.
    /// </summary>
    void SelectStageButtonForEmpty(int id)
    {
        if (selected)
        {
            return;
        }

        if (id >= specialStageList.Length)
        {
            return;
        }

        SpecialStage ss = specialStageList[id];

        selectedStageId = id;

        SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);

        if (!ss.opened)
        {
            if (!isEnableToOpenStage(ss.id))
            {
                SpecialTips.text = ss.tipsText;

                if (NotificationManager.Instance.IsPlayableLimitedMode())
                {
                    SwitchBackIcon(ss.id);
                    stopBlinkingIcon = true;
                    TurnOnSpecialIcon(ss.id);

                    ShowDifficultyDialogForEmpty(ss.id, true);
                    SpecialTips.text = ss.tipsText2;
                    // Stops the extra blink of stage 6 that OpenFirstMusicStageEmptyDialog
                    // started.
                    blinkStageEmptyIcon = false;
                }
            }
            else
            {
                SpecialTips.text = ss.clearedText;
                SwitchBackIcon(ss.id);
                stopBlinkingIcon = true;
                TurnOnSpecialIcon(ss.id);

                ShowDifficultyDialogForEmpty(ss.id, false);
            }
        }
        else
        {
            SpecialTips.text = ss.difficultyText;
            ShowDifficultyDialogForEmpty(ss.id, false);
        }

        OpenTipsDialog();

        lockTipsClose = false;
    }

    public void ToOpenning()
    {
        if (exited)
        {
            return;
        }

        // The exited flag is set after the load starts, so later calls return early.
        SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
        FadeManager.Instance.LoadLevel("Opening_2", 1.5f);
        exited = true;
    }

    /// <summary>
    /// Button ids are offset by one from list indices: 0 goes to the opening scene, 9 (list length
    /// plus one) to the ad or coming-soon dialog, and 1 to 8 to list index id minus one. Example:
    /// id 3 gives index 2, the first endless stage, whose callback calls SelectStageButton(2).
    /// </summary>
    public void OnTouchSpecials(int id)
    {
        if (id == 0)
        {
            ToOpenning();
            return;
        }

        if (id == specialStageList.Length + 1)
        {
            OpenComingSoonDialog();
            return;
        }

        var index = id - 1;
        SpecialStage ss = specialStageList[index];
        ss.onTouchCallback();
    }

    /// <summary>
    /// Uses the same id mapping as OnTouchSpecials and returns whichever of the normal or front
    /// button is active. It returns null for indices past the list, and also for a stage with no
    /// front twin whose normal button is inactive.
    /// </summary>
    public GameObject GetSpecialsButtonObj(int id)
    {
        if (id == 0)
        {
            return GameObject.Find("sp1_Button");
        }

        if (id == specialStageList.Length + 1)
        {
            return GameObject.Find("sp6_Button");
        }

        var index = id - 1;

        if (index >= specialStageList.Length)
        {
            return null;
        }

        SpecialStage ss = specialStageList[index];

        if (ss.button.activeSelf)
        {
            return ss.button;
        }
        else
        {
            return ss.frontButton;
        }
    }

    public void ToSliderTutorial()
    {
        int id = 0;
        SelectStageButton(id);
        // Runs after selection and stores music stage 0 with difficulty 1, the same value that
        // PlayHardStage passes.
        musicStageSettings.SaveSelectedStageId(0, 1); //チュートリアルのハード
    }

    public void ToMusic00()
    {
        int id = 1;
        SelectStageButton(id);
    }

    public void ToMusic00_2()
    {
        int id = 3;
        SelectStageButton(id);
    }

    public void ToMusic01()
    {
        int id = 4;
        SelectStageButton(id);
    }
    public void ToMusic01_2()
    {
        int id = 7;
        SelectStageButton(id);
    }

    public void ToEndless00()
    {
        int id = 2;
        SelectStageButton(id);
    }

    public void ToEndless01()
    {
        int id = 5;
        SelectStageButton(id);
    }

    /// <summary>
    /// The only callback routed to SelectStageButtonForEmpty instead of SelectStageButton.
    /// </summary>
    public void ToMusicEmpty()
    {
        int id = 6;
        SelectStageButtonForEmpty(id);
    }

    public void OpenComingSoonDialog()
    {
        // When an ad can be shown, the reward dialog opens; otherwise the tips dialog shows fixed
        // text.
        if (AdRewardManager.Instance.CanShowAd())
        {
            adRewardDialog.Open();
        }
        else
        {
            SpecialTips.text = "Coming soon";
            OpenTipsDialog();
        }
    }

    /// <summary>
    /// With firstTime true, the tips text and dialog are left to the caller. With false, the text
    /// is replaced by the stage's difficulty description and the dialog is opened. Either way,
    /// IsOpenedDifficultyDialog then reports true.
    /// </summary>
    private void ShowDifficultyDialog(int id, bool firstTime)
    {
        musicStageDifficulty.SetActive(true);
        if (!firstTime)
        {
            SpecialTips.text = specialStageList[id].difficultyText;
            OpenTipsDialog();
        }
        openDifficultyDialog = true;
    }

    /// <summary>
    /// Lays out the empty-stage panel. limited hides the easy button and moves the link and bonus
    /// to x = -400. Link and bonus are then hidden for non-Japanese language, a gamepad, or a
    /// closed link flag, and the hard button is centred at x = 0 if easy is hidden. Otherwise, the
    /// bonus text is hidden once the StoreEmpty flag is set.
    /// </summary>
    private void ShowDifficultyDialogForEmpty(int id, bool limited)
    {
        musicStageEmptyDifficulty.SetActive(true);

        var link = musicStageEmptyDifficulty.transform.Find("LinkButton");
        var bonus = musicStageEmptyDifficulty.transform.Find("BonusText");

        var easy = musicStageEmptyDifficulty.transform.Find("EasyButton");
        var hard = musicStageEmptyDifficulty.transform.Find("HardButton");

        if (limited)
        {
            easy.gameObject.SetActive(false);

            var linkTransform = link.GetComponent<RectTransform>();

            // Only x changes: the Vector3 converts to the Vector2 anchoredPosition and keeps the
            // current y.
            linkTransform.anchoredPosition = new Vector3(-400f, linkTransform.anchoredPosition.y);

            var bonusTransform = bonus.GetComponent<RectTransform>();

            bonusTransform.anchoredPosition = new Vector3(-400f, bonusTransform.anchoredPosition.y);
        }

		if ((SystemLanguagePlugin.GetCurrentLanguageId() != SystemLanguagePlugin.LanguageId.Japanese)
			|| InputManager.IsEnableGamePad()
			|| !SystemManager.Instance.isOpenEmptyLink())
        {
            link.gameObject.SetActive(false);
            bonus.gameObject.SetActive(false);

            if (!easy.gameObject.activeSelf)
            {
                var hardTransform = hard.GetComponent<RectTransform>();
                hardTransform.anchoredPosition = new Vector3(0f, hardTransform.anchoredPosition.y);
            }
        }
        else
        {
            bool linkFlag = PlayerPrefs.GetInt(PREFS_KEY_STORE_EMPTY, 0) == 0;
            
            if(!linkFlag)
            {
                bonus.gameObject.SetActive(false);
            }
        }

        openDifficultyDialog = true;
    }

    public void CloseDifficultyDialog()
    {
        // The empty-stage panel is checked first. Closing the tips dialog also releases
        // lockUpdateSpecialStageStatus.
        if (musicStageEmptyDifficulty.activeSelf)
        {
            musicStageEmptyDifficulty.SetActive(false);
        }
        else
        {
            musicStageDifficulty.SetActive(false);
        }
        CloseTipsDialog();
        openDifficultyDialog = false;
    }

    public void PlayEasyStage()
    {
        // Depends on an earlier selection having set selectedStageId. The chosen musicStageId is
        // saved with difficulty 0, while PlayHardStage uses 1.
        var id = specialStageList[selectedStageId].musicStageId;
        musicStageSettings.SaveSelectedStageId(id, 0);

        // OpenStage succeeds only when the selected stage is next in line and its threshold is
        // met; replaying an opened stage leaves the count unchanged.
        OpenStage();
        playStage(selectedStageId);
    }

    public void PlayHardStage()
    {
        var id = specialStageList[selectedStageId].musicStageId;
        musicStageSettings.SaveSelectedStageId(id, 1);

        OpenStage();
        playStage(selectedStageId);
    }

    /// <summary>
    /// ステージを解放
    /// </summary>
    private bool OpenStage()
    {
        // Only the entry at SpecialStageOpenStateNum can open, so stages unlock one at a time in
        // index order. It returns false when all are open, when the entry is already open, or when
        // the condition fails.
        if (SpecialStageOpenStateNum >= specialStageList.Length)
        {
            return false;
        }

        SpecialStage ss = specialStageList[SpecialStageOpenStateNum];

        if (!ss.opened && isEnableToOpenStage(ss.id))
        {
            specialStageList[SpecialStageOpenStateNum].opened = true;
            TurnOnSpecialIcon(ss.id);
            // The open count is what Start uses to restore opened stages, so it is persisted.
            SpecialStageOpenStateNum++;
            PlayerPrefs.SetInt("SpecialStageOpenStateNum", SpecialStageOpenStateNum);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 条件を満たしているかチェックし、OpenStageと合わせて使用する
    /// </summary>
    private bool isEnableToOpenStage(int specialStageId)
    {
        // True only when the currently selected stage is the next in line and the saved Upoint
        // reach the threshold of specialStageId. Example: with 2 stages opened and selectedStageId
        // 2, a total of 700 or more makes stage 2 openable, while selecting stage 3 gives false
        // whatever the points.
        if (specialStageId >= specialStageList.Length)
        {
            return false;
        }

        if (selectedStageId != SpecialStageOpenStateNum)
        {
            return false;
        }

        SpecialStage ss = specialStageList[specialStageId];

        return PlayerPrefs.GetInt("Upoint") >= ss.normaPoint;
    }

    private bool isMusicStageEmpty(string sceneName)
    {
        // Stage 6 is recognised by its scene name, not by its id.
        return sceneName == "music_empty";
    }

    /// <summary>
    /// ステージを始める
    /// </summary>
    private void playStage(int specialStageId)
    {
        if (specialStageId >= specialStageList.Length)
        {
            return;
        }

        SpecialStage ss = specialStageList[specialStageId];

        SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);

        // Only stage 0 has a tutorial scene, so only it can switch to one when tutorials are
        // enabled.
        if (SystemManager.Instance.IsTutorialEnabled() && ss.tutorialSceneName != string.Empty)
        {
            FadeManager.Instance.LoadLevel(ss.tutorialSceneName, 1.5f);
        }
        else
        {
            FadeManager.Instance.LoadLevel(ss.sceneName, 1.5f);
        }

        if (isMusicStageEmpty(ss.sceneName))
        {
            // Each load of stage 6 uses up one remaining play.
            NotificationManager.Instance.DecrementRemainPlayCount();
        }

        // Blocks further selection, stops selection on the controller and saves the player
        // position before the fade finishes.
        selected = true;
        gameController.SendMessage("SetSelectActive", false);
        gameController.SendMessage("SaveCurrentPlayerPos");
        SoundManager.Instance.StopBGM();
    }

    private void OpenText()
    {
        SpecialTips.text = stageTipsTxt;
    }

    public void TipsButton()
    {
        // Closing the tips dialog doubles as the unlock confirmation: if OpenStage opens the
        // selected stage, that stage is loaded straight away. Taps are ignored while a first-time
        // dialog holds lockTipsClose.
        if (lockTipsClose)
        {
            return;
        }

        bool open = OpenStage();

        if (open)
        {
            playStage(selectedStageId);
        }

        CloseTipsDialog();
    }

    public bool IsOpenedTips()
    {
        return openTips;
    }

    public bool IsOpenedDifficultyDialog()
    {
        return openDifficultyDialog;
    }

    public bool IsLockTipsClose()
    {
        return lockTipsClose;
    }

    public int GetForceSelectedStageId()
    {
        return forceSelectedStageId;
    }

    public void TitleButton()
    {
        if (exited)
        {
            return;
        }
        // Saves the player position before the title fade; exited is shared with ToOpenning, so
        // only one of the two exits can run.
        this.gameController.SendMessage("SaveCurrentPlayerPos");
        SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
        SoundManager.Instance.StopBGM();             // BGM停止
        FadeManager.Instance.LoadLevel("Title", 1.5f);
        exited = true;
    }
}
