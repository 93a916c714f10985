using UnityEngine;

/// <summary>
/// Loads the saved progress values when the scene wakes, and writes Upoint back on Start.
/// </summary>
public class SaveLoadManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        //ロード
        Upoint = PlayerPrefs.GetInt("Upoint");
        StageOpenNum = PlayerPrefs.GetInt("StageOpenStateNum");
        SelectLustStage = PlayerPrefs.GetFloat("SelectLustStage");
	}
	
	// Use this for initialization
	void Start () {
        PlayerPrefs.SetInt("Upoint", Upoint);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public int Upoint;
    public int StageOpenNum;

    public float SelectLustStage = 0.0f;
}
