/*
 * Tests moving the pad cursor on the stage-select screen with GamePadInputStageSelect. Each cursor
 * mark is an Image that starts disabled. Focused reads whether a mark is enabled, so the focused
 * mark should be the one that shows. Press holds a button for one frame and releases it on the
 * next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageSelectGamePadTests : StageSelectTest
{
	static GameObject Mark(GameObject parent, string name = "TV_select_mark")
	{
		GameObject mark = Make(name, parent);
		mark.AddComponent<Image>().enabled = false;
		mark.AddComponent<Animator>();
		return mark;
	}

	static GameObject Placed(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<RectTransform>();
		return go;
	}

	/// <summary>The cursor marks and the objects GamePadInputStageSelect moves for the pad layout.</summary>
	void BuildPadCursor()
	{
		Mark(null, "Valuation_TV_select_mark");
		Mark(null, "Easy_TV_select_mark");
		Mark(null, "Hard_TV_select_mark");
		Mark(GameObject.Find("play_Button"));
		foreach (string arrow in new string[] { "left_Button", "right_Button" }) {
			GameObject button = Placed(arrow);
			button.AddComponent<Image>();
			Mark(button, "Image");
		}
		Mark(Placed("Title_Button"));
		Mark(Placed("ConfigButton"));
		Placed("specials");
		Placed("specialsFront");
		Placed("Upoint_base");
		GameObject config = Make("ConfigDialog");
		Make("GamePadInput").AddComponent<GamePadInputStageSelect>();
		// ConfigDialog hides itself on its first frame.
		config.SetActive(false);
	}

	static void Press(string button)
	{
		Input.SetButton(button, true);
		Host.Frame();
		Input.SetButton(button, false);
		Host.Frame();
	}

	static bool Focused(string path)
	{
		return GameObject.Find(path).GetComponent<Image>().enabled;
	}

	[Fact]
	public void TheCursorMovesAndSubmitPlaysTheStageUnderIt()
	{
		Input.SetJoystickNames("Gamepad");
		SaveProgress(1, 0, 0);
		SystemManager.Instance.SetTutorialEnabled(false);
		BuildStageSelect();
		BuildPadCursor();
		Host.Run(1.6f);
		Assert.True(Focused("play_Button/TV_select_mark"));

		// Down moves the cursor from the play button to ConfigButton, and Up brings it back.
		Press("Down");
		Assert.True(Focused("ConfigButton/TV_select_mark"));
		Assert.False(Focused("play_Button/TV_select_mark"));
		Press("Up");
		Assert.True(Focused("play_Button/TV_select_mark"));

		Press("Right");
		Host.Run(0.2f);
		// Right moves one marker, to stage 1 at x = 2.
		Assert.Equal(2f, player.transform.position.x);
		Assert.Equal("STAGE_01", stageNumText.text);

		Press("Submit");
		Host.Run(1.6f);
		// Submit plays the stage under the cursor through its start scene, "start_01", and saves
		// its id.
		Assert.Equal("start_01", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedStageId"));
	}
}
