/*
 * Checks that holding the right side, at x 1000, enables only the red power's renderer and
 * collider. Moving the hold to the left side, at x 200, switches both to the blue power.
 */
using UnityEngine;
using Xunit;

public class PowerTests : SceneTest
{
	static GameObject Power(string name, GameObject player)
	{
		GameObject power = Make(name, player);
		power.AddComponent<Renderer>();
		power.AddComponent<SphereCollider>();
		return power;
	}

	[Fact]
	public void HoldingTheRightSidePutsOutRedPowerAndTheLeftSideBlue()
	{
		GameObject player = Make("Player", null, "Player");
		GameObject red = Power("red_power", player);
		GameObject blue = Power("blue_power", player);
		player.AddComponent<power_output_2>();

		Input.SetMouseButton(0, true, new Vector3(1000, 360, 0));
		Host.Frame();
		Assert.True(red.renderer.enabled);
		Assert.True(red.collider.enabled);
		Assert.False(blue.renderer.enabled);
		Assert.False(blue.collider.enabled);

		Input.SetMouseButton(0, false, new Vector3(1000, 360, 0));
		// The release and the new press both happen before a single frame, so the switch must take
		// effect within one Host.Frame.
		Input.SetMouseButton(0, true, new Vector3(200, 360, 0));
		Host.Frame();
		Assert.False(red.renderer.enabled);
		Assert.False(red.collider.enabled);
		Assert.True(blue.renderer.enabled);
		Assert.True(blue.collider.enabled);
	}
}
