/*
 * Drives the opening tutorial built by OpeningScene through touch and gamepad input, step by step,
 * waiting on the caption text. The helpers step frames with an 1800-frame limit, tap, hold until a
 * power component is enabled, and read the alpha of objects under Main Camera. The tests cover the
 * full Japanese touch run up to the closing fade and the units-loaded effect spawned in each frame
 * of a hold. They also cover the standalone opening under quarter- and fifth-second frames, the
 * English gamepad variant, and the back cursor returning to stage select.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OpeningTests : SceneTest
{
	static readonly Vector3 Right = new Vector3(960, 360, 0);
	static readonly Vector3 Left = new Vector3(320, 360, 0);

	/// <summary>Frames (of 1/60 s unless given) until the condition holds; fails after 1800 frames.</summary>
	static void Until(Func<bool> done, float frame = 1f / 60)
	{
		// 30 * 60 is 1800 frames, thirty seconds at 1/60 s. done is checked once more after the
		// loop, so a timeout fails the test instead of passing quietly.
		for (int i = 0; i < 30 * 60 && !done(); i++) {
			Host.Frame(frame);
		}
		Assert.True(done());
	}

	/// <summary>Waits for the caption, then half a second more, as a player reads it.</summary>
	static void Read(Text caption, string text)
	{
		Until(() => caption.text == text);
		Host.Run(0.5f);
	}

	static void Touch(Vector3 at, bool down)
	{
		Input.SetMouseButton(0, down, at);
		Host.Frame();
	}

	static void Tap(Vector3 at)
	{
		Touch(at, true);
		Touch(at, false);
	}

	/// <summary>Holds a side until the power it charges is on, then lets go.</summary>
	static void Hold(Vector3 at, Behaviour power)
	{
		// The button stays down across every frame of Until, so the hold lasts until the power is
		// enabled; Touch then releases it with one more frame.
		Input.SetMouseButton(0, true, at);
		Until(() => power.enabled);
		Touch(at, false);
	}

	static bool Exists(string name)
	{
		return GameObject.Find(name) != null;
	}

	static float Alpha(string name)
	{
		return GameObject.Find("Main Camera/" + name).renderer.material.color.a;
	}

	static bool Blinking(string frame)
	{
		return Alpha(frame) > 0f;
	}

	/// <summary>Frames of a fifth of a second, then the frame's alpha.</summary>
	static void Fifths(int count, string frame, float alpha)
	{
		for (int i = 0; i < count; i++) {
			Host.Frame(0.2f);
		}
		Assert.Equal(alpha, Alpha(frame));
	}

	/// <summary>
	/// From the frame's first lit frame, in fifths of a second, so that each 0.4 s half of the
	/// ping-pong ends on a frame: up, down, up; the frame's own timer, begun a frame before the tween,
	/// reaches 1.6 s on the sixth fifth, where the 0.1 s fade to 0 takes the blink's place, and the
	/// frame stays dark where the blink would be up again.
	/// </summary>
	static void Blinks(string frame)
	{
		// Up to 100 fifth-second frames, twenty seconds, are spent waiting for the frame's first
		// lit frame, and the alpha checks below count from there.
		for (int i = 0; i < 100 && !Blinking(frame); i++) {
			Host.Frame(0.2f);
		}
		Fifths(1, frame, 1f);
		Fifths(2, frame, 0f);
		Fifths(2, frame, 1f);
		Fifths(1, frame, 1f);
		Fifths(1, frame, 0f);
		Fifths(2, frame, 0f);
	}

	[Fact]
	public void TheJapaneseTouchOpeningRunsFromTheFirstCaptionToTheClosingErase()
	{
		Application.systemLanguage = SystemLanguage.Japanese;
		Text caption = OpeningScene.Build();
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		opening_power_output_red red = player.GetComponent<opening_power_output_red>();
		opening_power_output both = player.GetComponent<opening_power_output>();

		Read(caption, "■画面をタッチしてください");
		Tap(Right);
		Blinks("aka_waku");
		Read(caption, "■右画面をタッチしてred_ENERGYを溜めてください");
		Hold(Right, red);
		// The hold alone does not spawn the red power; the next tap brings both the connected
		// caption and the clone.
		Assert.False(Exists("opening_red_power(Clone)"));
		Tap(Right);
		Read(caption, "connected!");
		Assert.True(Exists("opening_red_power(Clone)"));
		Tap(Right);
		Read(caption, "■右画面をタッチすることでred_POWERを使用できます");
		Assert.True(Blinking("aka_waku"));
		Tap(Right);
		Blinks("ao_waku");

		Read(caption, "■同様に左画面をタッチしてblue_ENERGYを溜めてください");
		Hold(Left, both);
		// The second hold waits on the component for both sides, and by then the red-only
		// component is expected to be off.
		Assert.False(red.enabled);
		Assert.False(Exists("opening_blue_power(Clone)"));
		Tap(Left);
		Read(caption, "connected!");
		Assert.True(Exists("opening_blue_power(Clone)"));
		Tap(Left);
		Read(caption, "■左画面をタッチすることでblue_POWERを使用できます");
		Assert.True(Blinking("ao_waku"));
		Tap(Left);

		Read(caption, "■準備は完了しました");
		Assert.False(Exists("opening_Lust_CUBE(Clone)"));
		Tap(Right);
		// By the time the closing cube exists, the caption has already changed and both unit
		// renderers are hidden.
		Until(() => Exists("opening_Lust_CUBE(Clone)"));
		Assert.Equal("■引き続きmg_CUBEの世界をお楽しみください", caption.text);
		Assert.False(GameObject.Find("U_00(Clone)").renderer.enabled);
		Assert.False(GameObject.Find("U_01(Clone)").renderer.enabled);

		// The cover fades in over three seconds while the closing caption is erased.
		Host.Collide(player, GameObject.Find("opening_Lust_CUBE(Clone)"));
		Host.Run(2.9f);
		// 2.9 s into the three-second fade the cover is nearly opaque, between 0.9 and 0.999; 0.2
		// s more passes three seconds, and it is fully opaque.
		Assert.InRange(Alpha("giji_fade"), 0.9f, 0.999f);
		Host.Run(0.2f);
		Assert.Equal(1f, Alpha("giji_fade"));
		Assert.Equal("", caption.text);
	}

	[Fact]
	public void EachFrameOfAHeldSideSpawnsItsUnitsLoadedEffect()
	{
		Application.systemLanguage = SystemLanguage.Japanese;
		Text caption = OpeningScene.Build();
		GameObject player = GameObject.FindGameObjectWithTag("Player");

		Read(caption, "■画面をタッチしてください");
		Tap(Right);
		Read(caption, "■右画面をタッチしてred_ENERGYを溜めてください");
		Until(() => GameObject.Find("U_00(Clone)").GetComponent<U_rotate_2>().enabled);
		Input.SetMouseButton(0, true, Right);
		// The expected 30 clones for half a second held match one clone per frame at 1/60 s.
		Host.Run(0.5f);
		Assert.Equal(30, Rig.Clones("moyamoya_00_2"));
		Hold(Right, player.GetComponent<opening_power_output_red>());
		Tap(Right);
		Read(caption, "connected!");
		Tap(Right);
		Read(caption, "■右画面をタッチすることでred_POWERを使用できます");
		Tap(Right);
		Read(caption, "■同様に左画面をタッチしてblue_ENERGYを溜めてください");
		// The blue hold starts only once the blue unit's rotate script is enabled, as the red hold
		// did above.
		Until(() => GameObject.Find("U_01(Clone)").GetComponent<U_rotate_blue_2>().enabled);
		Input.SetMouseButton(0, true, Left);
		Host.Run(0.5f);
		Assert.Equal(30, Rig.Clones("moyamoya_01_2"));
	}

	[Theory]
	[InlineData("opening", SystemLanguage.Japanese)]
	[InlineData("openingEng", SystemLanguage.English)]
	public void OpeningAloneTakesTheFirstTapAfterQuarterSecondFrames(string opening, SystemLanguage language)
	{
		Application.systemLanguage = language;
		OpeningScene.Build(opening);

		// Twenty frames of 0.25 s, five seconds in all, pass before the first tap.
		for (int i = 0; i < 20; i++) {
			Host.Frame(0.25f);
		}
		Tap(Right);
		Until(() => Exists("U_00(Clone)"));
	}

	[Fact]
	public void OpeningAloneEndsAtTheClosingCubeWithFifthOfASecondFramesFromTheSetupLine()
	{
		Application.systemLanguage = SystemLanguage.Japanese;
		Text caption = OpeningScene.Build("opening");
		GameObject player = GameObject.FindGameObjectWithTag("Player");

		Read(caption, "■画面をタッチしてください");
		Tap(Right);
		Read(caption, "■右画面をタッチしてred_ENERGYを溜めてください");
		Hold(Right, player.GetComponent<opening_power_output_red>());
		Tap(Right);
		Read(caption, "connected!");
		Tap(Right);
		// The caption is built from the localized text, so this step holds whatever the table
		// returns for the key.
		Read(caption, "■" + Localization.LocalizeLanguage.Get("Opening:UseRedEnergy"));
		Tap(Right);
		Read(caption, "■同様に左画面をタッチしてblue_ENERGYを溜めてください");
		Hold(Left, player.GetComponent<opening_power_output>());
		Tap(Left);
		Read(caption, "connected!");
		Tap(Left);
		Read(caption, "■" + Localization.LocalizeLanguage.Get("Opening:UseBlueEnergy"));
		Tap(Left);
		// From here on the frames are 0.2 s long, the case this test is named for.
		Until(() => caption.text == "■準備は完了しました", 0.2f);
		Tap(Right);
		Until(() => Exists("opening_Lust_CUBE(Clone)"), 0.2f);
	}

	[Fact]
	public void OpeningAloneWaitsAtConnectedForAPushAfterThePowerComesOut()
	{
		Application.systemLanguage = SystemLanguage.Japanese;
		Text caption = OpeningScene.Build("opening");

		Read(caption, "■画面をタッチしてください");
		Tap(Right);
		Read(caption, "■右画面をタッチしてred_ENERGYを溜めてください");
		Hold(Right, GameObject.FindGameObjectWithTag("Player").GetComponent<opening_power_output_red>());
		Tap(Right);
		Read(caption, "connected!");
		Tap(Right);
		Assert.Equal("", caption.text);
	}

	[Fact]
	public void TheEnglishGamepadOpeningIsTheGamepadVariantAndSubmitGoesOn()
	{
		Input.SetJoystickNames("pad");
		Text caption = OpeningScene.Build();

		Read(caption, "■Push a button to continue");
		Assert.NotNull(GameObject.Find("Opening").GetComponent<OpeningEngForGamePad>());
		// The gamepad variant places the caption at 700, -135.
		Assert.Equal(new Vector2(700f, -135f), caption.GetComponent<RectTransform>().anchoredPosition);
		Assert.False(Exists("U_00(Clone)"));
		Input.SetButton("Submit", true);
		Host.Frame();
		Input.SetButton("Submit", false);
		Until(() => Exists("U_00(Clone)"));
	}

	[Fact]
	public void TheGamepadBackCursorReturnsToStageSelect()
	{
		Input.SetJoystickNames("pad");
		OpeningScene.Build();
		Host.Frame();

		Input.SetButton("Down", true);
		Host.Frame();
		Input.SetButton("Submit", true);
		// With Down and then Submit held, the level is still unnamed at 0.9 s and is stage select
		// by 1.1 s.
		Host.Run(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("sgage_select", Application.loadedLevelName);
	}
}
