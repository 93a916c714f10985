using UnityEngine;
using Xunit;

public class ArrowPropsTests : SceneTest
{
	/// <summary>An arrow as a stage holds it: the core that the power passes and the target ahead.</summary>
	static GameObject Arrow<T>(string tag, string id, string color, System.Action<T> setup,
		Vector3 at = default(Vector3), Vector3 toward = default(Vector3)) where T : MonoBehaviour
	{
		GameObject arrow = Make("arrow_" + color + id, null, tag);
		arrow.SetActive(false);
		arrow.transform.position = at;
		Make("core", arrow).AddComponent<ArrowCore>();
		Make("arrowTarget", arrow).transform.position = at + toward;
		T props = arrow.AddComponent<T>();
		Rig.Set(props, "id", id);
		Rig.Set(props, "color", color);
		setup(props);
		arrow.SetActive(true);
		return arrow;
	}

	static void Effects(Component props, int notes)
	{
		Rig.Set(props, "arrowBGAfter", Make("arrow_bg"));
		Rig.Set(props, "successEffect", Make("success"));
		Rig.Set(props, "coreEffectExplosion", Make("explosion"));
		Rig.Set(props, "lastSEId", notes);
	}

	static void PassCore(GameObject arrow, string tag)
	{
		Host.Trigger(arrow.transform.Find("core").gameObject, Rig.Body(tag, tag));
		Host.Frame();
	}

	[Fact]
	public void OppositeColourPowerThroughTheCoreSucceedsAndTheArrowGoesAfterOneAndAHalfSeconds()
	{
		GameObject arrow = Arrow<ArrowProps>("bluearrowAll", "1", "blue", props => Effects(props, 18));
		Host.Frame();

		PassCore(arrow, "red_power");

		Assert.Equal(new[] { "se_22", "se_11" }, Rig.Playing());
		Assert.Equal(1, Rig.Clones("arrow_bg"));
		Assert.Equal(1, Rig.Clones("success"));
		Assert.Equal(3, Rig.Clones("explosion"));
		Host.Run(1.4f);
		Assert.True(arrow != null);
		Host.Run(0.2f);
		Assert.True(arrow == null);
	}

	[Fact]
	public void SameColourPowerFailsAndBreaksAnArrowThatBreaksOnCollision()
	{
		GameObject arrow = Arrow<ArrowProps>("bluearrowAll", "1", "blue", props => {
			Effects(props, 18);
			Rig.Set(props, "destroyInCollision", true);
		});
		Host.Frame();

		PassCore(arrow, "Player");
		Assert.Equal(0, Rig.Clones("explosion"));
		Assert.True(arrow != null);

		PassCore(arrow, "blue_power");
		Assert.Empty(Rig.Playing());
		Assert.Equal(0, Rig.Clones("success"));
		Assert.Equal(1, Rig.Clones("explosion"));
		Assert.True(arrow == null);
	}

	[Fact]
	public void InHighGraphicsASucceedingArrowAddsItsHighSpecEffect()
	{
		SystemManager.Instance.SetGraphicMode((int)SystemManager.GraphicMode.High);
		GameObject arrow = Arrow<ArrowProps>("redarrowAll", "1", "red", props => {
			Effects(props, 1);
			Rig.Set(props, "highSpecSuccessEffect", Make("success_high"));
		});
		Host.Frame();

		PassCore(arrow, "blue_power");

		Assert.Equal(1, Rig.Clones("success_high"));
		Assert.Equal(1, Rig.Clones("success"));
	}

	[Fact]
	public void AMusicArrowPlaysItsNoteAndSpecialSoundAndShowsItsDestroyEffect()
	{
		GameObject arrow = Arrow<ArrowMusicProps>("redarrowAll", "1", "red", props => {
			Effects(props, 3);
			Rig.Set(props, "specialSEId", 35);
			Rig.Set(props, "destroyEffect", Make("destroy"));
		});
		Host.Frame();

		PassCore(arrow, "blue_power");

		Assert.Equal(new[] { "se_28", "se_35" }, Rig.Playing());
		Assert.Equal(1, Rig.Clones("success"));
		Assert.Equal(3, Rig.Clones("explosion"));
		Assert.Equal(1, Rig.Clones("destroy"));
		Assert.True(arrow != null);
		Host.Run(1.6f);
		Assert.True(arrow == null);
	}

	[Fact]
	public void AWrongHitBreaksAMusicArrowWithADestroyEffectAtOnce()
	{
		GameObject arrow = Arrow<ArrowMusicProps>("redarrowAll", "1", "red", props => {
			Effects(props, 3);
			Rig.Set(props, "destroyEffect", Make("destroy"));
		});
		Host.Frame();

		PassCore(arrow, "red_power");

		Assert.Empty(Rig.Playing());
		Assert.Equal(1, Rig.Clones("explosion"));
		Assert.Equal(1, Rig.Clones("destroy"));
		Assert.True(arrow == null);
	}

	[Fact]
	public void ArrowReceiveExSnapsTheBallToTheArrowAndLaunchesItTowardTheTarget()
	{
		GameObject ball = Make("Player", null, "Player");
		ball.transform.position = new Vector3(0, 0, 3);
		Rigidbody body = ball.AddComponent<Rigidbody>();
		body.velocity = new Vector3(0, -5, 0);
		ArrowReceiveEx receive = ball.AddComponent<ArrowReceiveEx>();
		Arrow<ArrowProps>("bluearrowAll", "3", "blue", props => { }, new Vector3(4, 6, 0), new Vector3(0, -2, 0));
		Host.Frame();

		receive.onHit("red", "3");
		Assert.Equal(new Vector3(0, -5, 0), body.velocity);

		receive.onHit("blue", "3");
		Host.Run(0.1f);
		Assert.Equal(new Vector3(4, 6, 3), ball.transform.position);
		Assert.Equal(new Vector3(0, -12, 0), body.velocity);
		Assert.Equal(new Vector3(5, 5, 5), body.angularVelocity);
	}
}
