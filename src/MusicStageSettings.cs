/*
 * Holds point values and names for six music stages in two tables, one for easy mode and one for
 * hard mode. It also stores the chosen stage id and mode in PlayerPrefs so a later scene can read
 * them back. Awake fills both tables, then turns high-spec effect objects on or off from the
 * graphics setting. The point getters pick a table by mode, and any mode other than 0 reads the
 * hard table.
 */
using UnityEngine;

public class MusicStageSettings : MonoBehaviour {
	/// <summary>
	/// One row per stage holds points for first clear, clear and no-miss clear, plus a display
	/// name. The id equals the array index.
	/// </summary>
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
	const int MUSIC_MODE_EASY = 0;
	const int MUSIC_MODE_HARD = 1;
	private int selectedStageId;
	private string selectedStageIdKey = "SelectedMusicStageId";
	private string musicModeKey = "MusicPlayMode";
	/// <summary>
	/// Both tables are sized from this value and the getters index them directly, so an id outside
	/// 0 to 5 raises an index exception.
	/// </summary>
	private int stageNum = 6;
	private StageSet[] stageSetListEasy;
	private StageSet[] stageSetList;

	private GameObject hiSpec;
	private GameObject hiSpecInCamera;
	private GameObject[] hiSpecObjects;

	// Use this for initialization
	void Awake () {
		stageSetList = new StageSet[stageNum];
		stageSetListEasy = new StageSet[stageNum];
		
		stageSetListEasy[0] = new StageSet(0, 0, 0, 0, "Slider");
		stageSetListEasy[1] = new StageSet(1, 10, 10, 10, "Music01");
		stageSetListEasy[2] = new StageSet(2, 10, 10, 10, "Music02");
		stageSetListEasy[3] = new StageSet(3, 10, 10, 10, "Music03");
		stageSetListEasy[4] = new StageSet(4, 10, 10, 10, "Music04");
		stageSetListEasy[5] = new StageSet(5, 10, 10, 10, "Empty");

		stageSetList[0] = new StageSet(0, 100, 10, 20, "Slider");
		stageSetList[1] = new StageSet(1, 200, 20, 40, "Music01");
		stageSetList[2] = new StageSet(2, 300, 30, 60, "Music02");
		stageSetList[3] = new StageSet(3, 400, 40, 80, "Music03");
		stageSetList[4] = new StageSet(4, 500, 50, 100, "Music04");
		stageSetList[5] = new StageSet(5, 450, 45, 90, "Empty");

        hiSpec = GameObject.Find ("High_Spec");
        hiSpecInCamera = GameObject.Find ("High_Spec_In_Camera");
        // FindGameObjectsWithTag returns only active objects, so tagged objects already inactive
        // in Awake are not in this list.
        hiSpecObjects = GameObject.FindGameObjectsWithTag("GameObjectForHighSpec");

        SetHighSpecEffect();
	}

    /// <summary>
    /// Public so it can be called again after the graphics mode changes. It reapplies the current
    /// mode to the objects found in Awake and skips either named object that was not found.
    /// </summary>
    public void SetHighSpecEffect()
    {
        bool isHighSpec = SystemManager.Instance.IsHighGraphicMode();

        if ( hiSpec != null ) {
            hiSpec.SetActive( isHighSpec );
        }
        if ( hiSpecInCamera != null ) {
            hiSpecInCamera.SetActive( isHighSpec );
        }

        foreach ( GameObject hiSpecObject in hiSpecObjects ) {
            hiSpecObject.SetActive ( isHighSpec );
        }
    }

	public int GetFirstClearPoint(int id, int mode) {
		// Example: GetFirstClearPoint(1, 0) returns 10 from the easy table, while
		// GetFirstClearPoint(1, 1) returns 200 from the hard table.
		if ( mode == MUSIC_MODE_EASY) {
			return stageSetListEasy[id].firstClearPoint;
		}
		
		return stageSetList[id].firstClearPoint;
	}
	public int GetClearPoint(int id, int mode) {
		if ( mode == MUSIC_MODE_EASY) {
			return stageSetListEasy[id].clearPoint;
		}
		
		return stageSetList[id].clearPoint;
	}
	public int GetNoMissClearPoint(int id, int mode) {
		if (mode == MUSIC_MODE_EASY) {
			return stageSetListEasy[id].noMissClearPoint;
		}
		
		return stageSetList[id].noMissClearPoint;
	}
	public void SaveSelectedStageId(int id, int mode) {
		PlayerPrefs.SetInt(selectedStageIdKey, id);
		PlayerPrefs.SetInt(musicModeKey, mode);
	}
	public int GetSelectedStageId() {
		// GetInt returns 0 for a missing key, so before any SaveSelectedStageId this gives stage
		// 0, and GetSelectedMusicMode gives mode 0, easy.
		return PlayerPrefs.GetInt(selectedStageIdKey);
	}

	public int GetSelectedMusicMode() {
		return PlayerPrefs.GetInt(musicModeKey);
	}
	public bool IsPlayMode() {
		// True only for stored mode 1. Easy and any other stored value give false.
		if ( GetSelectedMusicMode() == MUSIC_MODE_HARD ) {
			return true;
		}
		return false;
	}

	public string GetStageName(int id) {
		// Reads only the hard table. The names match in both tables, so the mode makes no
		// difference here.
		return stageSetList[id].stageName;
	}
}
