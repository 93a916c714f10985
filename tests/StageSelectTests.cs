/*
 * Tests moving the Player between stage markers and playing a stage from the stage-select screen.
 * Markers sit at x = 2 × stage id, so each expected x stands for a stage. For example, 4 is stage
 * 2, 150 is stage 75 and 152 is the extra stage.
 */
using UnityEngine;
using Xunit;

public class StageSelectTests : StageSelectTest
{
	[Fact]
	public void EntryRestoresTheLastStageAndMovingUpdatesTheNumberAndButtons()
	{
		SaveProgress(2, 0, 2);
		BuildStageSelect();
		Host.Run(0.1f);

		Assert.Equal(4f, player.transform.position.x);
		Assert.Equal("STAGE_02", stageNumText.text);
		Assert.True(playImage.enabled);
		// Stage 2 is open, so the play image shows; stage 3 is not, so the open image shows
		// instead.
		Assert.False(openImage.enabled);

		changeStage.RightButtonPush();
		Host.Run(0.2f);

		Assert.Equal(6f, player.transform.position.x);
		Assert.Equal(3, select.GetCurrentStageId());
		Assert.Equal("STAGE_03", stageNumText.text);
		Assert.False(playImage.enabled);
		Assert.True(openImage.enabled);
	}

	[Fact]
	public void ThePlayerStaysBetweenStageZeroAndTheNextStageToOpen()
	{
		SaveProgress(1, 0, 0);
		BuildStageSelect();
		Host.Run(0.1f);

		changeStage.LeftButtonPush();
		Host.Run(0.2f);
		Assert.Equal(0f, player.transform.position.x);

		for (int i = 0; i < 3; i++) {
			changeStage.RightButtonPush();
			Host.Run(0.2f);
		}
		// With openStateNum 1, the Player goes no further than stage 2 at x = 4, and a drag does
		// not take it past.
		Assert.Equal(4f, player.transform.position.x);

		Drag(1200, -1200);
		Assert.Equal(4f, player.transform.position.x);
	}

	[Fact]
	public void ADragMovesThePlayerMarkerToMarkerButNotWhileTheTipsAreOpen()
	{
		SaveProgress(0, 0, 1);
		BuildStageSelect();
		Host.Run(1.6f);

		select.StageSelectButton();
		// With 0 Upoint, pressing on stage 1, which is not yet open, opens the tips, and the drag
		// then leaves the Player at x = 2.
		Assert.True(specials.IsOpenedTips());
		Drag(600, 160);
		Assert.Equal(2f, player.transform.position.x);

		specials.TipsButton();
		Drag(600, 160);
		// Once the tips are closed, the same rightward drag moves the Player one marker left, to
		// stage 0.
		Assert.Equal(0f, player.transform.position.x);
		Assert.Equal("STAGE_00", stageNumText.text);
	}

	[Fact]
	public void AChosenStageIsPlayedThroughItsStartScene()
	{
		SaveProgress(3, 0, 2);
		Host.Scenes["start_02"] = () => Make("start").AddComponent<start_stage>();
		BuildStageSelect();
		Host.Run(1.6f);

		select.StageSelectButton();
		Host.Run(1.2f);
		Assert.Equal("02", Application.loadedLevelName);
	}

	[Fact]
	public void TheExtraStageIsReachedOnlyOnceItIsEnabled()
	{
		SaveProgress(75, 0, 75);
		BuildStageSelect();
		Host.Run(1.6f);

		changeStage.RightButtonPush();
		Host.Run(0.2f);
		// Until the extra stage is enabled, the Player stays on stage 75.
		Assert.Equal(150f, player.transform.position.x);

		SystemManager.Instance.SetEnabledExtraStage();
		changeStage.RightButtonPush();
		Host.Run(0.2f);
		Assert.Equal(152f, player.transform.position.x);
		Assert.Equal("STAGE_EX", stageNumText.text);

		select.StageSelectButton();
		Host.Run(1.1f);
		Assert.Equal("start_EX", Application.loadedLevelName);
	}

	[Fact]
	public void AfterAFirstClearMovingIsHeldOnceWhileTheMarksPlay()
	{
		SaveProgress(2, 0, 1);
		PlayerPrefs.SetInt("FirstClearMove", 1);
		PlayerPrefs.SetInt("SelectedStageId", 1);
		BuildStageSelect();
		Host.Run(1.6f);

		Assert.NotNull(markers.transform.Find("mg_01/star").GetComponent<Animator>().runtimeAnimatorController);
		Assert.NotNull(markers.transform.Find("mg_01/P").GetComponent<Animator>());
		Assert.Equal(0, PlayerPrefs.GetInt("FirstClearMove"));
		changeStage.RightButtonPush();
		Host.Run(0.2f);
		// The first push after entry is held, so the Player is still at x = 2; after 1.4 s more,
		// the next push reaches x = 4.
		Assert.Equal(2f, player.transform.position.x);

		Host.Run(1.4f);
		changeStage.RightButtonPush();
		Host.Run(0.2f);
		Assert.Equal(4f, player.transform.position.x);
	}
}
