/*
 * Checks the pause dialog in a built stage. Opening it stops time, the BGM and the red power that
 * a right-side touch put out, and cancel restores all three. Retry reloads the stage with one
 * miss, and back clears the misses and fades to stage select. The gamepad Cancel button toggles
 * the dialog, and the endless HUD's gamepad cursor opens it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : SceneTest
{
	static readonly Vector3 RightSide = new Vector3(1000, 360, 0);

	PauseDialog dialog;
	GameObject redPower;

	/// <summary>A stage: its GameController, the Player with its powers and the pause dialog.</summary>
	void Stage()
	{
		Make("GameController", null, "GameController").AddComponent<TutorialController>();
		GameObject player = Make("Player", null, "Player");
		// redPower is kept so the tests can read its renderer.
		redPower = Power("red_power", player);
		Power("blue_power", player);
		player.AddComponent<power_output_2>();
		GameObject go = Make("PauseDialog", null, "PauseDialog");
		Make("DialogFrameImage", go).AddComponent<Animator>();
		dialog = go.AddComponent<PauseDialog>();
	}

	static GameObject Power(string name, GameObject player)
	{
		GameObject power = Make(name, player);
		power.AddComponent<Renderer>();
		power.AddComponent<SphereCollider>();
		return power;
	}

	/// <summary>A gamepad cursor mark.</summary>
	static GameObject Mark(string name, GameObject parent)
	{
		GameObject mark = Make(name, parent);
		mark.AddComponent<Animator>();
		mark.AddComponent<Image>();
		return mark;
	}

	static void Press(string button)
	{
		Input.SetButton(button, true);
		Host.Frame();
		Input.SetButton(button, false);
		// A second frame after the release lets the up edge register, so each Press is one full
		// push and release.
		Host.Frame();
	}

	[Fact]
	public void PauseStopsTimeAndTheBgmAndLocksThePowerUntilCancelled()
	{
		Stage();
		SoundManager.Instance.PlayBGM(13);
		AudioSource bgm = SoundManager.Instance.GetComponentsInChildren<AudioSource>()[0];
		Input.SetMouseButton(0, true, RightSide);
		// One frame with the right side held puts the red power out before the dialog opens.
		Host.Frame();
		Assert.True(redPower.renderer.enabled);

		dialog.Open();
		Host.Frame();
		Assert.True(dialog.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(bgm.isPlaying);
		Assert.False(redPower.renderer.enabled);

		dialog.OnTouchCancel();
		Host.Frame();
		Assert.False(dialog.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(bgm.isPlaying);
		Assert.True(redPower.renderer.enabled);
	}

	[Fact]
	public void RetryReloadsTheStageWithAMiss()
	{
		int builds = 0;
		// The scene entry runs on each load of 07, so builds counts the first load and the retry's
		// reload, giving 2.
		Host.Scenes["07"] = () => { builds++; Stage(); };
		Application.LoadLevel("07");
		Host.Frame();
		Host.Frame();

		dialog.Open();
		dialog.OnRetry();
		Host.Frame();
		Assert.Equal(2, builds);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Miss"));
	}

	[Fact]
	public void BackFadesToStageSelectAndClearsTheMisses()
	{
		PlayerPrefs.SetInt("Miss", 2);
		Stage();
		Host.Frame();

		dialog.Open();
		dialog.OnTouchBack();
		// Time scale and misses are reset at once, while the scene change arrives within the next
		// 0.6 s.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("Miss"));
		Host.Run(0.6f);
		Assert.Equal("sgage_select", Application.loadedLevelName);
	}

	[Fact]
	public void GameBackKeyOfAGamepadTogglesThePauseDialog()
	{
		Stage();
		GameObject back = Make("BackButton");
		back.SetActive(false);
		// The object is inactive while sceneType is set, so the script's first run already sees
		// game.
		back.AddComponent<BackButtonController>().sceneType = "game";
		back.SetActive(true);
		Host.Frame();

		Press("Cancel");
		Assert.True(dialog.IsOpened());
		Assert.Equal(0f, Time.timeScale);
		Press("Cancel");
		Assert.False(dialog.IsOpened());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EndlessHudGamepadCursorOpensThePauseDialog()
	{
		Input.SetJoystickNames("Gamepad");
		Stage();
		Mark("Cancel_TV_select_mark", dialog.gameObject);
		GameObject hud = Make("Game_Canvas");
		foreach (string name in new string[] { "ScorePostButton", "Upoint_base", "endlessHighscore_txt", "endlessHigh_txt", "PauseButton" }) {
			Make(name, hud).AddComponent<RectTransform>();
		}
		Mark("ScorePost_TV_select_mark", hud).AddComponent<RectTransform>();
		GameObject pauseMark = Mark("Pause_TV_select_mark", hud);
		hud.AddComponent<GamePadinputGamePlayEndless>();
		Host.Frame();

		// Down moves the cursor to the pause mark, and Submit on it opens the dialog and sets the
		// mark's Selected flag.
		Press("Down");
		Press("Submit");
		Assert.True(dialog.IsOpened());
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pauseMark.GetComponent<Animator>().GetBool("Selected"));
	}
}
