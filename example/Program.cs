using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start. Unity would load the first scene and call its scripts; this does the host's part for
/// the first-play opening: it builds the scene, runs frames, plays the player's taps and holds
/// where the opening asks for them, delivers the Player's contact with the closing cube, and prints
/// each new caption, each scene load and the closing erase.
/// </summary>
static class Program
{
	static readonly Vector3 Right = new Vector3(Screen.width * 0.75f, Screen.height * 0.5f, 0f);
	static readonly Vector3 Left = new Vector3(Screen.width * 0.25f, Screen.height * 0.5f, 0f);

	static Text caption;
	static string typed = "";
	static int still;
	static string shown = "";
	static string level = "";

	static void Main()
	{
		// The engine's log (Debug.Log) goes to a file, as Unity's player log does.
		string log = Path.Combine(AppContext.BaseDirectory, "player.log");
		Console.WriteLine("The engine's log is in " + log);
		using (StreamWriter writer = new StreamWriter(log)) {
			Console.SetError(writer);
			Play();
		}
	}

	static void Play()
	{
		Host.Reset();
		caption = OpeningScene.Build();
		GameObject player = GameObject.FindGameObjectWithTag("Player");

		Read(Caption("Opening:TapToContinue"));
		Tap(Right);
		Read(Caption("Opening:BuildRedEnergy"));
		Hold(Right, player.GetComponent<opening_power_output_red>());
		Tap(Right);
		Read("connected!");
		Tap(Right);
		Read(Caption("Opening:UseRedEnergy"));
		Tap(Right);
		Read(Caption("Opening:BuildBlueEnergy"));
		Hold(Left, player.GetComponent<opening_power_output>());
		Tap(Left);
		Read("connected!");
		Tap(Left);
		Read(Caption("Opening:UseBlueEnergy"));
		Tap(Left);
		Read(Caption("Opening:SetupComplete"));
		Tap(Right);
		Until(() => GameObject.Find("opening_Lust_CUBE(Clone)") != null);
		Until(() => caption.text == Caption("Opening:Enjoy"));
		Console.WriteLine("[{0,5:F1}s] the closing cube is here; the Player reaches it", Time.time);
		Host.Collide(player, GameObject.Find("opening_Lust_CUBE(Clone)"));
		Until(() => caption.text == "");
		Console.WriteLine("[{0,5:F1}s] the closing caption is erased", Time.time);
	}

	/// <summary>One frame, printing a caption once it stays typed for a third of a second.</summary>
	static void Frame()
	{
		Host.Frame();
		still = caption.text == typed ? still + 1 : 0;
		typed = caption.text;
		if (still == 20 && typed != shown && typed.Length > 1) {
			shown = typed;
			Console.WriteLine("[{0,5:F1}s] {1}", Time.time, shown);
		}
		if (Application.loadedLevelName != level) {
			level = Application.loadedLevelName;
			Console.WriteLine("[{0,5:F1}s] scene loaded: {1}", Time.time, level);
		}
	}

	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 60 * 60 && !done(); i++) {
			Frame();
		}
		if (!done()) {
			throw new TimeoutException("the opening stopped at: " + caption.text);
		}
	}

	static string Caption(string key)
	{
		return "■" + Localization.LocalizeLanguage.Get(key);
	}

	/// <summary>Waits for the caption typed in full, then reads it for half a second.</summary>
	static void Read(string text)
	{
		Until(() => caption.text == text);
		if (text != shown) {
			shown = text;
			Console.WriteLine("[{0,5:F1}s] {1}", Time.time, shown);
		}
		for (int i = 0; i < 30; i++) {
			Frame();
		}
	}

	static void Touch(Vector3 at, bool down)
	{
		Input.SetMouseButton(0, down, at);
		Frame();
	}

	static void Tap(Vector3 at)
	{
		Console.WriteLine("[{0,5:F1}s] > tap {1}", Time.time, at.x > Screen.width / 2 ? "right" : "left");
		Touch(at, true);
		Touch(at, false);
	}

	/// <summary>Holds a side of the screen until the power it charges comes on.</summary>
	static void Hold(Vector3 at, Behaviour power)
	{
		Console.WriteLine("[{0,5:F1}s] > hold {1}", Time.time, at.x > Screen.width / 2 ? "right" : "left");
		Input.SetMouseButton(0, true, at);
		Until(() => power.enabled);
		Touch(at, false);
	}
}
