/*
 * The tests use these helpers in a fixed order. SaveProgress writes the save first,
 * BuildStageSelect then creates the objects and keeps references in the protected fields, and a
 * Host.Run or Host.Frame lets the scripts start and read the save. Drag simulates a finger swipe,
 * and Label and the private helpers build the UI parts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the stage-select tests: the objects of the sgage_select scene that Stage_Select_Button,
/// ToSpecialStage, printStageNum, SelectSetStart and the player's ChangeStage look up, with stage
/// markers 0 to 3 under mg_stages.
/// </summary>
public abstract class StageSelectTest : SceneTest
{
	protected GameObject player;
	protected ChangeStage changeStage;
	protected GameObject gameController;
	protected Stage_Select_Button select;
	protected ToSpecialStage specials;
	protected GameObject markers;
	protected AdRewardDialog adRewardDialog;
	protected GameObject emptyDifficulty;
	protected Text upointText;
	protected Text stageNumText;
	protected Text specialTips;
	protected Image playImage;
	protected Image openImage;
	protected Image tipsButton;

	/// <summary>A returning player's save: stages 0 to openStateNum open, standing on lastStage.</summary>
	protected static void SaveProgress(int openStateNum, int upoint, int lastStage)
	{
		PlayerPrefs.SetInt("StageOpenStateNum", openStateNum);
		PlayerPrefs.SetInt("Upoint", upoint);
		// Markers stand two units apart, so the stored value is the Player's x: stage 2 is saved
		// as 4.
		PlayerPrefs.SetFloat("SelectLustStage", lastStage * 2f);
		PlayerPrefs.SetInt("FirstDialog", 0);
	}

	/// <summary>A finger put down at x, moved by dx in four even steps, one a frame, and lifted.</summary>
	protected static void Drag(float x, float dx)
	{
		for (int i = 0; i <= 4; i++) {
			// i runs from 0 to 4, giving five positions: Drag(600, 160) touches 600, 640, 680, 720
			// and 760.
			Input.SetMouseButton(0, true, new Vector3(x + dx * i / 4, 360, 0));
			Host.Frame();
		}
		Input.SetMouseButton(0, false, new Vector3(x + dx, 360, 0));
		// The release is at x + dx, and 0.3 s pass before the caller checks the Player.
		Host.Run(0.3f);
	}

	protected static Text Label(string name, GameObject parent = null)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	static GameObject WithAnimator(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Animator>();
		return go;
	}

	static void Rect(string name, GameObject parent)
	{
		Make(name, parent).AddComponent<RectTransform>();
	}

	void SpecialButton(string name, bool front)
	{
		// Each special button is an object with an Animator and an Image child named icon; front
		// buttons get a second copy named with "_Front".
		Make("icon", WithAnimator(name)).AddComponent<Image>();
		if (front) {
			Make("icon", WithAnimator(name + "_Front")).AddComponent<Image>();
		}
	}

	/// <summary>Builds the scene; the scripts start on the next Host.Frame().</summary>
	protected void BuildStageSelect()
	{
		upointText = Label("Upoint_txt");
		stageNumText = Label("stage_num_txt");
		GameObject play = Make("play_Button");
		play.AddComponent<Image>();
		playImage = Make("Image", play).AddComponent<Image>();
		openImage = Make("Image", Make("open_Button")).AddComponent<Image>();

		Label("NextSpecial");
		Label("Next_Special_Point");
		Label("Next_Special_Text");
		specialTips = Label("Special_Tips");
		WithAnimator("Tips_Button_Image").AddComponent<Image>();
		GameObject tips = Make("Tips_Button");
		tipsButton = tips.AddComponent<Image>();
		tips.AddComponent<Button>();
		Make("TipsBlackScreen");
		Make("MusicStageDifficulty");
		emptyDifficulty = Make("MusicStageEmptyDifficulty");
		// These four parts are looked up by name under the empty-stage dialog, as the
		// special-stage tests' EmptyDialogShown does.
		foreach (string part in new string[] { "LinkButton", "BonusText", "EasyButton", "HardButton" }) {
			Rect(part, emptyDifficulty);
		}
		GameObject valuation = Make("ValuationDialog");
		WithAnimator("DialogImage", valuation);
		Label("DialogText", valuation);
		GameObject adButton = Make("AdMovieButton");
		Make("sp6_bg", adButton).AddComponent<Image>();
		WithAnimator("sp6_bg_2", adButton);
		Label("Text", adButton);
		SpecialButton("sp1_2_Button", true);
		SpecialButton("sp2_Button", true);
		SpecialButton("sp2_2_Button", true);
		SpecialButton("sp3_Button", false);
		SpecialButton("sp4_Button", false);
		SpecialButton("sp4_2_Button", false);
		SpecialButton("sp5_Button", false);
		SpecialButton("shoumetsu_Button", true);

		GameObject adDialog = Make("AdRewardDialog");
		WithAnimator("DialogFrameImage", adDialog);
		Label("DialogText", adDialog);
		adRewardDialog = adDialog.AddComponent<AdRewardDialog>();

		markers = Make("mg_stages");
		OpenStageEffectEmitter emitter = markers.AddComponent<OpenStageEffectEmitter>();
		emitter.openEffectBase = Make("Eff_open");
		emitter.shikakuEffectBase = Make("Eff_shikaku");
		// Builds markers 0 to 3, which covers the highest stage the tests move to, stage 3.
		for (int id = 0; id < 4; id++) {
			StageMarker(markers, id);
		}

		player = Make("Player", null, "Player");
		changeStage = player.AddComponent<ChangeStage>();

		gameController = Make("GameController", null, "GameController");
		// GameController stays inactive until all its components are added, so none of them starts
		// before the others exist.
		gameController.SetActive(false);
		gameController.AddComponent<StageSettings>();
		gameController.AddComponent<MusicStageSettings>();
		specials = gameController.AddComponent<ToSpecialStage>();
		select = gameController.AddComponent<Stage_Select_Button>();
		gameController.AddComponent<printStageNum>();
		gameController.AddComponent<SelectSetStart>();
		// sceneType is set while the object is still inactive, so it is in place before
		// BackButtonController starts.
		gameController.AddComponent<BackButtonController>().sceneType = "stage_select";
		gameController.AddComponent<FlickController>();
		gameController.SetActive(true);
	}
}
