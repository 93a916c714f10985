/*
 * Checks that the saved music stage's points follow the saved mode: 10 for each kind in mode 0,
 * and 300, 30 and 60 in mode 1. It also checks that the stage BGM starts as bgm_11 with every
 * SoundManager source at 0.4 volume.
 */
using UnityEngine;
using Xunit;

public class MusicStageTests : SceneTest
{
	/// <summary>The first-clear, clear and no-miss points of the saved stage in the saved mode.</summary>
	static int[] Points(MusicStageSettings settings)
	{
		int id = settings.GetSelectedStageId();
		int mode = settings.GetSelectedMusicMode();
		return new[] { settings.GetFirstClearPoint(id, mode), settings.GetClearPoint(id, mode), settings.GetNoMissClearPoint(id, mode) };
	}

	[Fact]
	public void MusicStagePointsFollowTheSavedMode()
	{
		MusicStageSettings settings = Make("MusicStageSettings").AddComponent<MusicStageSettings>();

		// Mode 0 is not play mode; mode 1 is.
		settings.SaveSelectedStageId(2, 0);
		Assert.False(settings.IsPlayMode());
		Assert.Equal(new[] { 10, 10, 10 }, Points(settings));

		settings.SaveSelectedStageId(2, 1);
		Assert.True(settings.IsPlayMode());
		Assert.Equal(new[] { 300, 30, 60 }, Points(settings));
	}

	[Fact]
	public void TheStageBgmStartsWithTheStageAtReducedVolume()
	{
		Make("GameStart").AddComponent<PlayGameStartBGM>();
		Host.Frame();

		Assert.Equal(new[] { "bgm_11" }, Rig.Playing());
		Assert.All(SoundManager.Instance.gameObject.GetComponentsInChildren<AudioSource>(), source => Assert.Equal(0.4f, source.volume));
	}
}
