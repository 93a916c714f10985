// Stand-in for the Unity Ads service (UnityAdsManager, the game's wrapper of it): there is no ad
// server, so no ad is ever available unless a test's own call sets adAvailableForTest. While it is
// set, PlayAd "shows" the ad and answers its callback with success on the next frame.
using UnityEngine;

/// <summary>
/// Unity Ads の動画広告 (stand-in). Same calls as AdColonyManager: Initialize, CanShowAd and
/// PlayAd(callback); the callback gets one result per played ad.
/// </summary>
public class UnityAdsManager : SingletonMonoBehaviour<UnityAdsManager> {

	/// <summary>
	/// The one switch of this stand-in: false, no ad, unless a test sets it.
	/// </summary>
	public bool adAvailableForTest = false;

	private UnityAdsManager.OnComplete onCompleteFunc;

	private bool playing = false;

	void Awake(){
		// マネージャーは常に 1 つにする
		if (this != UnityAdsManager.Instance){
			Destroy(this);
			return;
		}

		DontDestroyOnLoad(gameObject);
	}

	public void Initialize(){
		// No ad server to reach: nothing is loaded.
	}

	public bool CanShowAd(){
		return adAvailableForTest && !playing;
	}

	// 広告再生メソッド
	public bool PlayAd(UnityAdsManager.OnComplete callback){
		if (!CanShowAd()){
			return false;
		}

		// The result comes later, as from a real ad, so the caller has stored its own callback by
		// then (AdRewardManager.PlayAd stores it after this returns).
		onCompleteFunc = callback;
		playing = true;

		return true;
	}

	void Update(){
		if (!playing){
			return;
		}

		// 視聴完了
		playing = false;

		UnityAdsManager.OnComplete func = onCompleteFunc;
		onCompleteFunc = null;

		if (func != null){
			func(true);
		}
	}

	public delegate void OnComplete(bool success);
}
