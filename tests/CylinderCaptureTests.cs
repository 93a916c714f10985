using UnityEngine;
using Xunit;

public class CylinderCaptureTests : SceneTest
{
	/// <summary>A red cylinder and its core, which turns the held ball about itself.</summary>
	static GameObject Cylinder(string id, Vector3 at)
	{
		GameObject cylinder = Make("redcylinder_" + id, null, "cylinder");
		cylinder.transform.position = at;
		cylinder.AddComponent<Rigidbody>();
		cylinder.AddComponent<BoxCollider>();
		GameObject core = Make("redcylinder_Core_" + id, null, "cylinderCore");
		core.transform.position = at;
		core.AddComponent<onMovetoCylinderCore_kaiten>();
		return core;
	}

	/// <summary>The ball, flying right, five units left of the first cylinder.</summary>
	static GameObject Ball()
	{
		GameObject ball = Rig.Body("Player", "Player");
		ball.transform.position = new Vector3(-5, 0, 0);
		ball.AddComponent<Rigidbody>().velocity = new Vector3(3, 0, 0);
		ball.AddComponent<bluepower_hit_red_cylinder_recive>();
		return ball;
	}

	static void Tap()
	{
		Input.SetMouseButton(0, true, new Vector3(100, 100, 0));
		Host.Frame();
		Input.SetMouseButton(0, false, new Vector3(100, 100, 0));
		Host.Frame();
	}

	[Fact]
	public void ACylinderCapturesTheBallAndLetsItGoOnRelease()
	{
		GameObject core = Cylinder("00", Vector3.zero);
		GameObject cylinder = GameObject.Find("redcylinder_00");
		GameObject ball = Ball();
		Host.Frame();

		ball.SendMessage("onBluepowerRedcylinderHit", "00");
		Assert.Same(core.transform, ball.transform.parent);
		Assert.Equal(Vector3.zero, ball.rigidbody.velocity);
		Assert.False(ball.rigidbody.useGravity);

		// Halfway to where it stops, 2.5 short of the core: the cylinder is halfway out to 3.5.
		ball.transform.position = new Vector3(-3.75f, 0, 0);
		ball.SendMessage("onBluepowerRedcylinderHit_Stay", "00");
		Assert.Equal(new Vector3(1.75f, 0, 0), cylinder.transform.position);

		Input.SetMouseButton(0, true, new Vector3(100, 100, 0));
		Host.Frame();
		Assert.Same(core.transform, ball.transform.parent);
		Input.SetMouseButton(0, false, new Vector3(100, 100, 0));
		Host.Frame();

		Assert.Null(ball.transform.parent);
		Assert.True(ball.rigidbody.useGravity);
		Assert.Equal(new[] { "se_17" }, Rig.Playing());
		Assert.True(cylinder.rigidbody.isKinematic);
		Host.Run(0.4f);
		Assert.Equal(Vector3.zero, cylinder.transform.position);
	}

	[Fact]
	public void TheDrawnInBallTurnsWithTheCoreAndWidensUntilItTouchesACylinder()
	{
		GameObject core = Cylinder("00", Vector3.zero);
		GameObject cylinder = GameObject.Find("redcylinder_00");
		GameObject ball = Ball();
		Host.Frame();
		ball.SendMessage("onBluepowerRedcylinderHit", "00");

		ball.transform.position = new Vector3(-2.5f, 0, 0);
		ball.SendMessage("onBluepowerRedcylinderHit_Stay", "00");
		Assert.Equal(new Vector3(3.5f, 0, 0), cylinder.transform.position);
		ball.SendMessage("onBluepowerRedcylinderHit_Stay", "00");

		Assert.Equal(2.2f, core.transform.eulerAngles.z, 3);
		Assert.Equal(2, ball.GetComponentsInChildren<SphereCollider>().Length);
		Host.Collide(ball, cylinder);
		Host.Frame();
		Assert.Single(ball.GetComponentsInChildren<SphereCollider>());
	}

	[Fact]
	public void AHeldBallIgnoresASecondCylinderUntilReleased()
	{
		GameObject first = Cylinder("00", Vector3.zero);
		GameObject second = Cylinder("01", new Vector3(10, 0, 0));
		GameObject ball = Ball();
		Host.Frame();

		ball.SendMessage("onBluepowerRedcylinderHit", "00");
		ball.SendMessage("onBluepowerRedcylinderHit", "01");
		Assert.Same(first.transform, ball.transform.parent);

		Tap();
		ball.SendMessage("onBluepowerRedcylinderHit", "01");
		Assert.Same(second.transform, ball.transform.parent);
	}
}
