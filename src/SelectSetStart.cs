/*
 * Prepares the stage select scene: it restores the saved player X from PlayerPrefs, refreshes
 * notifications and starts Google Play Games sign-in, then shows one interstitial ad 1.5 seconds
 * after the scene starts.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class SelectSetStart : MonoBehaviour
{
    private GameObject player;

    public float SelectLustStage;

    private bool adShow = false;
    private float adTimer = 0;
    private readonly float adStartTime = 1.5f;

    void Awake()
    {
        this.player = GameObject.FindGameObjectWithTag("Player");
        SelectLustStage = PlayerPrefs.GetFloat("SelectLustStage");
    }

    // Use this for initialization
    void Start()
    {
        NotificationManager.Instance.UpdateNotification();
        GooglePlayGamesManager.Instance.Authenticate(onCompleteAuthenticate);
    }
    bool flg = false;

    void Update()
    {
        if (!flg)
        {
            // Done once, in the first Update, guarded by flg; the saved float is rounded, so 3.6
            // places the player at X 4.
            int SelectLustStageInt = Mathf.RoundToInt(SelectLustStage);

            this.player.transform.position = new Vector3(SelectLustStageInt, -10.525f, -3.4373f);

            flg = true;
        }

        adTimer += Time.deltaTime;
        // adShow makes the interstitial fire only once per scene load.
        if (!adShow && adTimer >= adStartTime)
        {
            AdManager.Instance.ShowInterstitial();
            adShow = true;
        }
    }

    public void onCompleteAuthenticate(bool success)
    {
        if (success)
        {
            Debug.Log("Authenticate Successed");
        }
        else
        {
            Debug.Log("Authenticate Failed");
        }
    }

}
