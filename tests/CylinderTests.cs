/*
 * Checks red cylinders that capture the ball while the left mouse button is held and the blue
 * power touches them. A capture parents the ball to the cylinder's core, stops it and turns
 * gravity off, and as the ball is drawn toward the core the cylinder is pushed the other way.
 * Releasing the button frees the ball, plays a sound and returns the cylinder. Optional components
 * on the core turn it, move it up and down, or move it side to side, but only while the ball is
 * held. The tests set the ball's positions by hand in place of physics, and use TriggerStay to
 * give the cylinder each new position.
 */
using UnityEngine;
using Xunit;

public class CylinderTests : SceneTest
{
	/// <summary>A red cylinder and its core, each where the stage puts them.</summary>
	static GameObject Cylinder(string id, Vector3 at)
	{
		// The cylinder and its core are separate root objects at the same point; the helper
		// returns the core, and the tests find the cylinder by name.
		GameObject cylinder = Make("redcylinder_" + id, null, "cylinder");
		cylinder.transform.position = at;
		cylinder.AddComponent<Rigidbody>();
		cylinder.AddComponent<BoxCollider>();
		GameObject core = Make("redcylinder_Core_" + id, null, "cylinderCore");
		core.transform.position = at;
		return core;
	}

	/// <summary>The Player, with the cylinder receiver, and the sender on its blue power.</summary>
	static GameObject Ball()
	{
		GameObject ball = Rig.Player();
		ball.AddComponent<bluepower_hit_red_cylinder_recive>();
		Rig.Power(ball, "blue_power").AddComponent<bluepower_hit_red_cylinder>();
		return ball;
	}

	/// <summary>
	/// The left side held, the blue power touches the cylinder five units right of the ball, and
	/// the ball, drawn in as physics would, reaches its rest 2.5 short of the core and is held.
	/// </summary>
	static void DrawIn(GameObject ball, GameObject cylinder, GameObject core)
	{
		// The mouse button must already be held when the trigger arrives, or no capture happens.
		Input.SetMouseButton(0, true, new Vector3(100, 100, 0));
		ball.transform.position = core.transform.position + new Vector3(-5, 0, 0);
		Host.Trigger(Rig.Power(ball, "blue_power"), cylinder);
		// The rest point lies 2.5 short of the core, where the tests expect the cylinder to have
		// reached 3.5.
		ball.transform.position = core.transform.position + new Vector3(-2.5f, 0, 0);
		Host.TriggerStay(Rig.Power(ball, "blue_power"), cylinder);
	}

	/// <summary>Physics steps of a quarter second while the power stays in the cylinder.</summary>
	static void Hold(GameObject ball, GameObject cylinder, int quarters)
	{
		// Each pass reports the stay and then advances 0.25 s, so quarters of 4 equal one second
		// of holding.
		for (int i = 0; i < quarters; i++) {
			Host.TriggerStay(Rig.Power(ball, "blue_power"), cylinder);
			Host.Frame(0.25f);
		}
	}

	static void Release()
	{
		Input.SetMouseButton(0, false, new Vector3(100, 100, 0));
		Host.Frame();
	}

	[Fact]
	public void ACylinderCapturesTheBallAndLetsItGoOnRelease()
	{
		GameObject core = Cylinder("00", Vector3.zero);
		GameObject cylinder = GameObject.Find("redcylinder_00");
		GameObject ball = Ball();
		ball.transform.position = new Vector3(-5, 0, 0);
		ball.rigidbody.velocity = new Vector3(3, 0, 0);
		Host.Frame();

		Input.SetMouseButton(0, true, new Vector3(100, 100, 0));
		Host.Trigger(Rig.Power(ball, "blue_power"), cylinder);
		Assert.Same(core.transform, ball.transform.parent);
		// Capture zeroes the ball's incoming (3, 0, 0) velocity.
		Assert.Equal(Vector3.zero, ball.rigidbody.velocity);
		Assert.False(ball.rigidbody.useGravity);

		// Halfway to where it stops, 2.5 short of the core: the cylinder is halfway out to 3.5.
		ball.transform.position = new Vector3(-3.75f, 0, 0);
		Host.TriggerStay(Rig.Power(ball, "blue_power"), cylinder);
		// The cylinder moves in proportion to the ball: 1.25 of the 2.5 span is half, and half of
		// 3.5 is 1.75.
		Assert.Equal(new Vector3(1.75f, 0, 0), cylinder.transform.position);
		Host.Frame();
		Assert.Same(core.transform, ball.transform.parent);

		Release();
		Assert.Null(ball.transform.parent);
		Assert.True(ball.rigidbody.useGravity);
		Assert.Equal(new[] { "se_17" }, Rig.Playing());
		// On release the cylinder turns kinematic and is back at the origin within 0.4 s.
		Assert.True(cylinder.rigidbody.isKinematic);
		Host.Run(0.4f);
		Assert.Equal(Vector3.zero, cylinder.transform.position);
	}

	[Fact]
	public void ABallBelowTheCoreIsDrawnUpWhileTheCylinderIsPushedTheOtherWay()
	{
		GameObject core = Cylinder("00", Vector3.zero);
		GameObject cylinder = GameObject.Find("redcylinder_00");
		GameObject ball = Ball();
		Host.Frame();

		Input.SetMouseButton(0, true, new Vector3(100, 100, 0));
		ball.transform.position = new Vector3(0, -5, 0);
		Host.Trigger(Rig.Power(ball, "blue_power"), cylinder);
		ball.transform.position = new Vector3(0, -3.75f, 0);
		Host.TriggerStay(Rig.Power(ball, "blue_power"), cylinder);
		Assert.Equal(new Vector3(0, 1.75f, 0), cylinder.transform.position);

		ball.transform.position = new Vector3(0, -2.5f, 0);
		// Two stays at the rest point are sent before the full 3.5 is expected; the push goes
		// straight up because the ball lies straight below.
		Host.TriggerStay(Rig.Power(ball, "blue_power"), cylinder);
		Host.TriggerStay(Rig.Power(ball, "blue_power"), cylinder);
		Assert.Equal(new Vector3(0, 3.5f, 0), cylinder.transform.position);
		// A SphereCollider is still on the ball while it is held and has not touched the cylinder.
		Assert.NotNull(ball.GetComponent<SphereCollider>());
	}

	[Fact]
	public void TheDrawnInBallTurnsWithTheCoreAndWidensUntilItTouchesACylinder()
	{
		GameObject core = Cylinder("00", Vector3.zero);
		core.AddComponent<onMovetoCylinderCore_kaiten>();
		GameObject cylinder = GameObject.Find("redcylinder_00");
		GameObject ball = Ball();
		Host.Frame();

		DrawIn(ball, cylinder, core);
		Assert.Equal(new Vector3(3.5f, 0, 0), cylinder.transform.position);
		Hold(ball, cylinder, 10);

		// The core turns about the centre it had at the capture, carrying the held ball round it.
		Assert.Equal(22f, core.transform.eulerAngles.z, 3);
		// The ball stays 2.5 from the centre, rotated with the core: (-2.5 cos 22°, -2.5 sin 22°).
		Assert.Equal(new Vector3(-2.5f * Mathf.Cos(22 * Mathf.Deg2Rad), -2.5f * Mathf.Sin(22 * Mathf.Deg2Rad), 0), ball.transform.position);
		Assert.NotNull(ball.GetComponent<SphereCollider>());
		// Touching the cylinder removes the SphereCollider that had been added to the ball.
		Host.Collide(ball, cylinder);
		Host.Frame();
		Assert.Null(ball.GetComponent<SphereCollider>());
		Release();
		Host.Frame(0.5f);
		// After release the core stops turning and stays at 22 degrees.
		Assert.Equal(22f, core.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void AHeldBallIgnoresASecondCylinderUntilReleased()
	{
		GameObject first = Cylinder("00", Vector3.zero);
		GameObject second = Cylinder("01", new Vector3(10, 0, 0));
		GameObject ball = Ball();
		Host.Frame();

		DrawIn(ball, GameObject.Find("redcylinder_00"), first);
		// While the first cylinder holds the ball, a trigger from the second leaves the ball's
		// parent unchanged.
		Host.Trigger(Rig.Power(ball, "blue_power"), GameObject.Find("redcylinder_01"));
		Assert.Same(first.transform, ball.transform.parent);

		Release();
		Host.Trigger(Rig.Power(ball, "blue_power"), GameObject.Find("redcylinder_01"));
		Assert.Same(second.transform, ball.transform.parent);
	}

	[Fact]
	public void ASecondCaptureAfterTheHealingEffectsRanOutHealsTheBallAndCoreAgain()
	{
		GameObject core = Cylinder("00", Vector3.zero);
		GameObject cylinder = GameObject.Find("redcylinder_00");
		GameObject ball = Ball();
		Host.Frame();

		DrawIn(ball, cylinder, core);
		Release();
		// The effects of the first capture run out, as their particles end.
		foreach (GameObject effect in GameObject.FindGameObjectsWithTag("Untagged")) {
			if (effect.name.StartsWith("Eff_Heal_3(Clone)")) {
				Object.Destroy(effect);
			}
		}
		Host.Frame();

		DrawIn(ball, cylinder, core);
		// The second capture creates two heal effects again, one under the ball and one under the
		// core.
		Assert.Equal(2, Rig.Clones("Eff_Heal_3"));
		Assert.NotNull(ball.transform.Find("Eff_Heal_3(Clone)"));
		Assert.NotNull(core.transform.Find("Eff_Heal_3(Clone)"));
	}

	[Fact]
	public void TheUpDownCoreMovesWhileHeldPausesOnReleaseAndGoesOnAtTheNextCapture()
	{
		GameObject core = Cylinder("00", new Vector3(5, 0, 0));
		core.AddComponent<onMovetoCylinderCore_jouge>();
		GameObject cylinder = GameObject.Find("redcylinder_00");
		GameObject ball = Ball();
		Host.Frame();

		DrawIn(ball, cylinder, core);
		Hold(ball, cylinder, 2);
		// Two quarters move the core 87.5 up from y 0, and one more quarter later adds 43.75,
		// which is 175 units a second while held.
		Assert.Equal(new Vector3(5, 87.5f, 0), core.transform.localPosition);

		Release();
		Vector3 paused = core.transform.localPosition;
		Host.Frame(0.5f);
		// Half a second after release the core has not moved.
		Assert.Equal(paused, core.transform.localPosition);

		DrawIn(ball, cylinder, core);
		Hold(ball, cylinder, 1);
		Assert.Equal(paused + new Vector3(0, 43.75f, 0), core.transform.localPosition);
	}

	[Fact]
	public void TheSideCoreGoesAcrossAndBackWhileHeldAndPausesOnRelease()
	{
		GameObject core = Cylinder("00", new Vector3(0, 3, 0));
		onMovetoCylinderCore_sayuu sayuu = core.AddComponent<onMovetoCylinderCore_sayuu>();
		sayuu.x = 20;
		sayuu.time = 1;
		GameObject cylinder = GameObject.Find("redcylinder_00");
		GameObject ball = Ball();
		Host.Frame();

		DrawIn(ball, cylinder, core);
		Hold(ball, cylinder, 4);
		// With x 20 and time 1 the core goes from x 0 to 20 in one second and comes back 5 in the
		// next quarter, to 15.
		Assert.Equal(new Vector3(20, 3, 0), core.transform.localPosition);
		Hold(ball, cylinder, 1);
		Assert.Equal(new Vector3(15, 3, 0), core.transform.localPosition);

		Release();
		Vector3 paused = core.transform.localPosition;
		Host.Frame(0.5f);
		Assert.Equal(paused, core.transform.localPosition);
	}
}
