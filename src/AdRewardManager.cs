/*
 * Keeps a reward point value for watching a reward video and a cooldown before the next one,
 * saving both in PlayerPrefs. It also routes playback to AdColonyManager or UnityAdsManager. Awake
 * restores the saved state, Start initializes one provider, and Update periodically re-initializes
 * UnityAdsManager while neither provider has an ad. Callers ask CanShowAd, then PlayAd, whose
 * completion returns through OnCompletePlayAd to their callback. UpdateGainPoint raises the points
 * and starts a 30-minute cooldown. A currentPoint of 0 means no reward is recorded yet, and the
 * stage-progress base is used instead.
 */
using System;
using UnityEngine;

public class AdRewardManager : SingletonMonoBehaviour<AdRewardManager> {

    private const int MIN_GAIN_POINT = 100;
    private const int MAX_GAIN_POINT = 500;
    private const int INCREMENT_POINT = 5;

    private const string CURRENT_POINT_KEY = "ADCCurrentPoint";
    private const string NEXT_UPDATE_TIME_KEY = "ADCNextUpdate";

    private int currentPoint;
    private long nextUpdateUnixTime;

    private AdRewardManager.OnComplete onCompleteFunc;

    private bool isReadyAd = false;

    private float timer = 0.0f;
    private float checkInterval = 60.0f;
    
    private readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	private bool forceUnityAds;

    /// <summary>
    /// Restores the saved points and cooldown end. Saved points below MIN_GAIN_POINT become 100; the
    /// 0 of a first launch stays, so the first reward comes from the stage progress.
    /// </summary>
    void Awake(){
        // マネージャーは常に 1 つにする
        if (this != SingletonMonoBehaviour<AdRewardManager>.Instance){
            Destroy(this);
            return;
        }

        DontDestroyOnLoad(gameObject);

        // 所持ポイント
        currentPoint = PlayerPrefs.GetInt(CURRENT_POINT_KEY, 0);
        // 念のため、保存済みの値はミニマム以上にしておく
        if (currentPoint != 0){
            currentPoint = Mathf.Max(currentPoint, MIN_GAIN_POINT);
        }

        // 次回の更新時間
        nextUpdateUnixTime = long.Parse(PlayerPrefs.GetString(NEXT_UPDATE_TIME_KEY, "0"));

    }

    // Use this for initialization
    void Start (){
		// forceUnityAds picks the one provider initialized at start; UnityAdsManager can still be
		// initialized later from Update.
		if (forceUnityAds){
			SingletonMonoBehaviour<UnityAdsManager>.Instance.Initialize();
		}else{
	        SingletonMonoBehaviour<AdColonyManager>.Instance.Initialize();
		}
    }

    // Update is called once per frame
    void Update () {

        timer += Time.deltaTime;

        // With checkInterval at 60, this runs about once a minute; resetting timer to 0 drops any
        // overshoot.
        if (timer > checkInterval){
            
            // UnityAdsManager is initialized again only when neither provider has an ad; AdColony
            // is not reconfigured here.
            if (!SingletonMonoBehaviour<AdColonyManager>.Instance.CanShowAd() && !SingletonMonoBehaviour<UnityAdsManager>.Instance.CanShowAd())
            {
                SingletonMonoBehaviour<UnityAdsManager>.Instance.Initialize();
            }

            timer = 0;
        }
    
    }

    // Ad が再生可能なら true
    public bool CanShowAd(){

        // ゲームパッド接続中は false
        if (InputManager.IsEnableGamePad()){
            return false;
        }

        // 現在時刻が次回時刻より前の場合は false
        if (GetCurrentUnixTime() < nextUpdateUnixTime) {
            // While the cooldown set by UpdateGainPoint runs, no ad is offered even if one is
            // loaded; a saved 0 means no cooldown.
            return false;
        }

		return SingletonMonoBehaviour<AdColonyManager>.Instance.CanShowAd () || SingletonMonoBehaviour<UnityAdsManager>.Instance.CanShowAd ();
    }

    public bool PlayAd(AdRewardManager.OnComplete callback){

        bool ret = false;

		// AdColony is preferred and UnityAds is used only when AdColony has no ad; the gamepad and
		// cooldown checks live in CanShowAd, not here.
		if (SingletonMonoBehaviour<AdColonyManager>.Instance.CanShowAd ()) {
			ret = SingletonMonoBehaviour<AdColonyManager>.Instance.PlayV4VCAd(OnCompletePlayAd);
		}else if (SingletonMonoBehaviour<UnityAdsManager>.Instance.CanShowAd()){
            ret = SingletonMonoBehaviour<UnityAdsManager>.Instance.PlayAd(OnCompletePlayAd);
		}

        // The caller's callback is stored even when no ad started (ret false); providers call
        // OnCompletePlayAd, which forwards to it once.
        onCompleteFunc = callback;
        return ret;
    }

    public void OnCompletePlayAd(bool success){

        if (onCompleteFunc != null){
            onCompleteFunc(success);
        }

		onCompleteFunc = null;
	}

	// 現在の獲得ポイントを返す
	public int GetGainPoint(int stageProgress){
		// Before any reward is recorded the stage base applies, e.g. progress 15 gives 150; after
		// that the stored value is used.
		if (currentPoint == 0){
			return GetGainPointBase(stageProgress);
		}else{
			return currentPoint;
		}
	}

	// 次の獲得ポイントを返す
	public int GetNextGainPoint(int stageProgress){
		int currentGainPoint = GetGainPoint(stageProgress);
		// Capped at MAX_GAIN_POINT: a current 498 gives 500, and 500 stays 500.
		return Mathf.Min(currentGainPoint + INCREMENT_POINT, MAX_GAIN_POINT);
	}

	// 最大獲得ポイント
	public int GetMaxGainPoint(){
		return MAX_GAIN_POINT;
	}

	// ステージ進捗を元に、獲得ポイントを更新
	public void UpdateGainPoint(int stageProgress){
		if (currentPoint == 0) {
			// First reward is base plus 5, e.g. progress 25 gives 200 + 5 = 205; the largest base,
			// 250, gives 255, under the cap.
			currentPoint = GetGainPointBase(stageProgress);
            currentPoint += INCREMENT_POINT;
        } else {
            currentPoint += INCREMENT_POINT;
			currentPoint = Mathf.Min(currentPoint, MAX_GAIN_POINT);
		}

		// 次の装填時間を作成(30分後)
		nextUpdateUnixTime = getNextUpdateTime(GetCurrentUnixTime());
		
        // 所持ポイント
        PlayerPrefs.SetInt(CURRENT_POINT_KEY, currentPoint);
        // 次回の更新時間
        PlayerPrefs.SetString(NEXT_UPDATE_TIME_KEY, nextUpdateUnixTime.ToString());
	}

	// ステージ進捗を元に、獲得ポイントのベースを返す
	public int GetGainPointBase(int stageProgress){
		// Up to 9 gives 100, 10 to 19 gives 150, 20 to 29 gives 200, 30 and above gives 250;
		// negative progress falls in the first band.
		if (stageProgress <= 9){
			return MIN_GAIN_POINT;
		} else if (stageProgress <= 19){
			return MIN_GAIN_POINT + 50;
		} else if(stageProgress <= 29) {
            return MIN_GAIN_POINT + 100;
        }else{
            return MIN_GAIN_POINT + 150;
        }
	}

    // 現在時刻を Unix Time で返す
    private long GetCurrentUnixTime(){
        // DateTime.Now is local time; toUnixTime converts it to UTC before subtracting the epoch,
        // and the cast drops fractional seconds.
        return toUnixTime(DateTime.Now);
    }
    
    // DateTime から Unix Time を返す
    private long toUnixTime(DateTime dateTime){
        dateTime = dateTime.ToUniversalTime();
        return (long)(dateTime - UnixEpoch).TotalSeconds;
    }
    
    private DateTime toDateTime(long unixTime){
        return UnixEpoch.AddSeconds(unixTime);
    }
    
    private long getNextUpdateTime(long prev){
        
        DateTime datetime = toDateTime(prev);
        // INCREMENT_POINT * 6 is 30 minutes, so prev 1000000 returns 1001800.
        datetime = datetime.AddMinutes(INCREMENT_POINT * 6);
        
        return toUnixTime(datetime);
    }

    public delegate void OnComplete(bool success);
}
