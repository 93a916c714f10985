using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What the tests of the gimmicks share: setting a script's serialized fields as a scene would,
/// counting the effects spawned, and reading the clips that SoundManager plays.
/// </summary>
static class Rig
{
	/// <summary>Sets a public or [SerializeField] field, as the scene file would.</summary>
	public static void Set(Component script, string field, object value)
	{
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
	}

	/// <summary>The copies of an untagged effect in the scene.</summary>
	public static int Clones(string name)
	{
		return GameObject.FindGameObjectsWithTag("Untagged").Count(go => go.name == name + "(Clone)");
	}

	/// <summary>The clips that SoundManager is playing: se_NN and bgm_NN.</summary>
	public static string[] Playing()
	{
		return SoundManager.Instance.gameObject.GetComponentsInChildren<AudioSource>()
			.Where(source => source.isPlaying).Select(source => source.clip.name).ToArray();
	}

	/// <summary>The Player ball, with its rigidbody and its red and blue powers as children.</summary>
	public static GameObject Player()
	{
		GameObject ball = new GameObject("Player");
		ball.tag = "Player";
		ball.AddComponent<Rigidbody>();
		Body("red_power", "red_power").transform.parent = ball.transform;
		Body("blue_power", "blue_power").transform.parent = ball.transform;
		return ball;
	}

	/// <summary>One of the Player's powers.</summary>
	public static GameObject Power(GameObject player, string tag)
	{
		return player.transform.Find(tag).gameObject;
	}

	/// <summary>A power or ball that the host can hand to a trigger.</summary>
	public static GameObject Body(string name, string tag)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.AddComponent<SphereCollider>();
		return go;
	}
}
