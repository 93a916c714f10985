using UnityEngine;

/// <summary>
/// Points of the regular stages by stage id (0 to 75, and 100 for the extra stage), and the stage
/// id selected in stage select. The counterpart of MusicStageSettings for the normal stages.
/// </summary>
public class StageSettings : MonoBehaviour {
	// Stage_Select_Button keeps the extra stage under this id, after the regular ids 0 to 75.
	const int EXTRA_STAGE_ID_OFFSET = 100;
	// Every stage pays what result_Upoint gives by default: 100 on a first clear, 10 on a later
	// clear and 10 more without a miss.
	const int FIRST_CLEAR_POINT = 100;
	const int CLEAR_POINT = 10;
	const int NO_MISS_CLEAR_POINT = 10;
	private string selectedStageIdKey = "SelectedStageId";

	public int GetFirstClearPoint(int id) {
		return FIRST_CLEAR_POINT;
	}
	public int GetClearPoint(int id) {
		return CLEAR_POINT;
	}
	public int GetNoMissClearPoint(int id) {
		return NO_MISS_CLEAR_POINT;
	}
	public void SaveSelectedStageId(int id) {
		PlayerPrefs.SetInt(selectedStageIdKey, id);
	}
	public int GetSelectedStageId() {
		// Returns 0 when nothing has been saved, so stage 0 is the default.
		return PlayerPrefs.GetInt(selectedStageIdKey);
	}

	/// <summary>
	/// The marker suffix: "00" to "75" (mg_00 ... mg_75) and "EX" (mg_EX).
	/// </summary>
	public string GetStageName(int id) {
		return id == EXTRA_STAGE_ID_OFFSET ? "EX" : string.Format("{0:00}", id);
	}

	public int GetExtraStageIdOffset() {
		return EXTRA_STAGE_ID_OFFSET;
	}
}
