/*
 * Checks small decorative behaviours over stepped frames: kaiten spinning, DebugFPS averaging the
 * frame rate, AnimationProperty tinting the sprites, the U_00 and U_01 units spinning and being
 * pulled back, and stage_akawaku blinking before it fades out.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DecorationTests : SceneTest
{
	[Fact]
	public void KaitenSpinsSixtyDegreesASecondPerUnit()
	{
		GameObject wheel = Make("wheel");
		wheel.AddComponent<kaiten>().kaiten_y = 0.5f;

		Host.Run(1f);

		// kaiten_y 0.5 gives 30 degrees after one second, which is 60 degrees a second for each
		// unit.
		Assert.Equal(30f, wheel.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void DebugFpsShowsTheMeanFrameRateEveryFiveFrames()
	{
		GameObject debug = Make("Debug");
		Text fps = Make("FPS", debug).AddComponent<Text>();
		debug.AddComponent<DebugFPS>();

		Host.Frame(0.02f);
		Host.Frame(0.02f);
		Host.Frame(0.02f);
		Host.Frame(0.02f);
		// Nothing is shown until the fifth frame.
		Assert.Equal("", fps.text);
		Host.Frame(0.04f);

		// The shown value is the mean of the per-frame rates: four frames at 50 and one at 25 make
		// 225, and 225 / 5 is 45.
		Assert.Equal("45", fps.text);
	}

	[Fact]
	public void AnimationPropertyTintsItsSpritesEveryFrame()
	{
		GameObject unit = Make("unit");
		SpriteRenderer own = unit.AddComponent<SpriteRenderer>();
		SpriteRenderer child = Make("part", unit).AddComponent<SpriteRenderer>();
		AnimationProperty property = unit.AddComponent<AnimationProperty>();

		property.ParentColor = new Color(1, 0, 0, 0.5f);
		// Setting ParentColor tints the child at once, without waiting for a frame.
		Assert.Equal(0.5f, child.color.a);
		// The child is reset to white so the next frame shows that the tint is applied again each
		// frame.
		child.color = Color.white;
		Host.Frame();

		Assert.Equal(new Color(1, 0, 0, 0.5f), own.color);
		Assert.Equal(new Color(1, 0, 0, 0.5f), child.color);
	}

	[Fact]
	public void TheUnitsSpinTheirOwnWaysAndArePulledBackWhenTheyDrift()
	{
		GameObject red = Make("U_00");
		red.AddComponent<Rigidbody>();
		red.AddComponent<U_rotate>();
		GameObject blue = Make("U_01");
		blue.AddComponent<Rigidbody>();
		blue.AddComponent<U_rotate_blue>();
		Host.Frame();
		Assert.Equal(0.2f, red.transform.eulerAngles.y, 3);
		// One frame turns the red unit +0.2 degrees about y and the blue one -0.2, which reads as
		// 359.8.
		Assert.Equal(359.8f, blue.transform.eulerAngles.y, 3);
		Assert.True(red.rigidbody.velocity.x >= 0);

		// The red unit is moved 2 to the side, and within three seconds its x velocity has turned
		// negative, back toward its start.
		red.transform.localPosition = new Vector3(2, 0, 0);
		Host.Run(3f);

		Assert.True(red.rigidbody.velocity.x < 0);
	}

	[Fact]
	public void TheStageFrameBlinksThenFadesOut()
	{
		GameObject frame = Make("akawaku");
		frame.AddComponent<Renderer>().material.color = new Color(1, 0, 0, 0);
		frame.AddComponent<stage_akawaku>();

		Host.Run(0.4f);
		// Alpha rises above 0.9 by 0.4 s and is 0 by 2 s in all.
		Assert.True(frame.renderer.material.color.a > 0.9f);
		Host.Run(1.6f);

		Assert.Equal(0f, frame.renderer.material.color.a);
	}
}
