using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialBackKeyTests : SceneTest
{
	[Fact]
	public void TheBackKeyOpensTheDialogAndOkGoesToStageSelect()
	{
		GameObject dialog = Make("StageSelectBackDialog");
		Make("DialogFrameImage", dialog).AddComponent<Animator>();
		Make("DialogText", dialog).AddComponent<Text>();
		StageSelectBackDialog backDialog = dialog.AddComponent<StageSelectBackDialog>();
		GameObject controller = Make("BackButtonController");
		controller.SetActive(false);
		controller.AddComponent<BackButtonController>().sceneType = "tutorial";
		controller.SetActive(true);
		Host.Frame();
		Assert.False(dialog.activeSelf);

		Input.SetKey(KeyCode.Escape, true);
		Host.Frame();
		Assert.True(backDialog.IsOpened());
		Assert.True(dialog.activeSelf);
		Assert.Equal(0f, Time.timeScale);

		backDialog.OnTouchOk();
		Host.Run(1.1f);
		Assert.Equal("sgage_select", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}
}
