using UnityEngine;
using Xunit;

public class ArrowTests : SceneTest
{
	static void Part(string name, string tag, Vector3 position)
	{
		Make(name, null, tag).transform.position = position;
	}

	[Fact]
	public void AHitOnAnArrowLaunchesTheBallTowardItsTarget()
	{
		Part("redarrow_1", "redarrow", new Vector3(2, 3, 0));
		Part("redarrow_target_1", "redarrowTarget", new Vector3(3, 3.5f, 0));
		Part("redarrow_2", "redarrow", new Vector3(9, 9, 0));
		Part("redarrow_target_2", "redarrowTarget", new Vector3(9, 0, 0));
		GameObject ball = Make("Player", null, "Player");
		ball.transform.position = new Vector3(0, 0, 5);
		ball.AddComponent<Rigidbody>();
		ArrowReceive receive = ball.AddComponent<ArrowReceive>();
		Host.Frame();

		receive.onHit("red", "1");

		Assert.Equal(new Vector3(6, 3, 0), ball.rigidbody.velocity);
		Assert.Equal(new Vector3(5, 5, 5), ball.rigidbody.angularVelocity);
		Host.Run(0.1f);
		Assert.Equal(new Vector3(2, 3, 5), ball.transform.position);
	}
}
