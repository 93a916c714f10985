using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SliderGoalTests : SceneTest
{
	static GameObject Label(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Text>();
		return go;
	}

	static GameObject Power(string name, GameObject player)
	{
		GameObject power = Make(name, player);
		power.AddComponent<Renderer>();
		power.AddComponent<SphereCollider>();
		return power;
	}

	[Fact]
	public void PassingTheGoalShowsTheClearAndATapReturnsToStageSelect()
	{
		// The achievements manager lives on from the title scene.
		Make("GooglePlayGamesManager").AddComponent<GooglePlayGamesManager>();
		GameObject controller = Make("GameController", null, "GameController");
		controller.AddComponent<StageSettings>();
		controller.AddComponent<result_Upoint>();
		GameObject upointBase = Make("Upoint_base", Make("Game_Canvas"));
		Text upoint = Label("Upoint_txt", upointBase).GetComponent<Text>();
		Make("Star", Label("First_Clear_Upoint_txt", upointBase)).AddComponent<Image>().enabled = false;
		Label("Clear_Upoint_txt", upointBase);
		Make("P", Label("No_Miss_Clear_Upoint_txt", upointBase)).AddComponent<Image>().enabled = false;
		GameObject plane = Make("clear_plane");
		plane.transform.position = new Vector3(0, 10, 0);
		Make("clear_effect", plane);
		GameObject camera2 = Make("Camera2");
		GameObject player = Make("Player", null, "Player");
		player.AddComponent<Rigidbody>();
		Power("red_power", player);
		Power("blue_power", player);
		player.AddComponent<power_output_2>();
		player.AddComponent<tmp_goal_slaider_tmp>();
		Host.Frame();
		Assert.Null(camera2.transform.Find("Complete(Clone)"));

		player.transform.position = new Vector3(0, 11, 0);
		Host.Frame();
		Assert.NotNull(camera2.transform.Find("Complete(Clone)"));
		Assert.Equal("×110", upoint.text);
		Assert.Equal(1, PlayerPrefs.GetInt("clearedStageCount"));
		Assert.False(player.GetComponent<power_output_2>().enabled);

		Host.Run(3f);
		Input.SetMouseButton(0, true, new Vector3(640, 360, 0));
		Host.Frame();
		Input.SetMouseButton(0, false, new Vector3(640, 360, 0));
		Host.Frame();
		Host.Run(1.6f);
		Assert.Equal("sgage_select", Application.loadedLevelName);
	}
}
