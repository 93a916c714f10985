/*
 * Checks BoardProps and BoardMusicProps boards as a stage holds them, with a core child one unit
 * above the board and a kodomo child along its face. A same-colour power hit plays notes and
 * effects, snaps the ball to the core and launches it along the kodomo offset. An opposite-colour
 * hit only collides, and it breaks the board when destroyInCollision is set. Music boards break on
 * a correct hit, and survive a wrong hit when they have no destroy effect.
 */
using UnityEngine;
using Xunit;

public class BoardPropsTests : SceneTest
{
	/// <summary>A board as a stage holds it: its core a unit above it, its child along its face.</summary>
	static GameObject Board<T>(string tag, string id, string color, System.Action<T> setup,
		Vector3 at = default(Vector3), Vector3 along = default(Vector3)) where T : MonoBehaviour
	{
		GameObject board = Make("board_" + color + id, null, tag);
		// The board stays inactive until its children and props fields are set, so its props wake
		// fully configured.
		board.SetActive(false);
		board.transform.position = at;
		Make("boardCore", board).transform.position = at + Vector3.up;
		Make("boardKodomo", board).transform.position = at + along;
		T props = board.AddComponent<T>();
		Rig.Set(props, "id", id);
		Rig.Set(props, "color", color);
		setup(props);
		board.SetActive(true);
		return board;
	}

	internal static void Effects(Component props, int notes)
	{
		Rig.Set(props, "successEffectExplosion", Make("explosion"));
		Rig.Set(props, "successEffect00", Make("success00"));
		Rig.Set(props, "successEffect01", Make("success01"));
		Rig.Set(props, "collideEffect", Make("collide"));
		// lastSEId is passed as notes; for example 207 leads to se_05 and se_10 being played.
		Rig.Set(props, "lastSEId", notes);
	}

	[Fact]
	public void SameColourPowerPlaysTheBoardsNotesAndEffectsAndLaunchesTheBallAlongTheBoard()
	{
		GameObject ball = Rig.Player();
		ball.rigidbody.velocity = new Vector3(0, -5, 0);
		ball.AddComponent<BoardReceiveEx>();
		// A red board placed elsewhere with the same id would reveal a launch along the wrong
		// board.
		Board<BoardProps>("redboard", "1", "red", props => Effects(props, 207), new Vector3(10, 0, 0), new Vector3(2, 1, 0));
		GameObject board = Board<BoardProps>("blueboard", "1", "blue", props => Effects(props, 207), new Vector3(-10, 0, 0), new Vector3(-1, 2, 0));
		Host.Frame();

		// Boards, unlike arrows, succeed on a power of their own colour, here blue on blue.
		Host.Trigger(board, Rig.Power(ball, "blue_power"));
		Host.Frame();

		Assert.Equal(new[] { "se_05", "se_10" }, Rig.Playing());
		Assert.Equal(1, Rig.Clones("explosion"));
		Assert.Equal(1, Rig.Clones("success00"));
		Assert.Equal(1, Rig.Clones("success01"));
		Assert.Equal(1, Rig.Clones("collide"));
		Assert.True(board != null);
		Host.Run(0.1f);
		// The ball is moved to the core, which is the board's position plus one unit up: (-10, 1,
		// 0).
		Assert.Equal(new Vector3(-10, 1, 0), ball.transform.position);
		// The velocity is ten times the along offset: (-1, 2, 0) times 10 is (-10, 20, 0).
		Assert.Equal(new Vector3(-10, 20, 0), ball.rigidbody.velocity);
		Assert.Equal(new Vector3(5, 5, 5), ball.rigidbody.angularVelocity);
	}

	[Fact]
	public void OppositeColourPowerOnlyCollidesLaunchesNothingAndABreakingBoardReportsItsEnd()
	{
		GameObject ball = Rig.Player();
		ball.rigidbody.velocity = new Vector3(0, -5, 0);
		ball.AddComponent<BoardReceiveEx>();
		BoardProps props = null;
		// The props are captured from the setup so the destroyed callback can be attached before
		// the board's first frame.
		GameObject board = Board<BoardProps>("redboard", "1", "red", p => {
			Effects(p, 207);
			Rig.Set(p, "destroyInCollision", true);
			props = p;
		});
		string ended = null;
		props.SetOnDestroyedCallback((id, color) => ended = id + " " + color);
		Host.Frame();

		Host.Trigger(board, Rig.Power(ball, "blue_power"));
		Host.Frame();

		Assert.Empty(Rig.Playing());
		// An opposite-colour hit gives only the collide effect; there is no explosion and the ball
		// keeps (0, -5, 0).
		Assert.Equal(0, Rig.Clones("explosion"));
		Assert.Equal(1, Rig.Clones("collide"));
		Assert.Equal(new Vector3(0, -5, 0), ball.rigidbody.velocity);
		Assert.True(board == null);
		// The callback receives the board's id and colour, joined here as "1 red".
		Assert.Equal("1 red", ended);
	}

	[Fact]
	public void AMusicBoardPlaysItsNoteAndSpecialSoundLaunchesTheBallAndBreaks()
	{
		GameObject ball = Rig.Player();
		ball.AddComponent<BoardReceiveMusic>();
		GameObject board = Board<BoardMusicProps>("blueboard", "2", "blue", props => {
			Effects(props, 8);
			Rig.Set(props, "specialSEId", 35);
			Rig.Set(props, "destroyEffect", Make("destroy"));
		}, new Vector3(10, 0, 0), new Vector3(2, 1, 0));
		Host.Frame();

		Host.Trigger(board, Rig.Power(ball, "blue_power"));
		Host.Frame();

		// A music board plays its note followed by the special sound 35.
		Assert.Equal(new[] { "se_32", "se_35" }, Rig.Playing());
		Assert.Equal(1, Rig.Clones("explosion"));
		Assert.Equal(1, Rig.Clones("destroy"));
		// A correct hit on a music board spawns no collide effect, and the board is removed at
		// once.
		Assert.Equal(0, Rig.Clones("collide"));
		Assert.True(board == null);
		Host.Run(0.1f);
		Assert.Equal(new Vector3(10, 1, 0), ball.transform.position);
		// Again ten times the along offset: (2, 1, 0) gives (20, 10, 0), with the ball at the core
		// (10, 1, 0).
		Assert.Equal(new Vector3(20, 10, 0), ball.rigidbody.velocity);
	}

	[Fact]
	public void AMusicBoardWithoutADestroyEffectOutlivesAWrongHit()
	{
		GameObject board = Board<BoardMusicProps>("blueboard", "1", "blue", props => Effects(props, 8));
		Host.Frame();

		// A red body on a blue music board is a wrong hit; with no destroy effect set, it only
		// spawns the collide effect.
		Host.Trigger(board, Rig.Body("red_power", "red_power"));
		Host.Frame();

		Assert.Empty(Rig.Playing());
		Assert.Equal(0, Rig.Clones("explosion"));
		Assert.Equal(1, Rig.Clones("collide"));
		Assert.True(board != null);
	}

	[Fact]
	public void InHighGraphicsAMusicBoardBreaksWithItsHighSpecEffect()
	{
		SystemManager.Instance.SetGraphicMode((int)SystemManager.GraphicMode.High);
		GameObject ball = Rig.Player();
		GameObject board = Board<BoardMusicProps>("redboard", "1", "red", props => {
			Effects(props, 8);
			Rig.Set(props, "destroyEffect", Make("destroy"));
			Rig.Set(props, "highSpecDestroyEffect", Make("destroy_high"));
		});
		Host.Frame();

		Host.Trigger(board, Rig.Power(ball, "red_power"));
		Host.Frame();

		// In high graphics mode the high-spec destroy effect replaces the ordinary one, which is
		// not cloned at all.
		Assert.Equal(1, Rig.Clones("destroy_high"));
		Assert.Equal(0, Rig.Clones("destroy"));
	}
}
