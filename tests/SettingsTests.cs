/*
 * Checks the config dialog: choosing high graphics and tutorial off, then OK, saves both to
 * SystemManager. The camera follows by turning on HDR, bloom and vignetting and showing the
 * High_Spec object, while the dialog and the config hint hide.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : SceneTest
{
	static void Choice(string name, GameObject group)
	{
		GameObject toggle = Make(name, group);
		toggle.AddComponent<Toggle>();
		// Each choice is a Toggle with a TV_select_mark child, and each group has an Explanation
		// text, as the dialog's children are laid out.
		Make("TV_select_mark", toggle);
	}

	static GameObject Group(string name, GameObject dialog)
	{
		GameObject group = Make(name, dialog);
		Make("Explanation", group).AddComponent<Text>();
		return group;
	}

	[Fact]
	public void OkSavesTheChoicesAndTheCameraFollows()
	{
		GameObject hint = Make("Config_Button_Text");
		GameObject highSpec = Make("High_Spec");
		Make("GameController", null, "GameController").AddComponent<MusicStageSettings>();
		GameObject cam = Make("Main Camera", null, "MainCamera");
		Camera camera = cam.AddComponent<Camera>();
		SENaturalBloomAndDirtyLens bloom = cam.AddComponent<SENaturalBloomAndDirtyLens>();
		Vignetting vignetting = cam.AddComponent<Vignetting>();
		cam.AddComponent<CameraEffectController>();
		GameObject go = Make("ConfigDialog");
		Make("DialogImage", go).AddComponent<Animator>();
		Make("Ok_TV_select_mark", go);
		GameObject graphic = Group("ToggleGroupGraphic", go);
		Choice("ToggleGraphicNormal", graphic);
		Choice("ToggleGraphicHigh", graphic);
		GameObject tutorial = Group("ToggleGroupTutorial", go);
		Choice("ToggleTutorialOn", tutorial);
		Choice("ToggleTutorialOff", tutorial);
		ConfigDialog dialog = go.AddComponent<ConfigDialog>();
		Host.Frame();
		// Before OK, normal graphics are in force: no HDR, and High_Spec is hidden.
		Assert.False(camera.hdr);
		Assert.False(highSpec.activeSelf);

		dialog.Toggle();
		dialog.SetGraphicModeHigh(true);
		dialog.SetTutorialOff(true);
		dialog.OnTouchOk();

		Assert.True(SystemManager.Instance.IsHighGraphicMode());
		Assert.False(SystemManager.Instance.IsTutorialEnabled());
		Assert.True(camera.hdr);
		Assert.True(bloom.enabled);
		Assert.True(vignetting.enabled);
		Assert.True(highSpec.activeSelf);
		Assert.False(go.activeSelf);
		Assert.False(hint.activeSelf);
	}
}
