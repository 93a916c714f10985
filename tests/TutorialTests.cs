/*
 * Tests a tutorial page that types out its hint text, then on a tap after the text is complete
 * stops the BGM, plays se_21 and loads TUT_04.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : SceneTest
{
	static void Tap()
	{
		Input.SetMouseButton(0, true, new Vector3(900, 300, 0));
		Host.Frame();
		// The release takes effect on the next frame the caller runs.
		Input.SetMouseButton(0, false, new Vector3(900, 300, 0));
	}

	[Fact]
	public void APageTypesItsHintAndASubmitLoadsTheNextScene()
	{
		Text hint = Make("Text2", Make("TUT_Canvas")).AddComponent<Text>();
		Make("TUT_page").AddComponent<TUT_00>();
		SoundManager.Instance.PlayBGM(13);
		AudioSource[] sources = SoundManager.Instance.GetComponentsInChildren<AudioSource>();
		string full = Localization.LocalizeLanguage.Get("TUT_00:TapScreenUseRedPower");

		Host.Run(0.5f);
		// After 0.5 s the hint is a non-empty start of the full text, shorter than it.
		Assert.InRange(hint.text.Length, 1, full.Length - 1);
		Assert.StartsWith(hint.text, full);
		Tap();
		Host.Run(3f);
		Assert.Equal(full, hint.text);
		Assert.True(sources[0].isPlaying);
		Assert.Equal("", Application.loadedLevelName);

		Tap();
		Assert.False(sources[0].isPlaying);
		Assert.Equal("se_21", sources[1].clip.name);
		Host.Run(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.1f);
		// The next scene loads between 0.9 s and 1 s after the tap.
		Assert.Equal("TUT_04", Application.loadedLevelName);
	}
}
