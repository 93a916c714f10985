/*
 * Tests the special-stage buttons of the stage-select scene through ToSpecialStage. It covers
 * opening a special at its Upoint threshold, the limited plays of the empty music stage counted by
 * NotificationManager, and that stage's store bonus. Each test builds the scene with
 * BuildStageSelect and waits 1.6 s before touching a button. It then checks the saved PlayerPrefs
 * and the shown texts.
 */
using UnityEngine;
using Xunit;

public class SpecialStageTests : StageSelectTest
{
	// OnTouchSpecials ids of the buttons: list index + 1.
	const int sliderTutorial = 1;
	const int musicStage00 = 2;
	const int musicStageEmpty = 7;

	/// <summary>A save that has cleared stage 0, so the empty stage's first dialog starts its limited plays.</summary>
	void EnterWithTheEmptyStageDialog(int upoint)
	{
		SaveProgress(0, upoint, 0);
		PlayerPrefs.SetInt("Stage_00", 1);
		BuildStageSelect();
		Host.Run(1.6f);
	}

	bool EmptyDialogShown(string part)
	{
		// True only when both the empty-stage dialog and its named part are active.
		return emptyDifficulty.activeSelf && emptyDifficulty.transform.Find(part).gameObject.activeSelf;
	}

	[Fact]
	public void ASpecialStageOpensAtItsPriceAndPlaysInTheChosenMode()
	{
		SaveProgress(0, 400, 0);
		PlayerPrefs.SetInt("SpecialStageOpenStateNum", 1);
		Host.Scenes["music00"] = () => { };
		BuildStageSelect();
		Host.Run(1.6f);

		// With 400 Upoint and one special already open, button 2 opens the next one without
		// spending: the open count goes from 1 to 2 and Upoint stays 400.
		specials.OnTouchSpecials(musicStage00);
		Assert.True(specials.IsOpenedDifficultyDialog());
		specials.PlayHardStage();
		Host.Run(1.6f);

		Assert.Equal("music00", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("SpecialStageOpenStateNum"));
		// Button 2 maps to music stage id 1, and the hard mode is stored as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedMusicStageId"));
		Assert.Equal(1, PlayerPrefs.GetInt("MusicPlayMode"));
		Assert.Equal(400, PlayerPrefs.GetInt("Upoint"));
	}

	[Fact]
	public void UpointSpentOnAStageInTheSameVisitCountsAgainstASpecial()
	{
		SaveProgress(0, 250, 1);
		BuildStageSelect();
		Host.Run(1.6f);
		// Stage 1 is the next to open; pressing on it takes the save from 250 to 150 Upoint.
		select.StageSelectButton();
		Host.Run(3.6f);

		specials.OnTouchSpecials(sliderTutorial);
		specials.TipsButton();
		Host.Run(1.6f);

		// With only 150 left, the slider tutorial stays closed and no more Upoint is taken.
		Assert.Equal(0, PlayerPrefs.GetInt("SpecialStageOpenStateNum"));
		Assert.Equal(150, PlayerPrefs.GetInt("Upoint"));
		Assert.Equal("×150", upointText.text);
	}

	[Fact]
	public void TheEmptyStagePlaysItsLimitedTimesThenRefuses()
	{
		// Loading "sgage_select" rebuilds the whole scene, so each pass of the loop starts with a
		// fresh ToSpecialStage.
		Host.Scenes["sgage_select"] = BuildStageSelect;
		Host.Scenes["music_empty"] = () => { };
		EnterWithTheEmptyStageDialog(0);

		for (int left = 3; left > 0; left--) {
			specials.OnTouchSpecials(musicStageEmpty);
			// The count shown goes 3, 2, 1, and only the Hard button is offered.
			Assert.EndsWith("Plays left: " + left, specialTips.text);
			Assert.True(EmptyDialogShown("HardButton"));
			Assert.False(EmptyDialogShown("EasyButton"));
			specials.PlayHardStage();
			Host.Run(1.6f);
			Assert.Equal("music_empty", Application.loadedLevelName);
			Assert.Equal(left - 1, NotificationManager.Instance.GetRemainPlayCount());

			Application.LoadLevel("sgage_select");
			Host.Run(0.1f);
		}

		specials.OnTouchSpecials(musicStageEmpty);
		Assert.False(emptyDifficulty.activeSelf);
		// After the third play the dialog stays closed and only the unlock text is shown.
		Assert.Equal("Music stage: Empty\nCollect 50000 Upoint to open it.", specialTips.text);
	}

	[Fact]
	public void ThePlaysAreNeverRefilled()
	{
		NotificationManager notification = NotificationManager.Instance;
		notification.StartNotification();
		for (int i = 0; i < notification.GetMaxPlayCount(); i++) {
			notification.DecrementRemainPlayCount();
		}
		notification.StartNotification();
		Assert.False(notification.IsPlayableLimitedMode());

		// Destroying the instance and getting a new one checks that the spent count carries over
		// to the new instance: it stays 0.
		Object.Destroy(notification.gameObject);
		Host.Frame();
		notification = NotificationManager.Instance;
		notification.StartNotification();
		notification.UpdateNotification();
		Assert.Equal(0, notification.GetRemainPlayCount());
		Assert.False(notification.IsPlayableLimitedMode());
	}

	[Fact]
	public void TheStoreLinkGivesItsBonusOnce()
	{
		// The link and bonus parts are checked with Japanese as the system language.
		Application.systemLanguage = SystemLanguage.Japanese;
		EnterWithTheEmptyStageDialog(100);

		specials.OnTouchSpecials(musicStageEmpty);
		Assert.True(EmptyDialogShown("LinkButton"));
		Assert.True(EmptyDialogShown("BonusText"));
		specials.JumpToStoreEmpty();
		// The first store jump adds 500: 100 + 500 = 600.
		Assert.Equal(600, PlayerPrefs.GetInt("Upoint"));
		Assert.Equal("×600", upointText.text);
		Assert.NotNull(Application.openedURL);
		specials.TipsButton();

		specials.OnTouchSpecials(musicStageEmpty);
		Assert.True(EmptyDialogShown("LinkButton"));
		// The second time, the bonus text is hidden and Upoint stays 600.
		Assert.False(EmptyDialogShown("BonusText"));
		specials.JumpToStoreEmpty();
		Host.Run(0.5f);
		Assert.Equal(600, PlayerPrefs.GetInt("Upoint"));
		Assert.Equal("×600", upointText.text);
	}
}
