using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageClearTests : SceneTest
{
	GameObject gameController;
	Text upointText;
	Text firstClearText;
	Text clearText;
	Text noMissText;

	static Text Label(string name, GameObject parent = null)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	/// <summary>Stage 0's scene "00" with its result board.</summary>
	void BuildStage()
	{
		upointText = Label("Upoint_txt");
		GameObject board = Make("Upoint_base", Make("Game_Canvas"));
		firstClearText = Label("First_Clear_Upoint_txt", board);
		Make("Star", firstClearText.gameObject).AddComponent<Image>().enabled = false;
		noMissText = Label("No_Miss_Clear_Upoint_txt", board);
		Make("P", noMissText.gameObject).AddComponent<Image>().enabled = false;
		clearText = Label("Clear_Upoint_txt", board);

		gameController = Make("GameController", null, "GameController");
		gameController.SetActive(false);
		gameController.AddComponent<StageSettings>();
		gameController.AddComponent<result_Upoint>();
		gameController.SetActive(true);
	}

	void Enter()
	{
		Application.LoadLevel("00");
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void AFirstClearThenASecondClearAddTheirPointsAndBackGoesToStageSelect()
	{
		PlayerPrefs.SetInt("Upoint", 40);
		PlayerPrefs.SetInt("SelectedStageId", 0);
		// Made in the title scene, before any stage.
		_ = SingletonMonoBehaviour<GooglePlayGamesManager>.Instance;
		Host.Scenes["00"] = BuildStage;
		Enter();

		gameController.SendMessage("Result");
		Assert.Equal(150, PlayerPrefs.GetInt("Upoint"));
		Assert.Equal("×150", upointText.text);
		Assert.Equal("First clear +100", firstClearText.text);
		Assert.Equal("No miss +10", noMissText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Stage_00"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstClearMove"));
		Assert.Equal(1, PlayerPrefs.GetInt("FirstClearDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("clearedStageCount"));

		Enter();
		gameController.SendMessage("Result");
		Assert.Equal(170, PlayerPrefs.GetInt("Upoint"));
		Assert.Equal("Nice clear +10", clearText.text);
		Assert.Equal(" ", firstClearText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("clearedStageCount"));

		gameController.GetComponent<result_Upoint>().GoStageSelect();
		Host.Run(1.6f);
		Assert.Equal("sgage_select", Application.loadedLevelName);
	}
}
