/*
 * Shows a modal confirm dialog that pauses the game and, on OK, loads the title scene through a
 * fade. Open sets the time scale to zero, activates the object and fills in the localized message.
 * Close or Cancel hides the dialog and restores the scale saved in Start. When a game pad is
 * enabled, Update moves a two-item cursor with Left/Right and Submit triggers the chosen button.
 * SetLocked blocks Open.
 */
using UnityEngine;

using UnityEngine.UI;

public class TitleBackDialog : MonoBehaviour
{
	protected string	nextSceneName = "Title";
	protected string	messageKey = "TitleBack:Return";
	float		fadeInterval = 1.0f;

	Animator				titleBackDialogAnimator;
	bool					opened;
	/// <summary>
	/// Scale read in Start, put back by Close and OnTouchOk after Open has set it to zero.
	/// </summary>
	float					timeScale;
	bool					locked;

	// ゲームパッド設定下
	bool					enableGamePad;
	CursorId				currentCursor;
	GameObject				okMark;
	GameObject				cancelMark;
	// ゲームパッド設定上

	// ゲームパッド関連下

	enum CursorId
	{
		Ok = 0,
		Cancel = 1,

		Count,
	}

	// ゲームパッド関連上

	void Awake()
	{
		titleBackDialogAnimator	= transform.Find( "DialogFrameImage" ).GetComponent<Animator>();
	}

	void Start()
	{
		timeScale = Time.timeScale;
		// Hidden until Open; Update does not run while the object is inactive, so the cursor only
		// reacts while the dialog is shown.
		gameObject.SetActive( false );

		// ゲームパッド設定下
		enableGamePad = InputManager.IsEnableGamePad();
		// Without a game pad the marks stay null, so the cursor methods must only run behind the
		// enableGamePad checks in Update, Open and Close.
		if ( !enableGamePad ) {
			return;
		}
		currentCursor = CursorId.Ok;
		okMark = GameObject.Find( "OK_TV_select_mark" );
		cancelMark = GameObject.Find( "Cancel_TV_select_mark" );
		// ゲームパッド設定上
	}

	void Update()
	{
		if ( !opened ) {
			return;
		}
		
		if ( !enableGamePad ) {
			return;
		}
		
		if ( Input.GetButtonDown( "Left" ) ) {
			// 左へ
			InActivateCursor( currentCursor );
			// C# remainder keeps the sign, so from Ok (0) this gives -1 % 2 = -1; the next line
			// adds Count to wrap it to Cancel (1).
			currentCursor = ( CursorId )( ( ( int )currentCursor - 1 ) % ( int )CursorId.Count );
			currentCursor = ( int )currentCursor < 0 ? currentCursor + ( int )CursorId.Count : currentCursor;
			ActivateCursor( currentCursor );
		} else if ( Input.GetButtonDown( "Right" ) ) {
			InActivateCursor( currentCursor );
			// From Cancel (1): (1 + 1) % 2 = 0, which wraps to Ok.
			currentCursor = ( CursorId )( ( ( int )currentCursor + 1 ) % ( int )CursorId.Count );
			ActivateCursor( currentCursor );
		}
		
		// Submit is checked after movement, so Left/Right and Submit in the same frame act on the
		// newly moved cursor.
		if ( Input.GetButtonDown( "Submit" ) ) {
			switch ( currentCursor ) {
			case CursorId.Ok:
				SelectCursor( currentCursor );
				OnTouchOk();
				break;
				
			case CursorId.Cancel:
				SelectCursor( currentCursor );
				OnTouchCancel();
				break;
			}
		}
	}

	/// <summary>
	/// カーソルを当てる.
	/// </summary>
	/// <param name="current">Current.</param>
	void ActivateCursor( CursorId current )
	{
		if ( current == CursorId.Ok ) {
			// Clears any Selected state left by an earlier Submit and resets the animation before
			// showing the mark.
			okMark.GetComponent<Animator>().SetBool( "Selected", false );
			okMark.GetComponent<Animator>().SetTrigger( "Reset" );
			okMark.GetComponent<Image>().enabled = true;
				
		} else if ( current == CursorId.Cancel ) {
			cancelMark.GetComponent<Animator>().SetBool( "Selected", false );
			cancelMark.GetComponent<Animator>().SetTrigger( "Reset" );
			cancelMark.GetComponent<Image>().enabled = true;
		}
	}
	
	/// <summary>
	/// カーソルをはずす.
	/// </summary>
	/// <param name="current">Current.</param>
	void InActivateCursor( CursorId current )
	{
		if ( current == CursorId.Ok ) {
			okMark.GetComponent<Image>().enabled = false;
		} else if ( current == CursorId.Cancel ) {
			cancelMark.GetComponent<Image>().enabled = false;
		}
	}

	void SelectCursor( CursorId current )
	{
		if ( current == CursorId.Ok ) {
			okMark.GetComponent<Animator>().SetBool( "Selected", true );
		} else if ( current == CursorId.Cancel ) {
			cancelMark.GetComponent<Animator>().SetBool( "Selected", true );
		}
	}

	public void Open()
	{
		if ( locked ) {
			return;
		}

		// Freezes scaled time while the dialog is open; the value saved in Start is restored
		// later, not the scale in effect here.
		Time.timeScale = 0;
		gameObject.SetActive( true );
		titleBackDialogAnimator.SetTrigger( "PushButton" );
		opened = true;

		transform.Find( "DialogText" ).GetComponent<Text>().text = Localization.LocalizeLanguage.Get( messageKey );

		// ゲームパッド設定下
		if ( enableGamePad ) {
			// The cursor keeps its last position between openings; Start set it to Ok only once.
			ActivateCursor( currentCursor );
		}
		// ゲームパッド設定上
	}

	public void Close()
	{
		gameObject.SetActive( false );
		opened = false;
		Time.timeScale = timeScale;

		// ゲームパッド設定下
		if ( enableGamePad ) {
			InActivateCursor( currentCursor );
		}
		// ゲームパッド設定上
	}

	public void OnTouchOk()
	{
		FadeManager.Instance.LoadLevel( nextSceneName, fadeInterval );
		// Time scale carries over to the next scene, and this path does not go through Close, so
		// the saved scale is restored here.
		Time.timeScale = timeScale;
	}

	public void OnTouchCancel()
	{
		Close();
	}

	public bool IsOpened()
	{
		return opened;
	}

	public void SetLocked( bool _locked )
	{
		locked = _locked;
	}
}
