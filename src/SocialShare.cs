/*
 * Builds share text for a cleared stage and sends it to a share sheet, or opens a tweet page with
 * one of six random texts. The first share from this object adds 100 to the saved Upoint total,
 * capped at 999999. On music stages the name comes from MusicStageSettings and a screenshot is
 * attached, so Share polls from Update until the file exists. Before each share it tells
 * PauseDialog, so when the app resumes, the dialog takes the Back path to stage select.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialShare : MonoBehaviour
{
    /// <summary>
    /// Cap that keeps the stored Upoint total at most 999999.
    /// </summary>
    private const int maxUpoint = 999999;
    private const int gainUpoint = 100;

    private string text;
    private string url;
    private string imageName;
    private string imagePath;
    /// <summary>
    /// Set when the controller has MusicStageSettings. It decides whether Share captures and
    /// attaches a screenshot.
    /// </summary>
    private bool isMusicStage;

    private PauseDialog pauseDialog;

    private bool shareCompleted; //シェア完了
    /// <summary>
    /// While true, Update calls Share every frame until the screenshot file exists.
    /// </summary>
    private bool screenshotRequested; //スクリーンショット待ち
    private List<string> twitterTextList;

    private string stageName;

    void Awake()
    {
        pauseDialog = GameObject.Find("PauseDialog").GetComponent<PauseDialog>();
    }

    void Start()
    {
        imageName = "sc.png";
        imagePath = Application.persistentDataPath + "/" + imageName;

        // Default name for normal stages, made of "Stage" plus the scene name.
        stageName = "Stage" + Application.loadedLevelName;

        // ミュージックステージならステージ名を差し替える
        MusicStageSettings musicStageSettings = GameObject.FindGameObjectWithTag("GameController").GetComponent<MusicStageSettings>();
        // GetComponent gives null when the controller lacks the component, and that case is
        // treated as a normal stage.
        if (musicStageSettings != null)
        {
            int musStgId = musicStageSettings.GetSelectedStageId();
            // The name comes from the hard table in MusicStageSettings.
            stageName = musicStageSettings.GetStageName(musStgId);
            isMusicStage = true;
        }
        url = string.Empty;
        string androidStoreUrl = GetUrlForAndroid();
        string iosStoreUrl = GetUrlForIOS();
        string movieUrl = GetUrlForMovie();

        text = stageName + " Cleared! \nHP:http://www.studio.example/products/0008" + "\nMovie:" + movieUrl + " #mg_CUBE";
        twitterTextList = new List<string>();
        setTwitterText();
    }

    string GetUrlForAndroid()
    {
        return "https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_ID";
    }

    string GetUrlForIOS()
    {
        return "https://itunes.apple.com/us/app/mg-cube./idYOUR_APP_STORE_ID?mt=8";
    }

    string GetUrlForMovie()
    {
        if (SystemLanguagePlugin.GetCurrentLanguageId() == SystemLanguagePlugin.LanguageId.Japanese)
        {
            return "https://www.youtube.com/watch?v=VIDEO_ID_MAIN_JA";
        }

        return "https://www.youtube.com/watch?v=VIDEO_ID_MAIN";
    }

    public void TwitterShare()
    {
        pauseDialog.SetBackFromSocialShare();

        //Twitterページを生成
        string baseUrl = "http://twitter.com/intent/tweet?text=";
        // The int overload of Random.Range excludes the upper bound, so r is 0 to 5, a valid index
        // into the six texts.
        int r = UnityEngine.Random.Range(0, twitterTextList.Count);
        string sendText = stageName + " Cleared!\n" + twitterTextList[r];
        // EscapeURL encodes the text so spaces and newlines survive in the query string.
        Application.OpenURL(baseUrl + WWW.EscapeURL(sendText));

        //シェア済みでないなら、Uポイントを増やす
        if (!shareCompleted)
        {
            AddUpoint(gainUpoint);
            shareCompleted = true;
        }
    }

    /// <summary>
    /// Fills the list in a fixed order: one main entry chosen by system language, then five part
    /// entries, six in all.
    /// </summary>
    private void setTwitterText()
    {
        // 日本語のフルメインは日本語環境のみ
        if (SystemLanguagePlugin.GetCurrentLanguageId() == SystemLanguagePlugin.LanguageId.Japanese)
        {
            twitterTextList.Add("mg_CUBE 2.0 Movies メイン\n" + "\n" + "https://www.youtube.com/watch?v=VIDEO_ID_MAIN_JA" + "\n" + "\n" + "#mg_CUBE");
        }
        else
        {
        twitterTextList.Add("mg_CUBE 2.0 Movies Main(Full)\n" + "\n" + "https://www.youtube.com/watch?v=VIDEO_ID_MAIN" + "\n" + "\n" + "#mg_CUBE");
        }
        twitterTextList.Add("mg_CUBE 2.0 Movies 1/5\n" + "\n" + "https://www.youtube.com/watch?v=VIDEO_ID_PART1" + "\n" + "\n" + " #mg_CUBE");
        twitterTextList.Add("mg_CUBE 2.0 Movies 2/5\n" + "\n" + "https://www.youtube.com/watch?v=VIDEO_ID_PART2" + "\n" + "\n" + " #mg_CUBE");
        twitterTextList.Add("mg_CUBE 2.0 Movies 3/5\n" + "\n" + "https://www.youtube.com/watch?v=VIDEO_ID_PART3" + "\n" + "\n" + " #mg_CUBE");
        twitterTextList.Add("mg_CUBE 2.0 Movies 4/5\n" + "\n" + "https://www.youtube.com/watch?v=VIDEO_ID_PART4" + "\n" + "\n" + " #mg_CUBE");
        twitterTextList.Add("mg_CUBE 2.0 Movies 5/5\n" + "\n" + "https://www.youtube.com/watch?v=VIDEO_ID_PART5" + "\n" + "\n" + " #mg_CUBE");
    }

    /// <summary>
    /// ソーシャル画面を開く
    /// </summary>
    public void Share()
    {
        if (isMusicStage)
        {
            // CaptureScreenshot writes the file later, so the old file is removed first and Update
            // calls Share again until the new one is there.
            if (!screenshotRequested)
            {
                System.IO.File.Delete(imagePath);
                Application.CaptureScreenshot(imageName);
                screenshotRequested = true;
            }
            if (!System.IO.File.Exists(imagePath))
            {
                return;
            }
            // Cleared once the file is found, so Update stops calling Share.
            screenshotRequested = false;
        }

        // Reached only when the share goes ahead, so a pending screenshot does not set the resume
        // flag early.
        pauseDialog.SetBackFromSocialShare();

        //URL開く
        if (isMusicStage)
        {
            SocialConnector.Share(text, url, imagePath);
        }
        else
        {
            SocialConnector.Share(text, url);
        }
        //シェア済みでないなら、Uポイントを増やす
        if (!shareCompleted)
        {
            AddUpoint(gainUpoint);
            shareCompleted = true;
        }
    }

    void Update()
    {
        if (screenshotRequested)
        {
            Share();
        }
    }

    /// <summary>
    /// Writes the same file Share reads, but without deleting the old file or waiting for the new
    /// one.
    /// </summary>
    public void TakeScreenShot()
    {
        Application.CaptureScreenshot( imageName );
    }

    /// <summary>
    /// Example: a stored 999950 plus 100 gives 1000050, which Min cuts to 999999. With no stored
    /// key the total starts at 0.
    /// </summary>
    private void AddUpoint(int point)
    {
        //Uポイント取得
        int currentUpoint = PlayerPrefs.GetInt("Upoint", 0);
        //Uポイント加算
        currentUpoint = currentUpoint + point;
        //上限で制限
        currentUpoint = Mathf.Min(currentUpoint, maxUpoint);
        //保存
        PlayerPrefs.SetInt("Upoint", currentUpoint);
    }
}
