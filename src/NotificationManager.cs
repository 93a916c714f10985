using UnityEngine;

/// <summary>
/// Limited plays of the empty music stage before its points are reached. StartNotification starts
/// the mode once with MAX_PLAY_COUNT plays, each start of the stage uses one, and SetInactive ends
/// the mode. Nothing refills the plays or starts the mode a second time. The state is saved in
/// PlayerPrefs.
/// </summary>
public class NotificationManager : SingletonMonoBehaviour<NotificationManager> {

	private const int MAX_PLAY_COUNT = 3;

	// 0: never started, 1: active, 2: ended
	private const int STATE_NONE = 0;
	private const int STATE_ACTIVE = 1;
	private const int STATE_ENDED = 2;

	private const string STATE_KEY = "NotificationState";
	private const string REMAIN_PLAY_COUNT_KEY = "NotificationRemainPlayCount";

	private int state;
	private int remainPlayCount;

	void Awake(){
		// マネージャーは常に 1 つにする
		if (this != NotificationManager.Instance){
			Destroy(this);
			return;
		}

		DontDestroyOnLoad(gameObject);

		Load();
	}

	private void Load(){
		state = PlayerPrefs.GetInt(STATE_KEY, STATE_NONE);
		// Before the mode starts this is the full allowance that StartNotification will give.
		remainPlayCount = PlayerPrefs.GetInt(REMAIN_PLAY_COUNT_KEY, MAX_PLAY_COUNT);
	}

	private void Save(){
		PlayerPrefs.SetInt(STATE_KEY, state);
		PlayerPrefs.SetInt(REMAIN_PLAY_COUNT_KEY, remainPlayCount);
	}

	// ステージセレクト開始時に保存状態を読み直す
	public void UpdateNotification(){
		Load();
	}

	// 回数制限モードを開始
	public void StartNotification(){
		// Only the first call starts the mode; once started or ended it is never started again.
		if (state != STATE_NONE){
			return;
		}

		state = STATE_ACTIVE;
		remainPlayCount = MAX_PLAY_COUNT;
		Save();
	}

	public bool IsActive(){
		return state == STATE_ACTIVE;
	}

	// 回数制限モードを終了
	public void SetInactive(){
		if (!IsActive()){
			return;
		}

		state = STATE_ENDED;
		Save();
	}

	public int GetMaxPlayCount(){
		return MAX_PLAY_COUNT;
	}

	public int GetRemainPlayCount(){
		return remainPlayCount;
	}

	public void DecrementRemainPlayCount(){
		// Only plays in the limited mode count; a stage opened by its points plays freely. The
		// count stops at 0.
		if (!IsActive() || remainPlayCount <= 0){
			return;
		}

		remainPlayCount--;
		Save();
	}

	// 回数制限モードでプレイ可能なら true
	public bool IsPlayableLimitedMode(){
		return IsActive() && remainPlayCount > 0;
	}
}
