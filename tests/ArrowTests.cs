/*
 * Checks an ArrowMusicProps arrow on a stage where the arrows and their targets are separate
 * tagged objects found by name, not children of the arrow. A correct hit plays its notes and
 * special sound, spawns its effects, launches the ball toward the target whose name carries the
 * same number, and removes the arrow after a delay.
 */
using UnityEngine;
using Xunit;

public class ArrowTests : SceneTest
{
	static void Part(string name, string tag, Vector3 position)
	{
		Make(name, null, tag).transform.position = position;
	}

	[Fact]
	public void AMusicArrowPlaysItsNotesLaunchesTheBallTowardItsTargetFoundByNameAndGoesWithItsDestroyEffect()
	{
		// Two arrow and target pairs are created; only the _1 pair is hit, so the _2 target at (9,
		// 0, 0) would reveal a wrong match.
		Part("redarrow_1", "redarrow", new Vector3(2, 3, 0));
		Part("redarrow_target_1", "redarrowTarget", new Vector3(3, 3.5f, 0));
		Part("redarrow_2", "redarrow", new Vector3(9, 9, 0));
		Part("redarrow_target_2", "redarrowTarget", new Vector3(9, 0, 0));
		GameObject arrow = GameObject.Find("redarrow_1");
		GameObject core = Make("core", arrow);
		core.AddComponent<ArrowCore>();
		ArrowMusicProps props = arrow.AddComponent<ArrowMusicProps>();
		Rig.Set(props, "id", "1");
		Rig.Set(props, "color", "red");
		ArrowPropsTests.Effects(props, 3);
		Rig.Set(props, "specialSEId", 35);
		Rig.Set(props, "destroyEffect", Make("destroy"));
		GameObject ball = Rig.Player();
		ball.transform.position = new Vector3(0, 0, 5);
		ball.AddComponent<ArrowReceive>();
		Host.Frame();

		Host.Trigger(core, Rig.Power(ball, "blue_power"));
		Host.Frame();

		Assert.Equal(new[] { "se_28", "se_35" }, Rig.Playing());
		Assert.Equal(1, Rig.Clones("success"));
		Assert.Equal(3, Rig.Clones("explosion"));
		Assert.Equal(1, Rig.Clones("destroy"));
		// Velocity is six times the offset from arrow _1 to target _1: (3, 3.5) minus (2, 3) is
		// (1, 0.5), and times 6 that is (6, 3, 0).
		Assert.Equal(new Vector3(6, 3, 0), ball.rigidbody.velocity);
		Assert.Equal(new Vector3(5, 5, 5), ball.rigidbody.angularVelocity);
		Host.Run(0.1f);
		// The ball takes arrow _1's x and y and keeps its own z of 5.
		Assert.Equal(new Vector3(2, 3, 5), ball.transform.position);
		Assert.True(arrow != null);
		// The arrow survives 0.1 s and is gone by 1.6 s.
		Host.Run(1.5f);
		Assert.True(arrow == null);
	}
}
