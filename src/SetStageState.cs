using UnityEngine;

public class SetStageState : MonoBehaviour
{
    int Upoint;

    int StageOpenStateNum;

    /// <summary>
    /// Values are read from PlayerPrefs in Start and default to 0 when unsaved.
    /// </summary>
    int StageOpenPoint = 100;

    // Use this for initialization
    void Start()
    {

        Upoint = PlayerPrefs.GetInt("Upoint");

        StageOpenStateNum = PlayerPrefs.GetInt("StageOpenStateNum");
    }

    // Update is called once per frame
    void Update()
    {


    }

}
