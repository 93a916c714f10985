using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows a full-screen ad at most once per intervalCount calls to CountUp.
/// </summary>
public class AdManager : SingletonMonoBehaviour<AdManager> {
	
	private InterstitialAd interstitial;

	private int count = 0;
	private int intervalCount = 5;

	private bool enabled = true;
	
	public void Awake(){
		// マネージャーは常に 1 つにする
		if (this != AdManager.Instance){
			Destroy(this);
			return;
		}
		
		DontDestroyOnLoad(gameObject);

		// 開始時はカウント
		intervalCount = 5;
		
		// ゲームパッド接続中は広告を表示しない
		enabled = !InputManager.IsEnableGamePad();
		// While disabled no ad is requested, so interstitial is left unset.
		if (!enabled){
			return;
		}
		
		RequestInterstitial();
	}
	
	// 広告リクエスト
	public void RequestInterstitial(){
		string adUnitId = GetAndroidAdId();
		
        // Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId);
		
		// Called when an ad request has successfully loaded.
		this.interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		this.interstitial.AdOpened += HandleInterstitialOpened;
		// Called when an ad is closing.
		this.interstitial.AdClosing += HandleInterstitialClosing;
		// Called when an ad is closed.
		this.interstitial.AdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Load the interstitial with the request.
		this.interstitial.LoadAd(createAdRequest());
	}
		
	// Android用のインタースティシャル広告IDを返す
	private string GetAndroidAdId(){
		return "ADMOB_ANDROID_INTERSTITIAL_AD_UNIT_ID";
	}

	// iOS用のインタースティシャル広告IDを返す
	private string GetIOSAdId(){
		return "ADMOB_IOS_INTERSTITIAL_AD_UNIT_ID";
	}

	// 広告のリクエストを作成
	private GoogleMobileAds.Api.AdRequest createAdRequest(){
		// Marks the simulator as a test device so it receives test ads.
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
				.AddExtra("color_bg", "000000")
				.Build();
	}
	

	// カウントアップ
	public void CountUp(){
		count++;
	}
	
	// 広告表示
	public void ShowInterstitial(){

		if (!enabled){
			return;
		}

		// Example: with intervalCount 5, the fifth CountUp lets this pass.
		if (count >= intervalCount){
			if (interstitial.IsLoaded()) {
				interstitial.Show();
				Debug.Log("successfully show ad");
			}else{
				Debug.Log("Interstitial is not ready yet.");
			}
			
			// The counter resets even when no ad was loaded, so a missed ad waits another full
			// interval.
			count = 0;
		}
	}

	public void SetEnabled(bool flag){
		enabled = flag;
		if (enabled && interstitial == null){
			RequestInterstitial();
		}
	}
	

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
		Debug.Log("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
		Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
		Debug.Log("HandleInterstitialOpened event received");
    }
	
	void HandleInterstitialClosing (object sender, System.EventArgs args)
	{
		Debug.Log("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		// The closed ad is released, and loading of the next one starts at once.
		this.interstitial.Destroy();
		RequestInterstitial();
		Debug.Log("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		Debug.Log("HandleInterstitialLeftApplication event received");
	}
}
