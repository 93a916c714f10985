using UnityEngine;

/// <summary>
/// Turns a finger drag on stage select into ChangeStage.Swipe, frame by frame, and its release
/// into SwipeEnd with the last frame's move, as GamePadInputStageSelect does for a held stick.
/// ToSpecialStage turns it off with SetFlickActive while its tips dialog is open.
/// </summary>
public class FlickController : MonoBehaviour {

	/// <summary>
	/// World units that a drag across the whole screen moves: a quarter screen is one marker.
	/// </summary>
	private float unitsPerScreen = 8f;

	private bool flickActive = true;
	private bool touching = false;
	private bool dragging = false;
	private float lastX;
	private float lastDelta;
	private ChangeStage changeStage;

	void Start () {
		changeStage = GameObject.FindGameObjectWithTag("Player").GetComponent<ChangeStage>();
	}

	void Update () {
		if (!flickActive || !InputManager.PressTouch()) {
			if (dragging) {
				changeStage.SwipeEnd(lastDelta);
			}
			touching = false;
			dragging = false;
			return;
		}

		float x = InputManager.TouchPosition().x;

		// A touch that has not moved may be a tap on a button, so it leaves the player alone.
		if (touching && x != lastX) {
			dragging = true;
		}
		if (dragging) {
			lastDelta = (x - lastX) / Screen.width * unitsPerScreen;
			changeStage.Swipe(lastDelta);
		}

		touching = true;
		lastX = x;
	}

	void SetFlickActive (bool flag) {
		flickActive = flag;
	}
}
