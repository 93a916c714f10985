/*
 * Drives BackButtonController with the Escape key for each sceneType and checks what follows. In
 * the title scene it toggles ExitDialog, and with a gamepad name the dialog's select mark moves on
 * Right. In the opening scene it stops time in TitleBackDialog, whose OK restores time and fades
 * to Title. In stage_select and game_preview it fades straight to another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BackKeyTests : SceneTest
{
	/// <summary>The back-key object of a scene, as the scene sets its sceneType before Awake.</summary>
	static void BackButton(string sceneType)
	{
		GameObject go = Make("BackButton");
		go.SetActive(false);
		go.AddComponent<BackButtonController>().sceneType = sceneType;
		go.SetActive(true);
	}

	/// <summary>
	/// A dialog object tagged with its own name, holding the frame animator and text child that the
	/// dialog classes look for.
	/// </summary>
	static GameObject Dialog(string tag)
	{
		GameObject dialog = Make(tag, null, tag);
		Make("DialogFrameImage", dialog).AddComponent<Animator>();
		Make("DialogText", dialog).AddComponent<Text>();
		return dialog;
	}

	/// <summary>
	/// A press and a release, each over its own frame, so the key is seen going down and then up.
	/// </summary>
	static void Back()
	{
		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Input.SetKey(KeyCode.Escape, false);
		Host.Frame();
	}

	[Fact]
	public void TitleBackKeyOpensAndClosesTheExitDialogWhoseOkQuits()
	{
		GameObject go = Dialog("ExitDialog");
		ExitDialog dialog = go.AddComponent<ExitDialog>();
		BackButton("title");
		Host.Frame();
		// The dialog starts hidden after its first frame.
		Assert.False(go.activeSelf);

		Back();
		Assert.True(dialog.IsOpened());
		Assert.True(go.activeSelf);
		Back();
		Assert.False(dialog.IsOpened());
		Assert.False(go.activeSelf);

		// The dialog is opened again before OK is touched, and OK then sets the quitting flag.
		Back();
		dialog.OnTouchOk();
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void WithAGamepadTheExitDialogMovesItsMarkFromOkToCancel()
	{
		// Setting a joystick name makes the dialog show the select marks when it opens.
		Input.SetJoystickNames("Gamepad");
		GameObject go = Dialog("ExitDialog");
		Image ok = Make("Exit_OK_TV_select_mark", go).AddComponent<Image>();
		ok.gameObject.AddComponent<Animator>();
		Image cancel = Make("Exit_Cancel_TV_select_mark", go).AddComponent<Image>();
		cancel.gameObject.AddComponent<Animator>();
		ok.enabled = cancel.enabled = false;
		go.AddComponent<ExitDialog>();
		BackButton("title");
		Host.Frame();

		Back();
		Assert.True(ok.enabled);
		Input.SetButton("Right", true);
		Host.Frame();
		Input.SetButton("Right", false);
		// Right moves the mark from OK to Cancel.
		Assert.False(ok.enabled);
		Assert.True(cancel.enabled);
	}

	[Fact]
	public void OpeningBackKeyStopsTimeInTheTitleBackDialogWhoseOkFadesToTitle()
	{
		GameObject go = Dialog("TitleBackDialog");
		TitleBackDialog dialog = go.AddComponent<TitleBackDialog>();
		BackButton("opening");
		Host.Frame();

		Back();
		Assert.True(dialog.IsOpened());
		// An opened title-back dialog sets timeScale to 0, and OK puts it back to 1 before the
		// fade begins.
		Assert.Equal(0f, Time.timeScale);

		dialog.OnTouchOk();
		Assert.Equal(1f, Time.timeScale);
		// No scene has loaded at 0.9 s, and Title has loaded by 1.1 s.
		Host.Run(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void StageSelectEscapeFadesToTitle()
	{
		BackButton("stage_select");
		Host.Frame();

		Back();
		// Escape starts a fade and does not load Title in the same frame.
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1f);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void GamePreviewEscapeFadesToStageSelect()
	{
		BackButton("game_preview");
		Host.Frame();

		Back();
		Host.Run(1f);
		Assert.Equal("sgage_select", Application.loadedLevelName);
	}
}
