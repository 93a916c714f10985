/*
 * Picks a scene's back-button behaviour: Awake adds the component whose class name matches
 * sceneType, and an unknown key adds nothing.
 */
using UnityEngine;

public class BackButtonController : MonoBehaviour{

	// シーンのキー
	public string sceneType = string.Empty;

	// Use this for initialization
	void Awake () {

		// キーからクラス名を参照し、追加
		switch (sceneType){
			// sceneType is read in Awake, so it must already be set on the serialized component;
			// the string overload of AddComponent looks the class up by name.
			case "title":
				gameObject.AddComponent("BackButtonTitle");
				break;
			case "opening":
				gameObject.AddComponent("BackButtonOpening");
				break;
			case "opening2":
				gameObject.AddComponent("BackButtonOpening2");
				break;
			case "stage_select":
				gameObject.AddComponent("BackButtonStageSelect");
				break;
			case "game_preview":
				gameObject.AddComponent("BackButtonGamePreview");
				break;
			case "game":
				gameObject.AddComponent("BackButtonGame");
				break;
			case "tutorial":
				gameObject.AddComponent("BackButtonTutorial");
				break;
			default:
				break;
		}

	}
	
}
