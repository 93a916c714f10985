/*
 * Tests the back key on a tutorial page. Tutorial builds the page, the back dialog and a
 * BackButtonController, then waits past the page's wait with the dialog closed. Each test then
 * opens the dialog and either confirms it or cancels it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialBackKeyTests : SceneTest
{
	/// <summary>A tutorial page, its back dialog and back key, the page past its 1.5 s wait.</summary>
	static StageSelectBackDialog Tutorial()
	{
		Make("Text2", Make("TUT_Canvas")).AddComponent<Text>();
		Make("TUT_page").AddComponent<TUT_00>();
		GameObject dialog = Make("StageSelectBackDialog");
		Make("DialogFrameImage", dialog).AddComponent<Animator>();
		Make("DialogText", dialog).AddComponent<Text>();
		StageSelectBackDialog backDialog = dialog.AddComponent<StageSelectBackDialog>();
		GameObject controller = Make("BackButtonController");
		// The controller stays inactive while sceneType is set, so it starts with the tutorial
		// setting already in place.
		controller.SetActive(false);
		controller.AddComponent<BackButtonController>().sceneType = "tutorial";
		controller.SetActive(true);
		Host.Run(1.6f);
		Assert.False(dialog.activeSelf);
		return backDialog;
	}

	static void Tap()
	{
		Input.SetMouseButton(0, true, Vector3.zero);
		Host.Frame();
		Input.SetMouseButton(0, false, Vector3.zero);
		Host.Frame();
	}

	[Fact]
	public void TheBackKeyOpensTheDialogAndOkGoesToStageSelect()
	{
		StageSelectBackDialog backDialog = Tutorial();

		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Assert.True(backDialog.IsOpened());
		Assert.True(backDialog.gameObject.activeSelf);
		// The open dialog pauses the game with timeScale 0; OK restores 1 on the way to stage
		// select.
		Assert.Equal(0f, Time.timeScale);

		backDialog.OnTouchOk();
		Host.Run(1.1f);
		Assert.Equal("sgage_select", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ATapOnTheOpenDialogDoesNotSubmitThePageBehindIt()
	{
		StageSelectBackDialog backDialog = Tutorial();
		Input.SetButton("Cancel", true);
		Host.Frame();
		Input.SetButton("Cancel", false);
		Assert.True(backDialog.IsOpened());

		Tap();
		backDialog.OnTouchCancel();
		Host.Run(1.1f);
		// The tap made while the dialog was open did not move the page on: no scene has loaded.
		Assert.Equal("", Application.loadedLevelName);
		Tap();
		Host.Run(1f);
		// A tap after the dialog closes does submit the page and loads TUT_04.
		Assert.Equal("TUT_04", Application.loadedLevelName);
	}
}
