/*
 * Hides this button at start unless no gamepad is enabled and the system language is Japanese.
 */
using UnityEngine;

public class ExtraFormButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (InputManager.IsEnableGamePad () || SystemLanguagePlugin.GetCurrentLanguageId () != SystemLanguagePlugin.LanguageId.Japanese) {
			this.gameObject.SetActive (false);
		}
	}
}
