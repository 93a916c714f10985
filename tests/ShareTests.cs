/*
 * Tests the stage-clear share buttons. Visit builds scene "07", then the tests check what
 * SocialConnector records and the saved Upoint. Visit must run first: it registers the scene
 * builder, loads the scene and waits two frames, so the built components have started before Share
 * or TwitterShare is called.
 */
using UnityEngine;
using Xunit;

public class ShareTests : SceneTest
{
	/// <summary>Enters the cleared stage 07, with the objects that the share buttons look up.</summary>
	static SocialShare Visit(bool music = false)
	{
		SocialShare share = null;
		// The builder is stored under "07" and runs only when LoadLevel loads that scene, so share
		// is set by the load, not here.
		Host.Scenes["07"] = () => {
			GameObject gameController = Make("GameController", null, "GameController");
			if (music) {
				gameController.AddComponent<MusicStageSettings>();
			}
			Make("Player", null, "Player");
			GameObject dialog = Make("PauseDialog", null, "PauseDialog");
			Make("DialogFrameImage", dialog).AddComponent<Animator>();
			dialog.AddComponent<PauseDialog>();
			share = Make("ShareButtonPanel").AddComponent<SocialShare>();
		};
		Application.LoadLevel("07");
		Host.Frame();
		Host.Frame();
		return share;
	}

	[Fact]
	public void ShareSendsTheClearTextAndAdds100UpointOnce()
	{
		PlayerPrefs.SetInt("Upoint", 50);
		SocialShare share = Visit();
		int shares = SocialConnector.ShareCount;

		share.Share();
		// The second call still counts as a share but must not pay the bonus again: 50 + 100 =
		// 150, not 250.
		share.Share();
		Assert.Equal(shares + 2, SocialConnector.ShareCount);
		Assert.StartsWith("Stage07 Cleared!", SocialConnector.LastText);
		Assert.Equal(150, PlayerPrefs.GetInt("Upoint"));
	}

	[Fact]
	public void AMusicStageShareWaitsForItsNewScreenshot()
	{
		SocialShare share = Visit(true);
		int shares = SocialConnector.ShareCount;

		share.Share();
		Assert.Equal(shares, SocialConnector.ShareCount);
		Host.Frame();
		Host.Frame();
		Assert.Equal(shares + 1, SocialConnector.ShareCount);
		Assert.True(System.IO.File.Exists(SocialConnector.LastTextureUrl));
	}

	[Fact]
	public void TweetOpensTheIntentForTheStageAndUpointStaysCapped()
	{
		// 999950 + 100 would be 1000050; the test expects the total held at 999999.
		PlayerPrefs.SetInt("Upoint", 999950);
		SocialShare share = Visit();

		share.TwitterShare();
		Assert.StartsWith("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("Stage07 Cleared!\n"), Application.openedURL);
		Assert.Equal(999999, PlayerPrefs.GetInt("Upoint"));
	}
}
