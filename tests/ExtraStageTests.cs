/*
 * Checks that the extra-form button shows only for a Japanese system language with no gamepad. It
 * also checks the extra-form dialog: a wrong password is refused and the dialog stays open. The
 * right password enables the extra stage, hides cancel and centres OK, and a second OK closes the
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExtraStageTests : SceneTest
{
	static GameObject Button()
	{
		GameObject button = Make("ExtraFormButton");
		button.AddComponent<ExtraFormButton>();
		// Each call builds a fresh button and runs one frame before returning, so every assertion
		// reads the decision of a newly started script.
		Host.Frame();
		return button;
	}

	[Fact]
	public void TheButtonShowsForJapaneseWithoutAGamepad()
	{
		Application.systemLanguage = SystemLanguage.Japanese;
		Assert.True(Button().activeSelf);
		Input.SetJoystickNames("pad");
		Assert.False(Button().activeSelf);
		Input.SetJoystickNames();
		Application.systemLanguage = SystemLanguage.English;
		Assert.False(Button().activeSelf);
	}

	[Fact]
	public void AWrongPasswordIsRefusedAndTheRightOneEnablesTheExtraStage()
	{
		GameObject go = Make("ExtraFormDialog");
		Make("DialogFrameImage", go).AddComponent<Animator>();
		Text text = Make("DialogText", go).AddComponent<Text>();
		InputField field = Make("InputField", go).AddComponent<InputField>();
		GameObject cancel = Make("CancelButton", go);
		// OK starts at x 80, and the test expects it at x 0 with its y of -40 kept once the
		// password is accepted.
		Make("OKButton", go).AddComponent<RectTransform>().anchoredPosition = new Vector2(80, -40);
		ExtraFormDialog dialog = go.AddComponent<ExtraFormDialog>();
		Host.Frame();
		dialog.Open();

		field.text = "wrong";
		dialog.OnTouchOk();
		Assert.Equal("パスワードが違います", text.text);
		Assert.False(SystemManager.Instance.IsEnabledExtraStage());
		Assert.True(dialog.IsOpened());

		field.text = "limitbreak";
		dialog.OnTouchOk();
		Assert.True(SystemManager.Instance.IsEnabledExtraStage());
		Assert.False(cancel.activeSelf);
		Assert.Equal(new Vector2(0, -40), ((RectTransform)go.transform.Find("OKButton")).anchoredPosition);
		dialog.OnTouchOk();
		Assert.False(dialog.IsOpened());
	}
}
