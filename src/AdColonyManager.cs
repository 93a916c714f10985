/*
 * Wraps the AdColony plugin as one persistent instance. Initialize registers this class's handlers
 * and configures a single app and zone. PlayV4VCAd shows a reward video in that zone and remembers
 * a callback, and OnV4VCResult hands the outcome to that callback. zoneId is shared state set by
 * the configure step and read by every availability check, so Initialize must run before CanShowAd
 * or PlayV4VCAd query the plugin.
 */
using UnityEngine;

public class AdColonyManager : SingletonMonoBehaviour<AdColonyManager> {
	
	private string version = string.Empty;
    private string appId = string.Empty;
    private string zoneId = string.Empty;

    private AdColonyManager.OnComplete onCompleteFunc;

    void Awake(){
		// マネージャーは常に 1 つにする
		if (this != AdColonyManager.Instance){
			// Destroy(this) removes only this component, not its GameObject, when another instance
			// is already the singleton.
			Destroy(this);
			return;
        }

		// The surviving object persists across scene loads, so the handlers registered in
		// Initialize stay attached.
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	public void Initialize () {
        // Example of how to receive events
        AdColony.OnVideoFinished = OnVideoFinished;
        AdColony.OnV4VCResult = OnV4VCResult;
        
        // The handlers are assigned before the plugin is configured, so results are routed here
        // from the first configuration on.
        LoadVideo();
    }

    private void LoadVideo(){
        // Always applies the Android settings, and it is also called after each successful V4VC
        // result to configure again.
        ConfigureForAndroid();
    }
    
    // BF3 のサンプル用設定
    private void ConfigureForAndroid()
    {
        version = "1.0";
        appId = "ADCOLONY_ANDROID_APP_ID";
        zoneId = "ADCOLONY_ANDROID_ZONE_ID";
        AdColony.Configure(version, appId, new string[]{zoneId});
    }

    // BF3 のサンプル用設定
    private void ConfigureForIOS()
    {
        version = "1.2";
        appId = "ADCOLONY_IOS_APP_ID";
        zoneId = "ADCOLONY_IOS_ZONE_ID";
        AdColony.Configure(version, appId, new string[]{zoneId});
    }
    
    // Configure for sample ads
    private void ConfigureSample()
    {
        version = "1.0";
        appId = "ADCOLONY_SAMPLE_APP_ID";
        zoneId = "ADCOLONY_SAMPLE_ZONE_ID";
        AdColony.Configure(version, appId, new string[]{zoneId});
    }

    // 広告再生メソッド
    public bool PlayV4VCAd(AdColonyManager.OnComplete callback){
        if (AdColony.IsV4VCAvailable(zoneId)){
            Debug.Log("Play AdColony Video");
            AdColony.ShowV4VC(false, zoneId);
        }else{
            Debug.Log("Video Not Available");
            return false;
        }
        // The callback is stored only when a video was started; on false, any earlier callback is
        // left in place.
        onCompleteFunc = callback;

        return true;
    }


    // AdColony Event Handling
    private void OnVideoFinished(bool ad_was_shown)
    {
        Debug.Log("On Video Finished");
    }

    private void OnV4VCResult(bool success, string name, int amount)
    {
        if (success) {
            Debug.Log("V4VC SUCCESS: name = " + name + ", amount = " + amount);
            // ローディング
            LoadVideo();
        } else {
            Debug.LogWarning("V4VC FAILED!");
            // 何もしない
        }

        // The callback runs once and is then cleared, so a later result with no new PlayV4VCAd
        // call reaches no one.
        if (onCompleteFunc != null){
            onCompleteFunc(success);
        }
        onCompleteFunc = null;
    }

    public bool CanShowAd(){
        return AdColony.IsV4VCAvailable(zoneId);
    }

    public delegate void OnComplete(bool success);
}
