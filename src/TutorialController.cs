using UnityEngine;

/// <summary>
/// Tutorial state of a stage, on its GameController. The pause dialog asks it on closing and keeps
/// time stopped while a tutorial is open. No script of the game opens a tutorial over play, so none
/// is ever open and time runs again when the pause dialog closes.
/// </summary>
public class TutorialController : MonoBehaviour {

	public bool IsOpenTutorial() {
		return false;
	}
}
