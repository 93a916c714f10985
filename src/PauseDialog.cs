/*
 * Runs the in-game pause dialog. Open freezes time, pauses the BGM and locks the player's power,
 * and Cancel undoes these steps, keeping time frozen if a tutorial is open. Retry reloads the
 * current scene and Back fades to the stage-select scene; both restore the time scale, stop sound,
 * count up the ad manager and update the saved miss count. With a gamepad, Update moves a cursor
 * across Retry, Back and Cancel with Left and Right and runs the chosen action on Submit. The
 * object starts inactive, so Update runs only while the dialog is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseDialog : MonoBehaviour {
    /// <summary>
    /// The order sets the Left and Right order, and Count, 3, is the cycle length.
    /// </summary>
    enum CursorId
    {
        Retry,
        Back,
        Cancel,
        Count
    }
    private const string nextSceneName = "sgage_select"; //次のシーンの名前

    private Animator pauseDialogAnimator; //ポーズダイアログのアニメーター  
    private bool opened; //ポーズダイアログが開いているかどうか
    /// <summary>
    /// Set to 1.0 in Start and never read from Time.timeScale, so every restore goes back to full
    /// speed.
    /// </summary>
    private float timeScale; //ポーズダイアログが開く前のタイムスケール
    /// <summary>
    /// While true, Open returns at once, so neither Toggle nor outside callers can pause.
    /// </summary>
    private bool locked; //ロックの有無
    private TutorialController tutorialController; //チュートリアルコントローラー
    private power_output_2 power; //パワー
    private bool backFromSocialShare; //ソーシャルシェアから戻ってきたか
    private bool enableGamePad;
    private CursorId currentCursor;
    private GameObject retryMark;
    private GameObject backMark;
    private GameObject cancelMark;

	// Use this for initialization
	void Awake () {
        //ポーズダイアログのアニメーターを取得
        pauseDialogAnimator = transform.Find("DialogFrameImage").GetComponent<Animator>();

        //ゲームに関わるコントローラーを取得
        GameObject gameController = GameObject.FindGameObjectWithTag("GameController");
        if (gameController != null)
        {
            tutorialController = gameController.GetComponent<TutorialController>();
        }
        // The null checks on power elsewhere cover a player object without this component.
        power = GameObject.FindGameObjectWithTag("Player").GetComponent<power_output_2>();
	}
	
	// Use this for initialization
	void Start () {
        timeScale = 1.0f;
        enableGamePad = InputManager.IsEnableGamePad();
        if ( enableGamePad ) {
            // Cancel starts highlighted, so Submit right after opening resumes play.
            currentCursor = CursorId.Cancel;
            retryMark = GameObject.Find("Retry_TV_select_mark");
            backMark = GameObject.Find("Back_TV_select_mark");
            cancelMark = GameObject.Find("Cancel_TV_select_mark");
        }
        // The dialog begins hidden, and its Update does not run until Open reactivates it.
        gameObject.SetActive(false);
	}
    void Update()
    {
        if (!enableGamePad)
        {
            return;
        }

        if (Input.GetButtonDown("Left"))
        {
            InActivateCursor(currentCursor);
            // Example: Left from Retry (0) gives -1 % 3 = -1, which the next line turns into 2,
            // Cancel.
            currentCursor = (CursorId)(((int)currentCursor - 1) % (int)CursorId.Count);
            currentCursor = (int)currentCursor < 0 ? (CursorId)((int)currentCursor + (int)CursorId.Count) : currentCursor;
            ActivateCursor(currentCursor);
        }
        else if (Input.GetButtonDown("Right"))
        {
            InActivateCursor(currentCursor);
            // Right from Cancel gives 3 % 3 = 0, Retry.
            currentCursor = (CursorId)(((int)currentCursor + 1) % (int)CursorId.Count);
            ActivateCursor(currentCursor);
        }

        if (Input.GetButtonDown("Submit"))
        {
            switch (currentCursor)
            {
                case CursorId.Retry:
                    SelectCursor(currentCursor);
                    OnRetry();
                    break;
                case CursorId.Back:
                    SelectCursor(currentCursor);
                    OnTouchBack();
                    break;
                case CursorId.Cancel:
                    SelectCursor(currentCursor);
                    OnTouchCancel();
                    break;
                default:
                    break;
            }
        }
    }
	/// <summary>
	/// Shows a cursor's mark with Selected cleared and Reset fired, so its idle animation restarts.
	/// </summary>
	private void ActivateCursor(CursorId current)
	{
        if (current == CursorId.Retry)
		{
			retryMark.GetComponent<Animator>().SetBool("Selected", false);
			retryMark.GetComponent<Animator>().SetTrigger("Reset");
			retryMark.GetComponent<Image>().enabled = true;
		}
		else if (current == CursorId.Back)
		{
			backMark.GetComponent<Animator>().SetBool("Selected", false);
			backMark.GetComponent<Animator>().SetTrigger("Reset");
			backMark.GetComponent<Image>().enabled = true;
		}
		else if (current == CursorId.Cancel)
		{
			cancelMark.GetComponent<Animator>().SetBool("Selected", false);
			cancelMark.GetComponent<Animator>().SetTrigger("Reset");
			cancelMark.GetComponent<Image>().enabled = true;
		}
	}
	
	private void InActivateCursor(CursorId current)
	{
        if (current == CursorId.Retry)
		{
			retryMark.GetComponent<Image>().enabled = false;
		}
		else if (current == CursorId.Back)
		{
			backMark.GetComponent<Image>().enabled = false;
		}
		else if (current == CursorId.Cancel)
		{
			cancelMark.GetComponent<Image>().enabled = false;
		}
	}
	
	/// <summary>
	/// Marks the chosen button's animator as Selected just before its action runs.
	/// </summary>
	private void SelectCursor(CursorId current)
	{
        if (current == CursorId.Retry)
		{
			retryMark.GetComponent<Animator>().SetBool("Selected", true);
		}
		else if (current == CursorId.Back)
		{
			backMark.GetComponent<Animator>().SetBool("Selected", true);
		}
		else if (current == CursorId.Cancel)
		{
			cancelMark.GetComponent<Animator>().SetBool("Selected", true);
		}
	}

	/// <summary>
	/// ポーズダイアログを開く
	/// </summary>
	public void Open()
    {
		if (locked)
		{
			return;
		}
        Time.timeScale = 0.0f;
        SoundManager.Instance.PauseBGM();
        if (power != null)
        {
            power.LockPower();
        }

        gameObject.SetActive(true);
		// The PushButton trigger starts the dialog frame's animator.
		pauseDialogAnimator.SetTrigger("PushButton");
        opened = true;

        if (enableGamePad) {
            // currentCursor keeps its value between openings, so the highlight comes back where it
            // was left.
            ActivateCursor(currentCursor);
        }
    }

	/// <summary>
	/// ポーズダイアログを閉じる
	/// </summary>
	public void Close()
    {
		gameObject.SetActive(false);
        opened = false;

        if ( enableGamePad ) {
            InActivateCursor(currentCursor);
        }
	}

	/// <summary>
	/// 開閉のトグル
	/// </summary>
	public void Toggle()
    {
        // Closing goes through Cancel rather than Close, so the power lock, BGM and time scale are
        // also restored.
        if (opened) {
            Cancel();
        }
        else {
            Open();
        }
	}

	/// <summary>
	/// リトライボタンが押されたときの処理
	/// </summary>
	public void OnRetry() {
		Application.LoadLevel(Application.loadedLevelName);
        Time.timeScale = timeScale; 
        SoundManager.Instance.StopSE();
        SoundManager.Instance.StopBGM();
        AdManager.Instance.CountUp();

        // Retry counts as a miss: the saved Miss value rises by one, starting from 0 if none is
        // stored.
        int miss = PlayerPrefs.GetInt("Miss", 0);
        PlayerPrefs.SetInt("Miss", miss + 1);
	}

	/// <summary>
	/// 戻るボタンが押された時の処理
	/// </summary>
	public void OnTouchBack() {
        FadeManager.Instance.LoadLevel(nextSceneName, 0.5f);
        Time.timeScale = timeScale;
        SoundManager.Instance.StopSE();
        SoundManager.Instance.StopBGM();
        AdManager.Instance.CountUp();
        // Back resets the miss count to 0 instead of adding to it.
        PlayerPrefs.SetInt("Miss", 0);
	}

	/// <summary>
	/// キャンセルボタンが押された時の処理
	/// </summary>
	public void OnTouchCancel() {
        Cancel();
	}

	/// <summary>
	/// オープン状態を解除する処理
	/// </summary>
	private void Cancel(){
        if (power != null)
        {
           power.UnlockPower();
        }
        Close();
        SoundManager.Instance.ResumeBGM();
        // Time goes back to the stored scale first, then is frozen again if a tutorial is open, so
        // closing the pause does not resume play behind a tutorial.
        Time.timeScale = timeScale;

        if (tutorialController != null && tutorialController.IsOpenTutorial()) {
            Time.timeScale = 0.0f;
        }
	}

	public bool IsOpened(){
		return opened;
	}

    public void SetLocked(bool _locked)
    {
        locked = _locked;
    }

    public void SetBackFromSocialShare()
    {
        backFromSocialShare = true;
    }

    void OnApplicationPause(bool pausing)
    {
        // When the app resumes after a share has set backFromSocialShare, the Back action runs.
        // The flag is then cleared so later resumes do not repeat it.
        if (!pausing && backFromSocialShare)
        {
            OnTouchBack();
            backFromSocialShare = false;
        }
    }
}
