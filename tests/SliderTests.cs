using UnityEngine;
using Xunit;

public class SliderTests : SceneTest
{
	[Fact]
	public void AReleaseMarkVanishesWithItsEffectWhenThePlayerTouchesIt()
	{
		GameObject effect = Make("release_eff");
		GameObject mark = Make("release_mark");
		mark.transform.position = new Vector3(3, 4, 0);
		mark.AddComponent<slider_Release_Mark_destroy>().destroy_effect = effect;
		GameObject power = Make("red_power", null, "red_power");
		power.AddComponent<SphereCollider>();
		GameObject player = Make("Player", null, "Player");
		player.AddComponent<SphereCollider>();
		Host.Frame();

		Host.Trigger(mark, power);
		Host.Frame();
		Assert.True(mark != null);

		Host.Trigger(mark, player);
		Host.Frame();
		Assert.True(mark == null);
		Assert.Equal(new Vector3(3, 4, 0), GameObject.Find("release_eff(Clone)").transform.position);
	}

	[Fact]
	public void SliderLinesSpawnEveryTwoAndAHalfSeconds()
	{
		GameObject spawner = Make("slider_line_instance");
		spawner.SetActive(false);
		spawner.AddComponent<slider_line_instance>().slider_line_text = "slider_line";
		spawner.SetActive(true);

		Host.Frame();
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "slider_line(Clone)");
		Host.Run(2.5f);
		Assert.Equal(2, System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "slider_line(Clone)").Length);
	}

	[Fact]
	public void ASliderSphereSpawnsThreeSpheresOneSecondApart()
	{
		GameObject line = Make("line");
		GameObject sphere = Make("sphere");
		GameObject spawner = Make("spawner", line);
		spawner.AddComponent<slider_sphere>().SliderSphere = sphere;

		Host.Run(0.9f);
		Assert.Equal(0, line.transform.childCount - 1);
		Host.Run(0.2f);
		Assert.Equal(1, line.transform.childCount - 1);
		Host.Run(2f);
		Assert.Equal(3, line.transform.childCount - 1);
		Host.Run(3f);
		Assert.Equal(3, line.transform.childCount - 1);
	}
}
