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
		Assert.Equal("", fps.text);
		Host.Frame(0.04f);

		Assert.Equal("45", fps.text);
	}
}
