// Stand-in for the Unity engine's Input. The host presses and releases keys, buttons and the mouse
// (a touch) through the setters; the Down and Up queries see the edge for the one frame after it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>();
		static readonly HashSet<string> up = new HashSet<string>();
		static string[] joysticks = new string[0];

		public static Vector3 mousePosition;

		static void Set(string id, bool pressed)
		{
			if (pressed && held.Add(id)) {
				down.Add(id);
			} else if (!pressed && held.Remove(id)) {
				up.Add(id);
			}
		}

		/// <summary>Host: presses or releases a key.</summary>
		public static void SetKey(KeyCode key, bool pressed)
		{
			Set("key:" + key, pressed);
		}

		/// <summary>Host: presses or releases a virtual button (Submit, Cancel, Left, Right, Up, Down).</summary>
		public static void SetButton(string buttonName, bool pressed)
		{
			Set("button:" + buttonName, pressed);
		}

		/// <summary>Host: presses or releases a mouse button (0 is a touch) at a screen position.</summary>
		public static void SetMouseButton(int button, bool pressed, Vector3 position)
		{
			mousePosition = position;
			Set("mouse:" + button, pressed);
		}

		/// <summary>Host: the names of the connected joysticks.</summary>
		public static void SetJoystickNames(params string[] names)
		{
			joysticks = names;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
			joysticks = new string[0];
			mousePosition = Vector3.zero;
		}

		public static string[] GetJoystickNames()
		{
			return (string[])joysticks.Clone();
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains("key:" + key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains("key:" + key); }
		public static bool GetButton(string buttonName) { return held.Contains("button:" + buttonName); }
		public static bool GetButtonDown(string buttonName) { return down.Contains("button:" + buttonName); }
		public static bool GetButtonUp(string buttonName) { return up.Contains("button:" + buttonName); }
		public static bool GetMouseButton(int button) { return held.Contains("mouse:" + button); }
		public static bool GetMouseButtonDown(int button) { return down.Contains("mouse:" + button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains("mouse:" + button); }
	}
}
