using UnityEngine;
using Xunit;

public class StageMarkerTests : SceneTest
{
	/// <summary>Counts the AnimeFix message that the markers send when an opening ends.</summary>
	class AnimeFixCounter : MonoBehaviour
	{
		public int count;

		void AnimeFix()
		{
			count++;
		}
	}

	GameObject markers;
	GameObject openEffect;
	GameObject shikakuEffect;
	AnimeFixCounter controller;

	GameObject Marker(int id)
	{
		return StageMarker(markers, id);
	}

	void Build()
	{
		controller = Make("GameController", null, "GameController").AddComponent<AnimeFixCounter>();
		openEffect = Make("Eff_open");
		shikakuEffect = Make("Eff_shikaku");
		markers = Make("markers");
		OpenStageEffectEmitter emitter = markers.AddComponent<OpenStageEffectEmitter>();
		emitter.openEffectBase = openEffect;
		emitter.shikakuEffectBase = shikakuEffect;
	}

	[Fact]
	public void MarkersShowTheSavedProgress()
	{
		PlayerPrefs.SetInt("StageOpenStateNum", 2);
		PlayerPrefs.SetInt("Stage_00", 1);
		PlayerPrefs.SetInt("Stage_01", 2);
		Build();
		GameObject first = Marker(0);
		GameObject one = Marker(1);
		GameObject two = Marker(2);
		GameObject three = Marker(3);
		Host.Frame();

		Assert.True(Shown(first, "open"));
		Assert.True(Shown(first, "star"));
		Assert.False(Shown(first, "P"));
		Assert.True(Shown(one, "open"));
		Assert.False(Shown(one, "close"));
		Assert.True(Shown(one, "P"));
		Assert.True(Shown(two, "middle"));
		Assert.True(Shown(two, "Cube/middle_arm"));
		Assert.False(Shown(two, "open"));
		Assert.False(Shown(two, "Upoint_100"));
		Assert.True(Shown(three, "close"));
		Assert.True(Shown(three, "Upoint_100"));
	}

	[Fact]
	public void OpenPlaysTheOpenAnimationAndFixesIt()
	{
		Build();
		GameObject first = Marker(0);
		GameObject one = Marker(1);
		Host.Frame();
		Assert.True(Shown(one, "close"));

		one.GetComponent<OpenStageEffectEx>().Open();
		Host.Frame();
		Transform effect = one.transform.Find("Eff_open(Clone)");
		Assert.NotNull(effect);
		Assert.Equal(new Vector3(0, 0, 20), effect.localPosition);
		Assert.True(Shown(first, "Cube/middle_arm"));

		Host.Run(3.5f);
		Assert.False(Shown(one, "close"));
		Assert.True(Shown(one, "middle"));
		Assert.True(Shown(one, "Cube/middle_arm"));
		Assert.NotNull(GameObject.Find("Eff_shikaku(Clone)"));
		Assert.True(Shown(first, "open"));
		Assert.False(Shown(first, "Cube/middle_arm"));
		Assert.Equal(1, controller.count);
	}

	[Fact]
	public void ThePreviousMarkersArmSwingsAndItsSparkAppears()
	{
		Build();
		GameObject first = Marker(0);
		Transform arm = first.transform.Find("Cube");
		arm.gameObject.AddComponent<arm_anime_00>();
		GameObject one = Marker(1);
		Host.Frame();

		one.GetComponent<OpenStageEffectEx>().Open();
		Host.Run(1f);
		Assert.Equal(270f, arm.eulerAngles.z, 0);
		Host.Run(1f);
		Assert.Equal(100f, arm.eulerAngles.z, 0);
		Assert.Null(arm.Find("biribiri(Clone)"));

		Host.Run(2.2f);
		Assert.Equal(0f, arm.eulerAngles.z, 0);
		Assert.Equal(new Vector3(-44.4f, -12.21f, 309.4f), arm.Find("biribiri(Clone)").localPosition);
	}

	[Fact]
	public void ShorteningEndsTheOpeningAtOnce()
	{
		Build();
		GameObject first = Marker(0);
		GameObject one = Marker(1);
		Host.Frame();
		one.GetComponent<OpenStageEffectEx>().Open();
		Host.Frame();
		one.GetComponent<OpenStageEffectEx>().ShortenAnimation();
		Host.Frame();
		Host.Frame();

		Assert.True(Shown(one, "middle"));
		Assert.True(Shown(first, "open"));
		Assert.Null(one.transform.Find("Eff_open(Clone)"));
		Assert.Equal(1, controller.count);
	}

	[Fact]
	public void AnimateMarkGivesStarAndPTheAttentionAnimation()
	{
		Build();
		GameObject one = Marker(1);
		Host.Frame();
		one.GetComponent<OpenStageEffectEx>().AnimateMark();

		Animator mark = one.transform.Find("star").GetComponent<Animator>();
		Assert.NotNull(mark.runtimeAnimatorController);
		Assert.NotNull(one.transform.Find("P").GetComponent<Animator>());
	}
}
