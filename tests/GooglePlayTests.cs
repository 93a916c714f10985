using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class GooglePlayTests : SceneTest
{
	[Fact]
	public void TheButtonShowsSignInUntilSignedInThenAchievements()
	{
		GameObject play = Make("GooglePlayServiceButton");
		GameObject auth = Make("GooglePlayServiceAuthButton");
		GameObject gameCenter = Make("GameCenterButton");
		Make("GameCenterAuthButton");
		GooglePlayButton button = Make("GooglePlayButton").AddComponent<GooglePlayButton>();
		Host.Frame();
		Assert.True(auth.activeSelf);
		Assert.False(play.activeSelf);
		Assert.False(gameCenter.activeSelf);

		GooglePlayGamesManager.Instance.Authenticate(success => button.SwitchButton());
		Assert.True(play.activeSelf);
		Assert.False(auth.activeSelf);
	}

	[Fact]
	public void FiveClearedStagesUnlockTheFirstAchievement()
	{
		GooglePlayGamesManager games = GooglePlayGamesManager.Instance;
		Host.Frame();
		games.Authenticate(success => { });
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
