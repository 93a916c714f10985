/*
 * Checks the moving platforms and the game-over movers. A platform tweens to its y once the player
 * is near, and the last-stage one does so only once the player is past height 421. The game-over
 * movers go out and back without end.
 */
using UnityEngine;
using Xunit;

public class PlatformTests : SceneTest
{
	static GameObject Player(float x, float y)
	{
		GameObject player = Make("Player", null, "Player");
		player.transform.position = new Vector3(x, y, 0);
		return player;
	}

	[Fact]
	public void APlatformRisesOnceThePlayerComesWithinTenUnitsBelowIt()
	{
		GameObject player = Player(-30, 0);
		GameObject platform = Make("board");
		platform.transform.position = new Vector3(0, 10, 0);
		MoveToBoard_jouge mover = platform.AddComponent<MoveToBoard_jouge>();
		mover.y = 20;
		mover.time = 1;

		Host.Run(1f);
		Assert.Equal(10f, platform.transform.position.y);

		player.transform.position = new Vector3(-5, 0, 0);
		Host.Run(0.5f);
		// Halfway through the 1 s tween from 10 to 20 gives about 15; after 0.6 s more, 1.1 s in
		// all, it rests at 20.
		Assert.InRange(platform.transform.position.y, 14f, 16f);
		Host.Run(0.6f);
		Assert.Equal(new Vector3(0, 20, 0), platform.transform.position);
	}

	[Fact]
	public void TheLastStagePlatformWaitsUntilThePlayerIsPastHeight421()
	{
		GameObject player = Player(0, 420);
		GameObject platform = Make("board");
		platform.transform.position = new Vector3(0, 500, 0);
		MoveToBoard_jouge_lust mover = platform.AddComponent<MoveToBoard_jouge_lust>();
		mover.y = 520;
		mover.time = 1;

		Host.Run(1f);
		Assert.Equal(500f, platform.transform.position.y);

		player.transform.position = new Vector3(0, 422, 0);
		Host.Run(1.1f);
		Assert.Equal(520f, platform.transform.position.y);
	}

	[Fact]
	public void TheVerticalMoverGoesUpAndBackForever()
	{
		GameObject mover = Make("gameover");
		mover.AddComponent<gameover_move_tate>();
		Host.Frame();

		Host.Frame(0.5f);
		// 87.5 at 0.5 s and 175 at 1 s is 175 per second; the next second brings it back to 0 and
		// the one after to 175 again.
		Assert.Equal(87.5f, mover.transform.localPosition.y, 2);
		Host.Frame(0.5f);
		Assert.Equal(175f, mover.transform.localPosition.y, 2);
		Host.Frame(1f);
		Assert.Equal(0f, mover.transform.localPosition.y, 2);
		Host.Frame(1f);
		Assert.Equal(175f, mover.transform.localPosition.y, 2);
	}

	[Fact]
	public void TheSideMoverGoesAcrossAndBackForever()
	{
		GameObject mover = Make("gameover");
		mover.transform.localPosition = new Vector3(0, 5, 0);
		gameover_move_yoko yoko = mover.AddComponent<gameover_move_yoko>();
		yoko.x = 40;
		yoko.time = 2;
		Host.Frame();

		Host.Frame(1f);
		// With x 40 over time 2 it reaches 20 at 1 s and 40 at 2 s, is back to 0 at 4 s and at 40
		// again at 6 s, with y 5 kept throughout.
		Assert.Equal(new Vector3(20, 5, 0), mover.transform.localPosition);
		Host.Frame(1f);
		Assert.Equal(new Vector3(40, 5, 0), mover.transform.localPosition);
		Host.Frame(2f);
		Assert.Equal(new Vector3(0, 5, 0), mover.transform.localPosition);
		Host.Frame(2f);
		Assert.Equal(new Vector3(40, 5, 0), mover.transform.localPosition);
	}
}
