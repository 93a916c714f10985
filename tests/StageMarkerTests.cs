/*
 * Tests how the stage markers under mg_stages show saved progress and animate when a stage is
 * opened. Marker(id) finds "mg_" plus the two-digit id, so Marker(3) is "mg_03". Shown then checks
 * whether one of the marker's parts is visible.
 */
using UnityEngine;
using Xunit;

public class StageMarkerTests : StageSelectTest
{
	GameObject Marker(int id)
	{
		return markers.transform.Find(string.Format("mg_{0:00}", id)).gameObject;
	}

	[Fact]
	public void MarkersShowTheSavedProgress()
	{
		// Stage 2 is openStateNum, stage 0 is saved with value 1 and stage 1 with value 2.
		SaveProgress(2, 0, 0);
		PlayerPrefs.SetInt("Stage_00", 1);
		PlayerPrefs.SetInt("Stage_01", 2);
		BuildStageSelect();
		GameObject first = Marker(0);
		GameObject one = Marker(1);
		GameObject two = Marker(2);
		GameObject three = Marker(3);
		Host.Frame();

		Assert.True(Shown(first, "open"));
		Assert.True(Shown(first, "star"));
		// Value 1 shows the star only; value 2 also shows the P.
		Assert.False(Shown(first, "P"));
		Assert.True(Shown(one, "open"));
		Assert.False(Shown(one, "close"));
		Assert.True(Shown(one, "P"));
		Assert.True(Shown(two, "middle"));
		Assert.True(Shown(two, "Cube/middle_arm"));
		Assert.False(Shown(two, "open"));
		Assert.False(Shown(two, "Upoint_100"));
		Assert.True(Shown(three, "close"));
		// The stage after stage 2 shows as closed, with its 100 Upoint price.
		Assert.True(Shown(three, "Upoint_100"));
	}

	[Fact]
	public void OpeningAStagePlaysItsAnimationAndThePreviousMarkersArmSwingsAndSparks()
	{
		SaveProgress(0, 100, 1);
		BuildStageSelect();
		GameObject first = Marker(0);
		GameObject one = Marker(1);
		Transform arm = first.transform.Find("Cube");
		arm.gameObject.AddComponent<arm_anime_00>();
		Host.Run(1.6f);

		// With 100 Upoint this opens stage 1; the arm added to marker 0 is timed from this call.
		select.StageSelectButton();
		Host.Frame();
		Assert.Equal(new Vector3(0, 0, 20), one.transform.Find("Eff_open(Clone)").localPosition);
		Assert.True(Shown(first, "Cube/middle_arm"));
		Host.Run(1f);
		// The arm is at 270° after 1 s, at 100° after 2 s and back at 0° after 4.2 s, which is
		// when the spark copy appears.
		Assert.Equal(270f, arm.eulerAngles.z, 0);
		Host.Run(1f);
		Assert.Equal(100f, arm.eulerAngles.z, 0);
		Assert.Null(arm.Find("biribiri(Clone)"));
		Assert.True(Shown(one, "close"));

		Host.Run(2.2f);
		Assert.Equal(0f, arm.eulerAngles.z, 0);
		Assert.Equal(new Vector3(-44.4f, -12.21f, 309.4f), arm.Find("biribiri(Clone)").localPosition);
		Assert.True(Shown(one, "middle"));
		Assert.True(Shown(one, "Cube/middle_arm"));
		Assert.NotNull(GameObject.Find("Eff_shikaku(Clone)"));
		Assert.True(Shown(first, "open"));
		Assert.False(Shown(first, "Cube/middle_arm"));
	}

	[Fact]
	public void PressingAgainEndsTheOpeningAtOnce()
	{
		SaveProgress(0, 100, 1);
		BuildStageSelect();
		GameObject first = Marker(0);
		GameObject one = Marker(1);
		Host.Run(1.6f);

		select.StageSelectButton();
		Host.Frame();
		// A second press on the next frame finishes the opening at once: the end states show and
		// no open effect is left.
		select.StageSelectButton();
		Host.Frame();

		Assert.True(Shown(one, "middle"));
		Assert.True(Shown(first, "open"));
		Assert.Null(one.transform.Find("Eff_open(Clone)"));
	}

	[Fact]
	public void AFirstClearOfStageZeroGivesItsStarAndPTheAttentionAnimation()
	{
		SaveProgress(1, 0, 0);
		PlayerPrefs.SetInt("FirstClearMove", 1);
		PlayerPrefs.SetInt("SelectedStageId", 0);
		BuildStageSelect();
		Host.Run(1.6f);

		Assert.Equal("Attention(Clone)", Marker(0).transform.Find("star").GetComponent<Animator>().runtimeAnimatorController.name);
		Assert.Equal("Attention(Clone)", Marker(0).transform.Find("P").GetComponent<Animator>().runtimeAnimatorController.name);
	}
}
