/*
 * Checks how a stage arrow reacts when a power or body passes through its core: an opposite-colour
 * power succeeds and launches the ball, while a same-colour power or a plain body fails. Each
 * arrow is built by Arrow with a core carrying ArrowCore, a target child and a props component
 * whose fields are set by reflection through Rig.Set. PassCore fires the core's trigger and then
 * runs one frame, so the reaction has been processed before anything is asserted. The tests then
 * count effect clones and playing sounds, and step time to check the ball's motion and when the
 * arrow is removed.
 */
using UnityEngine;
using Xunit;

public class ArrowPropsTests : SceneTest
{
	/// <summary>An arrow as a stage holds it: the core that the power passes and the target ahead.</summary>
	static GameObject Arrow<T>(string tag, string id, string color, System.Action<T> setup,
		Vector3 at = default(Vector3), Vector3 toward = default(Vector3)) where T : MonoBehaviour
	{
		// The arrow is kept inactive while its children and props fields are set, so the props
		// component only wakes once every field is in place.
		GameObject arrow = Make("arrow_" + color + id, null, tag);
		arrow.SetActive(false);
		arrow.transform.position = at;
		Make("core", arrow).AddComponent<ArrowCore>();
		// The target sits at the arrow's position plus toward, so toward is the launch direction
		// the tests expect.
		Make("arrowTarget", arrow).transform.position = at + toward;
		T props = arrow.AddComponent<T>();
		Rig.Set(props, "id", id);
		Rig.Set(props, "color", color);
		setup(props);
		arrow.SetActive(true);
		return arrow;
	}

	internal static void Effects(Component props, int notes)
	{
		Rig.Set(props, "arrowBGAfter", Make("arrow_bg"));
		Rig.Set(props, "successEffect", Make("success"));
		Rig.Set(props, "coreEffectExplosion", Make("explosion"));
		// lastSEId is passed as notes; the tests assert only the sound names that result, for
		// example 18 gives se_22 and se_11.
		Rig.Set(props, "lastSEId", notes);
	}

	static void PassCore(GameObject arrow, GameObject power)
	{
		Host.Trigger(arrow.transform.Find("core").gameObject, power);
		Host.Frame();
	}

	[Fact]
	public void OppositeColourPowerThroughTheCoreSucceedsLaunchesTheBallTowardTheTargetAndTheArrowGoesAfterOneAndAHalfSeconds()
	{
		GameObject ball = Rig.Player();
		ball.transform.position = new Vector3(0, 0, 3);
		ball.rigidbody.velocity = new Vector3(0, -5, 0);
		ball.AddComponent<ArrowReceiveEx>();
		// A red arrow with the same id, placed elsewhere, is there so a launch toward its target
		// would show that the wrong arrow's target was used.
		Arrow<ArrowProps>("redarrowAll", "1", "red", props => Effects(props, 1), new Vector3(9, 9, 0), new Vector3(1, 0, 0));
		GameObject arrow = Arrow<ArrowProps>("bluearrowAll", "1", "blue", props => Effects(props, 18), new Vector3(4, 6, 0), new Vector3(0, -2, 0));
		Host.Frame();

		// A red power through a blue arrow's core is the opposite-colour case, which succeeds.
		PassCore(arrow, Rig.Power(ball, "red_power"));

		Assert.Equal(new[] { "se_22", "se_11" }, Rig.Playing());
		Assert.Equal(1, Rig.Clones("arrow_bg"));
		Assert.Equal(1, Rig.Clones("success"));
		// A single success gives three explosion clones but only one background and one success
		// effect.
		Assert.Equal(3, Rig.Clones("explosion"));
		Host.Run(0.1f);
		// The ball takes the arrow's x and y (4, 6) but keeps its own z of 3.
		Assert.Equal(new Vector3(4, 6, 3), ball.transform.position);
		// The expected velocity is six times the arrow-to-target offset: (0, -2, 0) times 6 is (0,
		// -12, 0), which replaces the ball's earlier (0, -5, 0).
		Assert.Equal(new Vector3(0, -12, 0), ball.rigidbody.velocity);
		Assert.Equal(new Vector3(5, 5, 5), ball.rigidbody.angularVelocity);
		// After 1.4 s in all the arrow still exists, and by 1.6 s it is gone, which brackets the
		// 1.5 s in the test's name.
		Host.Run(1.3f);
		Assert.True(arrow != null);
		Host.Run(0.2f);
		Assert.True(arrow == null);
	}

	[Fact]
	public void SameColourPowerFailsLaunchesNothingAndBreaksAnArrowThatBreaksOnCollision()
	{
		GameObject ball = Rig.Player();
		ball.rigidbody.velocity = new Vector3(0, -5, 0);
		ball.AddComponent<ArrowReceiveEx>();
		GameObject arrow = Arrow<ArrowProps>("bluearrowAll", "1", "blue", props => {
			Effects(props, 18);
			Rig.Set(props, "destroyInCollision", true);
		});
		Host.Frame();

		// A plain Player body passing the core causes no explosion and leaves the arrow in place.
		PassCore(arrow, Rig.Body("Player", "Player"));
		Assert.Equal(0, Rig.Clones("explosion"));
		Assert.True(arrow != null);

		// A blue power through a blue arrow is the same-colour failure: no sound and no success,
		// one explosion, and the ball keeps its velocity.
		PassCore(arrow, Rig.Power(ball, "blue_power"));
		Assert.Empty(Rig.Playing());
		Assert.Equal(0, Rig.Clones("success"));
		Assert.Equal(1, Rig.Clones("explosion"));
		Assert.Equal(new Vector3(0, -5, 0), ball.rigidbody.velocity);
		// The arrow is gone at once only because destroyInCollision was set.
		Assert.True(arrow == null);
	}

	[Fact]
	public void InHighGraphicsASucceedingArrowAddsItsHighSpecEffect()
	{
		// In high graphics mode the high-spec effect is added to the ordinary success effect; it
		// does not replace it.
		SystemManager.Instance.SetGraphicMode((int)SystemManager.GraphicMode.High);
		GameObject ball = Rig.Player();
		GameObject arrow = Arrow<ArrowProps>("redarrowAll", "1", "red", props => {
			Effects(props, 1);
			Rig.Set(props, "highSpecSuccessEffect", Make("success_high"));
		});
		Host.Frame();

		PassCore(arrow, Rig.Power(ball, "blue_power"));

		Assert.Equal(1, Rig.Clones("success_high"));
		Assert.Equal(1, Rig.Clones("success"));
	}

	[Fact]
	public void AWrongHitBreaksAMusicArrowWithADestroyEffectAtOnce()
	{
		GameObject arrow = Arrow<ArrowMusicProps>("redarrowAll", "1", "red", props => {
			Effects(props, 3);
			Rig.Set(props, "destroyEffect", Make("destroy"));
		});
		Host.Frame();

		// A red body on a red music arrow is a wrong hit, and it destroys the arrow at once with
		// both an explosion and the destroy effect.
		PassCore(arrow, Rig.Body("red_power", "red_power"));

		Assert.Empty(Rig.Playing());
		Assert.Equal(1, Rig.Clones("explosion"));
		Assert.Equal(1, Rig.Clones("destroy"));
		Assert.True(arrow == null);
	}
}
