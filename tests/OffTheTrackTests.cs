/*
 * Checks the fall off the track in stage 03. A red power entering the track counts nothing, and
 * the player counts one miss. Afterwards the player rises without gravity, the BGM stops, the
 * stage restarts through start_03, and the ad manager's private count reaches 1.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OffTheTrackTests : SceneTest
{
	[Fact]
	public void OffTheTrackCountsAMissStopsTheBgmAndRestartsTheStage()
	{
		GameObject player = null;
		GameObject track = null;
		Host.Scenes["03"] = () => {
			GameObject gameController = Make("GameController", null, "GameController");
			gameController.AddComponent<StageSettings>();
			gameController.AddComponent<result_Upoint>();
			foreach (string text in new string[] { "Upoint_txt", "First_Clear_Upoint_txt", "Clear_Upoint_txt", "No_Miss_Clear_Upoint_txt" }) {
				Make(text).AddComponent<Text>();
			}
			player = Rig.Body("Player", "Player");
			player.AddComponent<Rigidbody>();
			player.AddComponent<TrailRenderer>();
			Make("trail_1").AddComponent<TrailRenderer>();
			Make("trail_2").AddComponent<TrailRenderer>();
			track = Make("OffTheTrack");
			track.AddComponent<OffTheTrack>();
		};
		Application.LoadLevel("03");
		Host.Frame();
		SoundManager.Instance.PlayBGM((int)Bgm.BATTLE_NORMAL);
		Host.Frame();

		Host.Trigger(track, Rig.Body("red_power", "red_power"));
		Assert.Equal(0, PlayerPrefs.GetInt("Miss"));
		Host.Trigger(track, player);
		Assert.Equal(1, PlayerPrefs.GetInt("Miss"));

		// Timeline traced: at 1.4 s the BGM still plays, by 1.6 s it has stopped, at 2.4 s the
		// level is still 03, and by 2.6 s it is start_03.
		Host.Run(1.4f);
		Assert.False(player.rigidbody.useGravity);
		Assert.True(player.rigidbody.velocity.y > 0);
		Assert.Equal(new[] { "bgm_11" }, Rig.Playing());
		Host.Run(0.2f);
		Assert.Empty(Rig.Playing());
		Host.Run(0.8f);
		Assert.Equal("03", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("start_03", Application.loadedLevelName);
		AdManager ads = AdManager.Instance;
		// count is private, so it is read by reflection.
		Assert.Equal(1, typeof(AdManager).GetField("count", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ads));
	}
}
