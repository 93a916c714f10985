/*
 * Checks the stage-select ring. It lights the first N of its fourteen lights, where N is the saved
 * StageOpenStateNum, and sits on the player's position. It spins while the player stays still and
 * holds its angle while the player moves, with the trail time at 0.6 when moving and 2.5 when
 * still.
 */
using UnityEngine;
using Xunit;

public class LightRingTests : SceneTest
{
	static readonly string[] lights = {
		"red_light_5", "red_light_10", "red_light_15", "red_light_20", "blue_light_25", "blue_light_30", "blue_light_35",
		"blue_light_40", "red_light_45", "red_light_50", "blue_light_55", "blue_light_60", "red_light_65", "red_light_70",
	};

	GameObject player;
	GameObject ring;

	void Build()
	{
		Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
		player = Make("Player", null, "Player");
		ring = Make("High_Spec");
		// The ring is built inactive and activated only after its lights and trail exist, so its
		// scripts start with the player and every child in place.
		ring.SetActive(false);
		ring.AddComponent<StageSelect_HighSpeceffect>().player = player;
		foreach (string name in lights) {
			Make(name, ring);
		}
		GameObject trail = Make("light", ring);
		trail.AddComponent<TrailRenderer>();
		trail.AddComponent<light_effect_move>();
		ring.SetActive(true);
	}

	[Fact]
	public void TheRingShowsOneLightPerOpenedLevel()
	{
		PlayerPrefs.SetInt("StageOpenStateNum", 3);
		Build();
		Host.Frame();

		for (int i = 0; i < lights.Length; i++) {
			Assert.Equal(i < 3, ring.transform.Find(lights[i]).gameObject.activeSelf);
		}
	}

	[Fact]
	public void TheRingFollowsThePlayerAndSpinsOnlyWhileItStandsStill()
	{
		Build();
		player.transform.position = new Vector3(4, 1, 0);
		Host.Frame();
		Assert.Equal(player.transform.position, ring.transform.position);
		Assert.Equal(1f, ring.transform.eulerAngles.y, 3);

		Host.Run(1f);
		Assert.True(ring.transform.eulerAngles.y > 30f);

		player.transform.position = new Vector3(6, 1, 0);
		Host.Frame();
		float moving = ring.transform.eulerAngles.y;
		// Ninety frames of 0.02 units each keep the player moving the whole time, so the ring's
		// angle must stay where it was.
		for (int i = 0; i < 90; i++) {
			player.transform.position = player.transform.position + new Vector3(0.02f, 0, 0);
			Host.Frame();
		}
		Assert.Equal(moving, ring.transform.eulerAngles.y, 3);
		Assert.Equal(0.6f, ring.GetComponentsInChildren<TrailRenderer>()[0].time);

		Host.Run(1f);
		Assert.NotEqual(moving, ring.transform.eulerAngles.y, 3);
		Assert.Equal(2.5f, ring.GetComponentsInChildren<TrailRenderer>()[0].time);
	}
}
