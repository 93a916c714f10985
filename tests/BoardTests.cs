/*
 * Checks boards on stages where the board, core and kodomo are separate tagged objects matched by
 * the number in their names. The first test hits a board carrying BoardProps with a power. The
 * second uses the sender on the red power and the receiver on the ball, and checks that the ball
 * is placed on the hit board's core and launched along its kodomo offset.
 */
using UnityEngine;
using Xunit;

public class BoardTests : SceneTest
{
	static void Part(string name, string tag, Vector3 position)
	{
		Make(name, null, tag).transform.position = position;
	}

	/// <summary>
	/// A bare Player with only a Rigidbody, which the second test uses in place of Rig.Player.
	/// </summary>
	static GameObject Ball()
	{
		GameObject ball = Make("Player", null, "Player");
		ball.AddComponent<Rigidbody>();
		return ball;
	}

	[Fact]
	public void OnAStageWithBoardsFoundByNameTheBallIsSnappedToTheHitBoardsCoreAndLaunched()
	{
		Part("blueboard_2", "blueboard", new Vector3(10, 0, 0));
		Part("blueboard_Core_2", "blueboardCore", new Vector3(10, 1, 0));
		Part("blueboard_kodomo_2", "blueboardKodomo", new Vector3(10.5f, 1.5f, 0));
		// Board _3 has a kodomo but no core, and it is not hit; it is there to show that the parts
		// of _2 are the ones used.
		Part("blueboard_3", "blueboard", new Vector3(0, 0, 0));
		Part("blueboard_kodomo_3", "blueboardKodomo", new Vector3(0, -1, 0));
		GameObject board = GameObject.Find("blueboard_2");
		BoardProps props = board.AddComponent<BoardProps>();
		Rig.Set(props, "id", "2");
		Rig.Set(props, "color", "blue");
		BoardPropsTests.Effects(props, 1);
		GameObject ball = Rig.Player();
		ball.AddComponent<BoardReceive>();
		Host.Frame();

		Host.Trigger(board, Rig.Power(ball, "blue_power"));

		// The expected velocity is ten times the kodomo offset: (10.5, 1.5) minus (10, 0) is (0.5,
		// 1.5), which gives (5, 15, 0).
		Assert.Equal(new Vector3(5, 15, 0), ball.rigidbody.velocity);
		Assert.Equal(new Vector3(5, 5, 5), ball.rigidbody.angularVelocity);
		Host.Run(0.1f);
		Assert.Equal(new Vector3(10, 1, 0), ball.transform.position);
	}

	[Fact]
	public void RedPowerEnteringRedBoard03LaunchesTheBallAlongThatBoard()
	{
		Part("redboard_02", "redboard", new Vector3(0, 0, 0));
		Part("redboard_Core_02", "redboardCore", new Vector3(0, 1, 0));
		Part("redboard_kodomo_02", "redboardKodomo", new Vector3(0, -1, 0));
		Part("redboard_03", "redboard", new Vector3(4, 2, 0));
		Part("redboard_Core_03", "redboardCore", new Vector3(4, 3, 1));
		Part("redboard_kodomo_03", "redboardKodomo", new Vector3(3, 3, 0));
		// Only board _03 gets a collider, and the trigger is sent from the power with that board
		// as the other object.
		GameObject.Find("redboard_03").AddComponent<BoxCollider>();
		GameObject ball = Ball();
		ball.AddComponent<redpower_hit_red_board_recive_00>();
		GameObject power = Make("red_power", ball, "red_power");
		power.AddComponent<redpower_hit_red_board_toEndless>();
		Host.Frame();

		Host.Trigger(power, GameObject.Find("redboard_03"));

		// The kodomo offset of board _03 is (3, 3) minus (4, 2), which is (-1, 1); times 10 that
		// gives (-10, 10, 0).
		Assert.Equal(new Vector3(-10, 10, 0), ball.rigidbody.velocity);
		Assert.Equal(new Vector3(5, 5, 5), ball.rigidbody.angularVelocity);
		Host.Run(0.1f);
		// The core of _03 sits at z 1, so the ball landing at (4, 3, 1) shows that it takes the
		// core's full position.
		Assert.Equal(new Vector3(4, 3, 1), ball.transform.position);
	}
}
