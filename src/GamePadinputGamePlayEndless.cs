/*
 * Drives gamepad navigation of the endless-mode play screen. When a gamepad is enabled, Start
 * moves several UI elements to fixed positions, and each Update either steps a highlight cursor
 * through None, Pause and, once the score-post button exists, ScorePost, or waits for the pause
 * dialog to close. Submit on Pause opens the PauseDialog found by tag and sets openDialog, so
 * input goes to ProcessOpenedDialog until Submit or cancel is pressed. Submit on None sends
 * GoStageSelect, but only after end is set, and Submit on ScorePost sends PostScore to other
 * components on this object. ActivateCursor, InActivateCursor and SelectCursor change only the
 * mark images and animator flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePadinputGamePlayEndless : MonoBehaviour {
    /// <summary>
    /// The enum order sets the cycle order, and Count is the number of cursors used as the modulus,
    /// not a cursor position.
    /// </summary>
    enum CursorId
    {
        None,
        Pause,
        ScorePost,
        Count
    }
    /// <summary>
    /// Read once in Start. When it is false, Start skips the layout changes and Update does
    /// nothing.
    /// </summary>
    private bool enableGamePad;
    private CursorId currentCursor;
    private GameObject pauseDialog;
    private GameObject pauseMark;
    private GameObject scorePostMark;
    /// <summary>
    /// Added to Count to size the cursor cycle. At -1 the cycle is None and Pause only (3 +
    /// -1 = 2). At 0 it also reaches ScorePost (3 + 0 = 3).
    /// </summary>
    private int cursorOffset = -1;
    private bool openDialog;
    /// <summary>
    /// Set once the ScorePost button is found. It widens the cursor cycle and lets Submit on None
    /// go to stage select.
    /// </summary>
    private bool end;

	// Use this for initialization
	void Awake () {
        pauseDialog = GameObject.FindGameObjectWithTag("PauseDialog");
        pauseMark = GameObject.Find("Pause_TV_select_mark");
        scorePostMark = GameObject.Find("ScorePost_TV_select_mark");
    }
	void Start () {
        enableGamePad = InputManager.IsEnableGamePad();

        if ( !enableGamePad ) {
            return;
        }

        currentCursor = CursorId.None;

        // These anchored positions replace the scene layout only in gamepad mode. The ScorePost
        // mark sits 15.8 units above its button, from 112.1 - 96.3.
        GameObject.Find("ScorePostButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(151.5f, 96.3f);
        scorePostMark.GetComponent<RectTransform>().anchoredPosition = new Vector2(151.6f, 112.1f);
        GameObject.Find("Upoint_base").GetComponent<RectTransform>().anchoredPosition = new Vector2(126.4f, -85.4f);
        GameObject.Find("endlessHighscore_txt").GetComponent<RectTransform>().anchoredPosition = new Vector2(360.0f, -184.0f);
        GameObject.Find("endlessHigh_txt").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -50f);
        GameObject.Find("PauseButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(-190.6f, -70.1f);
	}
    void Update()
    {
        if (!enableGamePad)
        {
            return;
        }

        if (!openDialog)
        {
            ProcessNormal();
        }
        else
        {
            ProcessOpenedDialog();
        }

        // Checked every frame until the button appears. After that, end stays true and
        // cursorOffset stays 0, so ScorePost stays in the cycle for the rest of the scene.
        if (end == false && GameObject.Find("ScorePostButton") != null)
        {
            cursorOffset = 0;
            end = true;
        }
    }

    private void ProcessNormal()
    {
        if (Input.GetButtonDown("Up"))
        {
            InActivateCursor(currentCursor);

            int cycleSize = (int)CursorId.Count + cursorOffset;

            // C# % keeps the sign of the dividend, so stepping back from None gives -1 here. The
            // next line wraps it: with cycleSize 2, -1 becomes 1 (Pause).
            currentCursor = (CursorId)(((int)currentCursor - 1) % cycleSize);
            // With ScorePost in the cycle (cycleSize 3), Up from None gives -1, which this line
            // turns into 2, ScorePost.
            currentCursor = (int)currentCursor < 0 ? (CursorId)((int)currentCursor + cycleSize) : currentCursor;

            ActivateCursor(currentCursor);
        }
        else if (Input.GetButtonDown("Down"))
        {
            InActivateCursor(currentCursor);

            int cycleSize = (int)CursorId.Count + cursorOffset;
            // Down needs no sign fix because the sum is never negative. With cycleSize 2, Down
            // from Pause gives 2 % 2 = 0, None.
            currentCursor = (CursorId)(((int)currentCursor + 1) % cycleSize);

            ActivateCursor(currentCursor);
        }

        if (Input.GetButtonDown("Submit"))
        {
            switch (currentCursor)
            {
                case CursorId.None:
                    if (end)
                    {
                        SendMessage("GoStageSelect");
                    }
                    break;
                case CursorId.Pause:
                {
                    // The IsOpened check stops a second Submit from calling Open again while the
                    // dialog is already up.
                    PauseDialog pauseDialogComponent = pauseDialog.GetComponent<PauseDialog>();
                    if (!pauseDialogComponent.IsOpened())
                    {
                        SelectCursor(currentCursor);
                        pauseDialogComponent.Open();
                        // Later frames go to ProcessOpenedDialog, so Up and Down do nothing while
                        // the dialog is open.
                        openDialog = true;
                    }
                }
                break;
                case CursorId.ScorePost:
                    SelectCursor(currentCursor);
                    SendMessage("PostScore");
                    // After posting, the ScorePost mark is hidden and the cursor returns to None.
                    InActivateCursor(currentCursor);
                    currentCursor = CursorId.None;
                    break;
                default:
                    break;
            }
        }
    }

    private void ProcessOpenedDialog()
    {
        if (Input.GetButtonDown("Submit") || InputManager.PushCancel() )
        {
             // Only the local flag is cleared and the Pause mark shown again. This method does not
             // call Close on the dialog.
             openDialog = false;

            ActivateCursor(currentCursor);
        }
    }

    /// <summary>
    /// Shows the mark for the given cursor, clearing Selected and firing Reset so the unselected
    /// animation restarts. None has no mark, so nothing changes for it.
    /// </summary>
    private void ActivateCursor(CursorId current)
    {
        if (current == CursorId.Pause)
        {
            pauseMark.GetComponent<Animator>().SetBool("Selected", false);
            pauseMark.GetComponent<Animator>().SetTrigger("Reset");
            pauseMark.GetComponent<Image>().enabled = true;
        }
        else if (current == CursorId.ScorePost)
        {
            scorePostMark.GetComponent<Animator>().SetBool("Selected", false);
            scorePostMark.GetComponent<Animator>().SetTrigger("Reset");
            scorePostMark.GetComponent<Image>().enabled = true;
        }
    }
    
    /// <summary>
    /// Hides only the mark image. The animator state stays as it is until the next ActivateCursor.
    /// </summary>
    private void InActivateCursor(CursorId current)
    {
        if (current == CursorId.Pause)
        {
            pauseMark.GetComponent<Image>().enabled = false;
        }
        else if (current == CursorId.ScorePost)
        {
            scorePostMark.GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Sets Selected on the mark's animator to show the press. The mark stays visible and the
    /// cursor does not move.
    /// </summary>
    private void SelectCursor(CursorId current)
    {
        if (current == CursorId.Pause)
        {
            pauseMark.GetComponent<Animator>().SetBool("Selected", true);
        }
        else if (current == CursorId.ScorePost)
        {
            scorePostMark.GetComponent<Animator>().SetBool("Selected", true);
        }
    }
}
