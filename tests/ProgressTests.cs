/*
 * Checks that SaveLoadManager reads the saved Upoint, opened stage count and last-stage choice
 * from PlayerPrefs as soon as it is added. It also checks that the hop scene stops the BGM at once
 * and fades to stage select between 2.9 s and 3.1 s.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
	[Fact]
	public void SaveLoadManagerReadsTheSavedProgress()
	{
		PlayerPrefs.SetInt("Upoint", 250);
		PlayerPrefs.SetInt("StageOpenStateNum", 7);
		PlayerPrefs.SetFloat("SelectLustStage", 14f);

		SaveLoadManager progress = Make("SaveLoad").AddComponent<SaveLoadManager>();

		Assert.Equal(250, progress.Upoint);
		Assert.Equal(7, progress.StageOpenNum);
		Assert.Equal(14f, progress.SelectLustStage);
	}

	[Fact]
	public void TheHopSceneStopsTheBgmAndFadesToStageSelectAfterThreeSeconds()
	{
		SoundManager.Instance.PlayBGM(13);
		AudioSource bgm = SoundManager.Instance.GetComponentsInChildren<AudioSource>()[0];
		Make("before_sgage_select").AddComponent<before_sgage_select>();
		Host.Frame();
		Assert.False(bgm.isPlaying);

		Host.Run(2.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("sgage_select", Application.loadedLevelName);
	}
}
