using UnityEngine;

/// <summary>
/// On the opening scene's main camera. GamePadInputOpening's Back sends ReturntoSelect here, and
/// the opening fades to stage select, as the other back paths do.
/// </summary>
public class OpeningCamera : MonoBehaviour {

	void ReturntoSelect () {
		FadeManager.Instance.LoadLevel("sgage_select", 1.0f);
	}
}
