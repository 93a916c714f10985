using System.Reflection;
using UnityEngine;
using Xunit;

public class OffTheTrackTests : SceneTest
{
	/// <summary>Stands for result_Upoint (a later issue), which counts the miss.</summary>
	class MissCounter : MonoBehaviour
	{
		public int misses;

		void OffTheTrack()
		{
			misses++;
		}
	}

	[Fact]
	public void OffTheTrackCountsAMissStopsTheBgmAndRestartsTheStage()
	{
		MissCounter counter = null;
		GameObject player = null;
		GameObject track = null;
		Host.Scenes["03"] = () => {
			counter = Make("GameController", null, "GameController").AddComponent<MissCounter>();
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
		Assert.Equal(0, counter.misses);
		Host.Trigger(track, player);
		Assert.Equal(1, counter.misses);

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
		AdManager ads = SingletonMonoBehaviour<AdManager>.Instance;
		Assert.Equal(1, typeof(AdManager).GetField("count", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ads));
	}
}
