using UnityEngine;
using Xunit;

public class CylinderTests : SceneTest
{
	/// <summary>A cylinder core at the given place, with the captured ball as its child.</summary>
	static GameObject Core(Vector3 position, out GameObject ball)
	{
		GameObject core = Make("cylinder_Core_1", null, "cylinderCore");
		core.transform.position = position;
		ball = Make("Player", core, "Player");
		return core;
	}

	/// <summary>Frames of a quarter second while the captured ball calls the core's movers.</summary>
	static void Hold(GameObject ball, Vector3 center, int quarters)
	{
		for (int i = 0; i < quarters; i++) {
			ball.SendMessageUpwards("onMovetoCylinderCore", center);
			Host.Frame(0.25f);
		}
	}

	[Fact]
	public void TheUpDownCoreMovesWhileHeldPausesOnReleaseAndGoesOn()
	{
		GameObject ball;
		GameObject core = Core(new Vector3(5, 0, 0), out ball);
		core.AddComponent<onMovetoCylinderCore_jouge>();

		Hold(ball, core.transform.position, 2);
		Assert.Equal(new Vector3(5, 87.5f, 0), core.transform.localPosition);

		core.SendMessage("onMovetoCylinderCore2");
		Host.Frame(0.5f);
		Assert.Equal(new Vector3(5, 87.5f, 0), core.transform.localPosition);

		Hold(ball, core.transform.position, 1);
		Assert.Equal(new Vector3(5, 131.25f, 0), core.transform.localPosition);
	}

	[Fact]
	public void TheSideCoreGoesAcrossAndBackWhileHeldAndPausesOnRelease()
	{
		GameObject ball;
		GameObject core = Core(new Vector3(0, 3, 0), out ball);
		onMovetoCylinderCore_sayuu sayuu = core.AddComponent<onMovetoCylinderCore_sayuu>();
		sayuu.x = 20;
		sayuu.time = 1;

		Hold(ball, core.transform.position, 4);
		Assert.Equal(new Vector3(20, 3, 0), core.transform.localPosition);
		Hold(ball, core.transform.position, 1);
		Assert.Equal(new Vector3(15, 3, 0), core.transform.localPosition);

		core.SendMessage("onMovetoCylinderCore2");
		Host.Frame(0.5f);
		Assert.Equal(new Vector3(15, 3, 0), core.transform.localPosition);
	}

	[Fact]
	public void TheTurningCoreOrbitsTheCentreOneStepPerCallAndStopsOnRelease()
	{
		GameObject ball;
		GameObject core = Core(new Vector3(2, 0, 0), out ball);
		core.AddComponent<onMovetoCylinderCore_kaiten>();

		Hold(ball, Vector3.zero, 10);
		Assert.Equal(22f, core.transform.eulerAngles.z, 3);
		Assert.Equal(new Vector3(2 * Mathf.Cos(22 * Mathf.Deg2Rad), 2 * Mathf.Sin(22 * Mathf.Deg2Rad), 0), core.transform.position);

		core.SendMessage("onMovetoCylinderCore2");
		Host.Frame(0.5f);
		Assert.Equal(22f, core.transform.eulerAngles.z, 3);
	}
}
