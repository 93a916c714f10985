/*
 * Checks three manager rules. A touch at x 1000 counts as the right side and x 200 as the left,
 * and push is true only in the first frame before press takes over. A second fade load during a
 * fade is ignored, and a stopped BGM does not resume.
 */
using UnityEngine;
using Xunit;

public class ManagerRuleTests : SceneTest
{
	[Fact]
	public void InputManagerTellsTheSideAndTheEdgesOfATouch()
	{
		Input.SetMouseButton(0, true, new Vector3(1000, 300, 0));
		Assert.True(InputManager.PushRightSide());
		Assert.False(InputManager.PushLeftSide());
		Host.Frame();
		Assert.False(InputManager.PushRightSide());
		Assert.True(InputManager.PressRightSide());
		// Release already reads true in the frame the button goes up, before any Host.Frame.
		Input.SetMouseButton(0, false, new Vector3(1000, 300, 0));
		Assert.True(InputManager.ReleaseRightSide());
		Assert.False(InputManager.PressRightSide());
		Host.Frame();

		Input.SetMouseButton(0, true, new Vector3(200, 300, 0));
		Assert.True(InputManager.PushLeftSide());
		Assert.False(InputManager.PressRightSide());
	}

	[Fact]
	public void FadeManagerLoadsOnceWhileFading()
	{
		int loads = 0;
		Host.Scenes["Title"] = () => loads++;
		FadeManager.Instance.LoadLevel("Title", 1f);
		Host.Run(0.5f);
		// Sent 0.5 s into the first 1 s fade, and expected to be dropped, so Title loads once.
		FadeManager.Instance.LoadLevel("Other", 1f);
		Host.Run(3f);

		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal(1, loads);
	}

	[Fact]
	public void SoundManagerResumesAPausedBgmButNotAStoppedOne()
	{
		SoundManager.Instance.PlayBGM(13);
		AudioSource bgm = SoundManager.Instance.GetComponentsInChildren<AudioSource>()[0];
		SoundManager.Instance.PauseBGM();
		Assert.False(bgm.isPlaying);
		SoundManager.Instance.ResumeBGM();
		Assert.True(bgm.isPlaying);

		SoundManager.Instance.StopBGM();
		SoundManager.Instance.ResumeBGM();
		Assert.False(bgm.isPlaying);
	}
}
