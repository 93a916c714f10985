using UnityEngine;

/// <summary>
/// The player's settings (graphics mode, tutorials, extra stage, store link) and the one-time
/// analytics events, all kept in PlayerPrefs.
/// </summary>
public class SystemManager : SingletonMonoBehaviour<SystemManager> {

	public enum GraphicMode {
		Normal = 0,
		High = 1,
	}

	private const string GRAPHIC_MODE_KEY = "GraphicMode";
	private const string TUTORIAL_ENABLED_KEY = "TutorialEnabled";
	private const string EXTRA_STAGE_KEY = "ExtraStageEnabled";
	private const string OPEN_EMPTY_LINK_KEY = "OpenEmptyLink";
	private const string LOGGED_EVENT_KEY = "LoggedEvent_";

	public GraphicMode GetGraphicMode(){
		return (GraphicMode)PlayerPrefs.GetInt(GRAPHIC_MODE_KEY, (int)GraphicMode.Normal);
	}

	/// <summary>
	/// mode is 0 for Normal and 1 for High.
	/// </summary>
	public void SetGraphicMode(int mode){
		PlayerPrefs.SetInt(GRAPHIC_MODE_KEY, mode);
	}

	public bool IsHighGraphicMode(){
		return GetGraphicMode() == GraphicMode.High;
	}

	/// <summary>
	/// Tutorials are on until the player turns them off.
	/// </summary>
	public bool IsTutorialEnabled(){
		return PlayerPrefs.GetInt(TUTORIAL_ENABLED_KEY, 1) == 1;
	}

	public void SetTutorialEnabled(bool enabled){
		PlayerPrefs.SetInt(TUTORIAL_ENABLED_KEY, enabled ? 1 : 0);
	}

	public bool IsEnabledExtraStage(){
		return PlayerPrefs.GetInt(EXTRA_STAGE_KEY, 0) == 1;
	}

	public void SetEnabledExtraStage(){
		PlayerPrefs.SetInt(EXTRA_STAGE_KEY, 1);
	}

	/// <summary>
	/// Whether the store link of the empty music stage is offered. It is on unless the saved
	/// setting says otherwise.
	/// </summary>
	public bool isOpenEmptyLink(){
		return PlayerPrefs.GetInt(OPEN_EMPTY_LINK_KEY, 1) == 1;
	}

	/// <summary>
	/// Logs an analytics event the first time it is asked for, and never again.
	/// </summary>
	public void LogEventWithOnce(string eventName){
		string key = LOGGED_EVENT_KEY + eventName;
		if (PlayerPrefs.GetInt(key, 0) == 1){
			return;
		}

		FlurryManager.logEvent(eventName);
		PlayerPrefs.SetInt(key, 1);
	}
}
