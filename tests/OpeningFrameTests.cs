using UnityEngine;
using Xunit;

public class OpeningFrameTests : SceneTest
{
	static GameObject Waku(string name)
	{
		GameObject frame = Make(name);
		frame.AddComponent<MeshRenderer>().material.color = new Color(1, 0, 0, 0);
		return frame;
	}

	static float Alpha(GameObject go)
	{
		return go.renderer.material.color.a;
	}

	/// <summary>Frames of a fifth of a second: each 0.4 s half of the blink ends on a frame.</summary>
	static void Fifths(int count)
	{
		for (int i = 0; i < count; i++) {
			Host.Frame(0.2f);
		}
	}

	[Fact]
	public void TheRedAndBlueFramesBlinkThenFadeOut()
	{
		GameObject aka = Waku("aka_waku");
		aka.AddComponent<akawaku_anime>();
		GameObject ao = Waku("ao_waku");
		ao.AddComponent<aowaku_anime>();
		Host.Frame();

		aka.SendMessage("Akawaku");
		ao.SendMessage("Aowaku");
		Fifths(3);
		Assert.Equal(1f, Alpha(aka));
		Assert.Equal(1f, Alpha(ao));
		Fifths(2);
		Assert.Equal(0f, Alpha(aka));
		Assert.Equal(0f, Alpha(ao));
		Fifths(2);
		Assert.Equal(1f, Alpha(aka));
		Assert.Equal(1f, Alpha(ao));

		Fifths(8);
		Assert.Equal(0f, Alpha(aka));
		Assert.Equal(0f, Alpha(ao));
	}

	[Fact]
	public void GijiFadeFadesInOverThreeSeconds()
	{
		GameObject cover = Waku("giji");
		cover.AddComponent<giji_fade>();
		Host.Frame();

		cover.SendMessage("Giji_fade");
		Host.Run(0.1f);
		Assert.InRange(Alpha(cover), 0.05f, 0.95f);
		Host.Run(3f);
		Assert.Equal(1f, Alpha(cover));
	}
}
