using UnityEngine;

/// <summary>
/// Point tables for the regular stages, indexed by stage id (0 to 75, and 100 for the extra
/// stage), and the stage id selected in stage select. The counterpart of MusicStageSettings for
/// the normal stages.
/// </summary>
public class StageSettings : MonoBehaviour {
	private struct StageSet {
		public int id;
		public int firstClearPoint;
		public int clearPoint;
		public int noMissClearPoint;
		public string stageName;
		public StageSet(int _id, int fcPoint, int cPoint, int nmcPoint, string name) {
			id = _id;
			firstClearPoint = fcPoint;
			clearPoint = cPoint;
			noMissClearPoint = nmcPoint;
			stageName = name;
		}
	}
	// Stage_Select_Button keeps the extra stage under this id, after the regular ids 0 to 75.
	const int EXTRA_STAGE_ID_OFFSET = 100;
	// Each stage pays what result_Upoint gives by default: 100 on a first clear, 10 on a later
	// clear and 10 more without a miss.
	const int FIRST_CLEAR_POINT = 100;
	const int CLEAR_POINT = 10;
	const int NO_MISS_CLEAR_POINT = 10;
	private string selectedStageIdKey = "SelectedStageId";
	private int stageNum = 76;
	private StageSet[] stageSetList;
	private StageSet extraStageSet;

	// Use this for initialization
	void Awake () {
		// Names are the marker suffixes: "00" to "75" (mg_00 ... mg_75) and "EX" (mg_EX).
		stageSetList = new StageSet[stageNum];

		for (int i = 0; i < stageNum; i++) {
			stageSetList[i] = new StageSet(i, FIRST_CLEAR_POINT, CLEAR_POINT, NO_MISS_CLEAR_POINT, string.Format("{0:00}", i));
		}

		extraStageSet = new StageSet(EXTRA_STAGE_ID_OFFSET, FIRST_CLEAR_POINT, CLEAR_POINT, NO_MISS_CLEAR_POINT, "EX");
	}

	/// <summary>
	/// Ids other than 0 to 75 and the extra id throw, as in MusicStageSettings.
	/// </summary>
	private StageSet GetStageSet(int id) {
		if (id == EXTRA_STAGE_ID_OFFSET) {
			return extraStageSet;
		}

		return stageSetList[id];
	}

	public int GetFirstClearPoint(int id) {
		return GetStageSet(id).firstClearPoint;
	}
	public int GetClearPoint(int id) {
		return GetStageSet(id).clearPoint;
	}
	public int GetNoMissClearPoint(int id) {
		return GetStageSet(id).noMissClearPoint;
	}
	public void SaveSelectedStageId(int id) {
		PlayerPrefs.SetInt(selectedStageIdKey, id);
	}
	public int GetSelectedStageId() {
		// Returns 0 when nothing has been saved, so stage 0 is the default.
		return PlayerPrefs.GetInt(selectedStageIdKey);
	}

	public string GetStageName(int id) {
		return GetStageSet(id).stageName;
	}

	public int GetExtraStageIdOffset() {
		return EXTRA_STAGE_ID_OFFSET;
	}
}
