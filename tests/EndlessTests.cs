/*
 * Checks endless mode: end_less_Gmmick_instance keeps a band of spawned gimmicks ahead of a
 * climbing Player, and end_less_Gmmick_instanceEx replaces an endless board or arrow once it has
 * been used or broken. Spawned gimmicks are told apart from scene objects because their names end
 * in "(Clone)". Gimmick gives the same parts and props both to scene objects and to loaded
 * prefabs, so that clones of a prefab react like the scene object. The replacement tests trigger a
 * correct hit, check the launch and the replacement's position, and then break the replacement
 * with a wrong hit to see that it is replaced as well.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndlessTests : SceneTest
{
	static GameObject[] Spawned()
	{
		return GameObject.FindGameObjectsWithTag("Untagged").Where(go => go.name.EndsWith("(Clone)")).ToArray();
	}

	[Fact]
	public void TheSpawnerKeepsGimmicksAheadOfTheClimbingPlayerAndRaisesTheLevelAndSpeed()
	{
		GameObject player = Make("Player", null, "Player");
		player.AddComponent<BoardReceive>();
		player.AddComponent<ArrowReceive>();
		for (int i = 0; i < 6; i++) {
			// Six red boards from y 0 to 37.5, which the Player leaves behind as it climbs.
			Make("redboard", null, "redboard").transform.position = new Vector3(0, 7.5f * i, 0);
		}
		Make("Gimmick_instance").AddComponent<end_less_Gmmick_instance>();
		Host.Frame();

		// The Player climbs one spawn step a frame; each gimmick left 15 behind makes room for one ahead.
		HashSet<GameObject> seen = new HashSet<GameObject>();
		List<string> kinds = new List<string>();
		for (int frame = 0; frame < 53; frame++) {
			player.transform.position += new Vector3(0, 7.5f, 0);
			Host.Frame();
			GameObject[] live = Spawned();
			// seen.Add is true only the first time a clone appears, so each clone adds the first
			// two letters of its name to kinds once.
			kinds.AddRange(live.Where(seen.Add).Select(go => go.name.Substring(0, 2)));
			// Every live clone stays within 15 of the Player's height, above or below.
			Assert.All(live, go => Assert.InRange(player.transform.position.y - go.transform.position.y, -15f, 15f));
		}

		Assert.Empty(GameObject.FindGameObjectsWithTag("redboard"));
		// 50 distinct clones are spawned over 53 frames, and 5 are alive at the end.
		Assert.Equal(50, kinds.Count);
		Assert.Equal(5, Spawned().Length);
		// The first 20 clones are only rb or bb, ba appears after the 20th, and ra after the 40th.
		Assert.All(kinds.Take(20), kind => Assert.Contains(kind, new[] { "rb", "bb" }));
		Assert.Contains("ba", kinds.Skip(20));
		Assert.Contains("ra", kinds.Skip(40));
		// The rising level has raised timeScale to 1.1 by the end.
		Assert.Equal(1.1f, Time.timeScale);
	}

	/// <summary>The Player with the endless receivers 10 up, and the spawner of replacements at x 5.</summary>
	static GameObject EndlessStage()
	{
		GameObject player = Rig.Player();
		player.transform.position = new Vector3(0, 10, 0);
		player.AddComponent<BoardReceiveEndless>();
		player.AddComponent<ArrowReceiveEndless>();
		GameObject spawner = Make("Gimmick_instance");
		spawner.transform.position = new Vector3(5, 0, 0);
		spawner.AddComponent<end_less_Gmmick_instanceEx>();
		return player;
	}

	/// <summary>
	/// Gives a scene object, or a loaded prefab (a blank placeholder, cached across tests), the
	/// parts and props of a gimmick that breaks on a wrong hit.
	/// </summary>
	static GameObject Gimmick<T>(GameObject go, string id, string color, string effect, params string[] parts) where T : MonoBehaviour
	{
		foreach (string part in parts) {
			// Parts that already exist are not added again, so running this twice on the same
			// prefab does not duplicate them.
			if (go.transform.Find(part) == null) {
				Make(part, go);
			}
		}
		T props = go.GetComponent<T>();
		if (props == null) {
			props = go.AddComponent<T>();
		}
		Rig.Set(props, "id", id);
		Rig.Set(props, "color", color);
		Rig.Set(props, "destroyInCollision", true);
		// The effect field differs by gimmick kind: collideEffect for boards and
		// coreEffectExplosion for arrows.
		Rig.Set(props, effect, Make("effect"));
		return go;
	}

	static GameObject Board(GameObject go)
	{
		return Gimmick<BoardProps>(go, "3", "red", "collideEffect", "boardCore", "boardKodomo");
	}

	static GameObject Arrow(GameObject go)
	{
		GameObject core = Gimmick<ArrowProps>(go, "5", "blue", "coreEffectExplosion", "core", "arrowTarget").transform.Find("core").gameObject;
		if (core.GetComponent<ArrowCore>() == null) {
			core.AddComponent<ArrowCore>();
		}
		return go;
	}

	static void WrongHit(GameObject target)
	{
		Host.Trigger(target, Rig.Body("blue_power", "blue_power"));
		Host.Frame();
	}

	[Fact]
	public void AnEndlessBoardLaunchesTheBallAndBreaksAndIsReplacedAheadOfThePlayerAndItsReplacementToo()
	{
		GameObject player = EndlessStage();
		// The loaded prefab is given the same parts and props, so its clones can react to hits.
		Board((GameObject)Resources.Load("Prefab/end_less/redboardEndless03"));
		GameObject board = Board(Make("redboard_03", null, "redboard"));
		BoardPropsTests.Effects(board.GetComponent<BoardProps>(), 0);
		// Level with the Player, its child a unit above it.
		board.transform.position = new Vector3(0, 10, 0);
		// The kodomo is one unit above the board, so the expected launch is 10 times (0, 1, 0),
		// which is (0, 10, 0).
		board.transform.Find("boardKodomo").localPosition = Vector3.up;
		Host.Frame();

		Host.Trigger(board, Rig.Power(player, "red_power"));
		Host.Frame();
		Assert.Equal(new Vector3(0, 10, 0), player.rigidbody.velocity);
		GameObject first = GameObject.Find("redboardEndless03(Clone)");
		// The replacement sits at the spawner's x of 5, and its y of 55 is 45 above the Player's
		// 10.
		Assert.Equal(new Vector3(5, 55, 0), first.transform.position);

		Host.Frame();
		// A blue power body on the red clone is a wrong hit, and it breaks the clone because
		// destroyInCollision is set; another clone then appears.
		WrongHit(first);
		Assert.True(first == null);
		Assert.NotNull(GameObject.Find("redboardEndless03(Clone)"));
	}

	[Fact]
	public void AnEndlessArrowLaunchesTheBallAndGoesAndIsReplacedAheadOfThePlayerAndItsReplacementToo()
	{
		GameObject player = EndlessStage();
		Arrow((GameObject)Resources.Load("Prefab/end_less/bluearrowEndless05"));
		GameObject arrow = Arrow(Make("bluearrow_05", null, "bluearrowAll"));
		ArrowPropsTests.Effects(arrow.GetComponent<ArrowProps>(), 0);
		// Level with the Player, its target a unit above it.
		arrow.transform.position = new Vector3(0, 10, 0);
		arrow.transform.Find("arrowTarget").localPosition = Vector3.up;
		Host.Frame();

		// A red power through a blue arrow's core is the succeeding case, and with the target one
		// unit up the launch is 6 times (0, 1, 0).
		Host.Trigger(arrow.transform.Find("core").gameObject, Rig.Power(player, "red_power"));
		Host.Frame();
		Assert.Equal(new Vector3(0, 6, 0), player.rigidbody.velocity);
		// The replacement is looked for only after 1.5 s, once the hit arrow has gone.
		Host.Run(1.5f);
		GameObject first = GameObject.Find("bluearrowEndless05(Clone)");
		Assert.Equal(new Vector3(5, 55, 0), first.transform.position);

		Host.Frame();
		// The wrong hit goes to the clone's core, the part that takes arrow triggers.
		WrongHit(first.transform.Find("core").gameObject);
		Assert.True(first == null);
		Assert.NotNull(GameObject.Find("bluearrowEndless05(Clone)"));
	}
}
