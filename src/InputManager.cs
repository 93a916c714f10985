using UnityEngine;

/// <summary>
/// Touch and gamepad input in one place. A touch is mouse button 0; its side is the half of the
/// screen it is on. Push is down this frame, Press is held, Release is up this frame.
/// </summary>
public static class InputManager {

	/// <summary>
	/// True while a gamepad is connected, i.e. some joystick has a name.
	/// </summary>
	public static bool IsEnableGamePad(){
		foreach (string name in Input.GetJoystickNames()){
			if (!string.IsNullOrEmpty(name)){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A tap or the Submit button, down this frame.
	/// </summary>
	public static bool PushSubmit(){
		return Input.GetMouseButtonDown(0) || Input.GetButtonDown("Submit");
	}

	/// <summary>
	/// A tap or the Submit button, released this frame.
	/// </summary>
	public static bool Release(){
		return Input.GetMouseButtonUp(0) || Input.GetButtonUp("Submit");
	}

	/// <summary>
	/// A touch, held this frame.
	/// </summary>
	public static bool PressTouch(){
		return Input.GetMouseButton(0);
	}

	/// <summary>
	/// Where the touch is on the screen, in pixels.
	/// </summary>
	public static Vector3 TouchPosition(){
		return Input.mousePosition;
	}

	public static bool PushRightSide(){
		return (Input.GetMouseButtonDown(0) && IsRightSide()) || Input.GetButtonDown("Right");
	}

	public static bool PressRightSide(){
		return (Input.GetMouseButton(0) && IsRightSide()) || Input.GetButton("Right");
	}

	public static bool ReleaseRightSide(){
		return (Input.GetMouseButtonUp(0) && IsRightSide()) || Input.GetButtonUp("Right");
	}

	public static bool PushLeftSide(){
		return (Input.GetMouseButtonDown(0) && !IsRightSide()) || Input.GetButtonDown("Left");
	}

	public static bool PressLeftSide(){
		return (Input.GetMouseButton(0) && !IsRightSide()) || Input.GetButton("Left");
	}

	public static bool ReleaseLeftSide(){
		return (Input.GetMouseButtonUp(0) && !IsRightSide()) || Input.GetButtonUp("Left");
	}

	/// <summary>
	/// The back key (Escape) or the Cancel button, down this frame.
	/// </summary>
	public static bool PushCancel(){
		return Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Cancel");
	}

	public static bool ReleaseCancel(){
		return Input.GetKeyUp(KeyCode.Escape) || Input.GetButtonUp("Cancel");
	}

	private static bool IsRightSide(){
		return Input.mousePosition.x >= Screen.width * 0.5f;
	}
}
