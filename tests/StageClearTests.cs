/*
 * Tests clearing stage 0. BuildStage lays out scene "00" and Enter loads it. Moving the Player
 * above the goal plane triggers result_Upoint, which adds Upoint, fills the result labels and
 * saves the clear flags. A tap or GoStageSelect then returns to stage select. The fields point at
 * the objects of the latest load and are replaced when the second Enter builds the scene again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageClearTests : SceneTest
{
	GameObject camera2;
	GameObject player;
	Text upointText;
	Text firstClearText;
	Text clearText;
	Text noMissText;

	static Text Label(string name, GameObject parent = null)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	static void Power(string name, GameObject player)
	{
		GameObject power = Make(name, player);
		power.AddComponent<Renderer>();
		power.AddComponent<SphereCollider>();
	}

	/// <summary>Stage 0's scene "00" with its result board, its goal at height 10 and the Player under it.</summary>
	void BuildStage()
	{
		upointText = Label("Upoint_txt");
		GameObject board = Make("Upoint_base", Make("Game_Canvas"));
		firstClearText = Label("First_Clear_Upoint_txt", board);
		Make("Star", firstClearText.gameObject).AddComponent<Image>().enabled = false;
		noMissText = Label("No_Miss_Clear_Upoint_txt", board);
		Make("P", noMissText.gameObject).AddComponent<Image>().enabled = false;
		clearText = Label("Clear_Upoint_txt", board);

		GameObject gameController = Make("GameController", null, "GameController");
		// GameController stays inactive while StageSettings and result_Upoint are added, so both
		// are attached before either starts.
		gameController.SetActive(false);
		gameController.AddComponent<StageSettings>();
		gameController.AddComponent<result_Upoint>();
		gameController.SetActive(true);

		GameObject plane = Make("clear_plane");
		plane.transform.position = new Vector3(0, 10, 0);
		Make("clear_effect", plane);
		camera2 = Make("Camera2");
		player = Make("Player", null, "Player");
		player.AddComponent<Rigidbody>();
		Power("red_power", player);
		Power("blue_power", player);
		player.AddComponent<power_output_2>();
		player.AddComponent<tmp_goal_slaider_tmp>();
	}

	void Enter()
	{
		Application.LoadLevel("00");
		Host.Frame();
		Host.Frame();
	}

	/// <summary>The Player rises past the goal.</summary>
	void PassTheGoal()
	{
		// The goal plane is at height 10, so y = 11 is past it.
		player.transform.position = new Vector3(0, 11, 0);
		Host.Frame();
	}

	[Fact]
	public void AFirstClearThenASecondClearAddTheirPointsAndBothWaysBackGoToStageSelect()
	{
		PlayerPrefs.SetInt("Upoint", 40);
		PlayerPrefs.SetInt("SelectedStageId", 0);
		// Made in the title scene, before any stage.
		_ = GooglePlayGamesManager.Instance;
		Host.Scenes["00"] = BuildStage;
		Enter();
		Assert.Null(camera2.transform.Find("Complete(Clone)"));

		PassTheGoal();
		Assert.NotNull(camera2.transform.Find("Complete(Clone)"));
		Assert.False(player.GetComponent<power_output_2>().enabled);
		// The 40 at the start plus 100 for a first clear and 10 for no miss gives 150.
		Assert.Equal(150, PlayerPrefs.GetInt("Upoint"));
		Assert.Equal("×150", upointText.text);
		Assert.Equal("First clear +100", firstClearText.text);
		Assert.Equal("No miss +10", noMissText.text);
		// Stage_00 becomes 2, and clearedStageCount counts this first clear.
		Assert.Equal(2, PlayerPrefs.GetInt("Stage_00"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstClearMove"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstClearDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("clearedStageCount"));

		// A tap leaves once three seconds have passed since the goal.
		Host.Run(3f);
		Input.SetMouseButton(0, true, new Vector3(640, 360, 0));
		Host.Frame();
		Input.SetMouseButton(0, false, new Vector3(640, 360, 0));
		Host.Frame();
		Host.Run(1.6f);
		Assert.Equal("sgage_select", Application.loadedLevelName);

		Enter();
		PassTheGoal();
		// A repeat clear adds 20, from 150 to 170, with "Nice clear +10" in place of the
		// first-clear line.
		Assert.Equal(170, PlayerPrefs.GetInt("Upoint"));
		Assert.Equal("Nice clear +10", clearText.text);
		Assert.Equal(" ", firstClearText.text);
		// The count does not rise for a stage that is already cleared.
		Assert.Equal(1, PlayerPrefs.GetInt("clearedStageCount"));

		// GoStageSelect is the second way back, without a tap.
		GameObject.Find("GameController").GetComponent<result_Upoint>().GoStageSelect();
		Host.Run(1.6f);
		Assert.Equal("sgage_select", Application.loadedLevelName);
	}
}
