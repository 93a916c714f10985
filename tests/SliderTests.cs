/*
 * Tests the slider pieces: release marks, the line and sphere spawners, the core that carries the
 * Player, and the way-point line. Each test builds only the objects one component looks up. It
 * then drives time with Host.Frame, Host.Run and Host.Trigger and checks positions, child counts
 * and whether objects were destroyed.
 */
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

		// A touch from red_power must leave the mark in place; only the Player's touch removes it.
		Host.Trigger(mark, power);
		Host.Frame();
		Assert.True(mark != null);

		Host.Trigger(mark, player);
		Host.Frame();
		Assert.True(mark == null);
		// The effect copy is placed where the mark stood, at (3, 4, 0).
		Assert.Equal(new Vector3(3, 4, 0), GameObject.Find("release_eff(Clone)").transform.position);
	}

	[Fact]
	public void SliderLinesSpawnEveryTwoAndAHalfSeconds()
	{
		GameObject spawner = Make("slider_line_instance");
		// The spawner stays inactive until slider_line_text is set, so its start-up code already
		// sees the name.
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
		// The spawner is itself a child of line, so one is subtracted to count only spawned
		// spheres.
		Assert.Equal(0, line.transform.childCount - 1);
		Host.Run(0.2f);
		Assert.Equal(1, line.transform.childCount - 1);
		// Spheres appear at about 1, 2 and 3 seconds: by 3.1 s all three exist, and 3 s more adds
		// none.
		Host.Run(2f);
		Assert.Equal(3, line.transform.childCount - 1);
		Host.Run(3f);
		Assert.Equal(3, line.transform.childCount - 1);
	}

	[Fact]
	public void TouchingASliderCoreCarriesThePlayerToItsEndAndLettingGoReportsTheExitOnce()
	{
		GameObject player = Make("Player", null, "Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<redpower_hit_blue_slinder_recive>();
		player.AddComponent<power_output_2>();
		GameObject red = Shape("red_power", player, true);
		red.tag = "red_power";
		red.AddComponent<SphereCollider>();
		red.AddComponent<redpower_hit_blue_slider>();
		Make("blue_slider_end_03").transform.position = new Vector3(10, 20, 0);
		Input.SetButton("Right", true);
		Host.Frame();

		Host.Trigger(red, Rig.Body("blue_slider_core_03", "Untagged"));
		Host.Run(1f);
		Assert.Equal(new[] { "se_15" }, Rig.Playing());
		// The end marker is at (10, 20, 0); after 1 s the Player is at (5, 10), half way there,
		// with gravity off.
		Assert.Equal(5f, player.transform.position.x, 2);
		Assert.Equal(10f, player.transform.position.y, 2);
		Assert.False(player.rigidbody.useGravity);

		Input.SetButton("Right", false);
		Host.Frame();
		Vector3 left = player.transform.position;
		Host.Run(0.5f);
		// Letting go of Right stops the carry where it is and turns gravity back on.
		Assert.Equal(left, player.transform.position);
		Assert.True(player.rigidbody.useGravity);

		// A later pull on the Player, as a board's receiver makes, is not cut short by a second exit.
		iTween.MoveTo(player, iTween.Hash("y", 30f, "time", 0.05f));
		Host.Run(0.1f);
		Assert.Equal(30f, player.transform.position.y);
	}

	[Fact]
	public void ASliderLineFollowsItsWayPointsAndGoesAfterTwiceItsTime()
	{
		GameObject path = Make("slider_path");
		// The path stays inactive while its name and two points are added, so it is complete when
		// it starts.
		path.SetActive(false);
		path.AddComponent<WayPointPath>().pathName = "path_00";
		Make("point_0", path).transform.position = new Vector3(10, 0, 0);
		Make("point_1", path).transform.position = new Vector3(10, 10, 0);
		path.SetActive(true);
		GameObject line = Make("slider_line");
		line.SetActive(false);
		line.AddComponent<Rigidbody>();
		line.AddComponent<slider_line_maker>().pathName = "path_00";
		line.SetActive(true);

		Host.Run(1f);
		Assert.Equal(10f, line.transform.position.x, 3);
		Assert.InRange(line.transform.position.y, 1f, 9f);
		Assert.True(line.rigidbody.isKinematic);
		Host.Run(1.1f);
		// With points at (10, 0) and (10, 10), the line is part way up at 1 s and at the last
		// point by 2.1 s.
		Assert.Equal(new Vector3(10, 10, 0), line.transform.position);
		Host.Run(1.8f);
		Assert.True(line != null);
		Host.Run(0.2f);
		// The line still exists at 3.9 s and is gone by 4.1 s.
		Assert.True(line == null);
	}
}
