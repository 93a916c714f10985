/*
 * Checks the title's Google Play buttons and the cleared-stage achievement. Before stage select
 * has run, only the sign-in button shows; once a stage select scene has loaded, the title shows
 * the play button instead. The fifth cleared stage, not the fourth, reports 100 progress on
 * exactly one achievement through the Local social service.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class GooglePlayTests : SceneTest
{
	/// <summary>The part of stage select that signs in: SelectSetStart and the Player it places.</summary>
	static void StageSelect()
	{
		Make("Player", null, "Player");
		Make("GameController").AddComponent<SelectSetStart>();
	}

	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Frame();
		// Two frames follow each load, so the new scene's scripts have run before any check reads
		// it.
		Host.Frame();
	}

	[Fact]
	public void TheButtonShowsSignInUntilStageSelectSignsInThenAchievements()
	{
		GameObject play = null;
		GameObject auth = null;
		GameObject gameCenter = null;
		Host.Scenes["Title"] = () => {
			play = Make("GooglePlayServiceButton");
			auth = Make("GooglePlayServiceAuthButton");
			gameCenter = Make("GameCenterButton");
			Make("GameCenterAuthButton");
			Make("GooglePlayButton").AddComponent<GooglePlayButton>();
		};
		Host.Scenes["sgage_select"] = StageSelect;
		Load("Title");
		Assert.True(auth.activeSelf);
		Assert.False(play.activeSelf);
		Assert.False(gameCenter.activeSelf);

		Load("sgage_select");
		Load("Title");
		Assert.True(play.activeSelf);
		Assert.False(auth.activeSelf);
	}

	[Fact]
	public void FiveClearedStagesUnlockTheFirstAchievement()
	{
		GooglePlayGamesManager games = GooglePlayGamesManager.Instance;
		StageSelect();
		Host.Frame();
		// The cast relies on the stage select setup having left a Local service as Social.Active.
		Local service = (Local)Social.Active;

		for (int i = 0; i < 4; i++) {
			games.IncrementClearedStageCount();
		}
		Assert.Empty(service.Progress);
		games.IncrementClearedStageCount();
		Assert.Equal(5, PlayerPrefs.GetInt("clearedStageCount"));
		Assert.Equal(100, service.Progress["YOUR_ABROAD_ACHIEVEMENT_ID_00"]);
		Assert.Single(service.Progress);
	}
}
