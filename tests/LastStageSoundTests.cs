/*
 * Checks each last-stage gimmick sound. A hit by the other power plays nothing, and a hit by the
 * gimmick's own power plays its clip once. Further hits are refused until more than a second has
 * passed since the last play.
 */
using UnityEngine;
using Xunit;

public class LastStageSoundTests : SceneTest
{
	[Theory]
	[InlineData(typeof(GimmickLust1_SE), "red_power", "blue_power", "se_42")]
	[InlineData(typeof(GimmickLust1_SE_blue), "blue_power", "red_power", "se_42")]
	[InlineData(typeof(GimmickLust2_SE), "red_power", "blue_power", "se_43")]
	[InlineData(typeof(GimmickLust2_SE_blue), "blue_power", "red_power", "se_43")]
	[InlineData(typeof(GimmickLust3_SE), "red_power", "blue_power", "se_44")]
	[InlineData(typeof(GimmickLust3_SE_blue), "blue_power", "red_power", "se_44")]
	[InlineData(typeof(GimmickLust4_SE), "red_power", "blue_power", "se_45")]
	public void ALastStageGimmickSoundsForItsPowerAtMostOnceASecond(System.Type gimmickType, string power, string other, string se)
	{
		GameObject gimmick = Make("gimmick");
		gimmick.AddComponent(gimmickType);
		GameObject hit = Rig.Body(power, power);
		Host.Frame();

		Host.Trigger(gimmick, Rig.Body(other, other));
		Assert.Empty(Rig.Playing());
		Host.Trigger(gimmick, hit);
		Assert.Equal(new[] { se }, Rig.Playing());

		// Blocked for a second, then free again, and blocked for a full second once more.
		for (int round = 0; round < 2; round++) {
			SoundManager.Instance.StopSE();
			// Traced: 0.5 s after a play the hit is refused; 0.6 s more makes 1.1 s, past the
			// second, so it plays and the one-second block starts again.
			Host.Run(0.5f);
			Host.Trigger(gimmick, hit);
			Assert.Empty(Rig.Playing());
			Host.Run(0.6f);
			Host.Trigger(gimmick, hit);
			Assert.Equal(new[] { se }, Rig.Playing());
		}
	}
}
