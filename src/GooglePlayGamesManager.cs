/*
 * Keeps achievement progress and unlock flags in PlayerPrefs and mirrors them to the Google Play
 * Games service through Unity's Social API. Awake lets only the singleton instance survive scene
 * loads and activates PlayGamesPlatform. Start then builds the ten-entry achievement list, reloads
 * the two cleared-stage counters and sets the two leaderboard IDs. Stage-clear counters feed
 * CheckUnlockAchievement, which unlocks entries locally and reports them when signed in; entries
 * unlocked while signed out are reported again by CheckRemoteAchievementState after a successful
 * Authenticate. The achievements list exists only after Start, so calls that read it need Start to
 * have run.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;


public class GooglePlayGamesManager : SingletonMonoBehaviour<GooglePlayGamesManager> {
	/// <summary>
	/// Callback type for Authenticate and PostLeaderBoardScore; the argument is the service's
	/// success result, or false if authentication threw.
	/// </summary>
	public delegate void onComplete(bool success);
	
	/// <summary>
	/// One achievement's local record, loaded from and saved to PlayerPrefs under key, key plus
	/// "_Unlock" and key plus "_UnlockRemote".
	/// </summary>
	public class Achievement
	{
		public string key;
		public int progress = 0;
		/// <summary>
		/// Stage-clear count at which CheckUnlockAchievement unlocks a NORMAL or MASTER entry.
		/// </summary>
		public int norma;
		
		public bool unlocked;
		/// <summary>
		/// Set once the service has confirmed a report for this key; unlocked entries without it
		/// are reported again after sign-in.
		/// </summary>
		public bool unlockedRemote;

		public int type;
		
		/// <summary>
		/// The first argument becomes the PlayerPrefs and service key; stored values default to 0,
		/// so a fresh install starts with no progress and both flags false.
		/// </summary>
		public void SetUp(string _androidKey, string _iOSKey, int _norma, int _type)
		{
			key = _androidKey;
			progress = PlayerPrefs.GetInt(key, 0);
			norma = _norma;
			unlocked = (PlayerPrefs.GetInt(key + "_Unlock", 0) == 1);
			unlockedRemote = (PlayerPrefs.GetInt(key + "_UnlockRemote", 0) == 1);
			type = _type;
		}
		
		/// <summary>
		/// Updates only the progress value and its PlayerPrefs entry; unlock flags are written by
		/// the callers.
		/// </summary>
		public void Save(int _progress)
		{
			progress = _progress;
			PlayerPrefs.SetInt(key, progress);
		}
	}
	
	//ステージクリアによって解放される実績の種類
	const int ACHIEVEMENT_TYPE_NORMAL = 1;
	//音楽モードをプレイしたことで解放される実績の種類
	const int ACHIEVEMENT_TYPE_MUSIC = 2;
	//全ステージをクリアしたことで解放される実績の種類
	const int ACHIEVEMENT_TYPE_MASTER = 3;
	//クリアステージカウントを保存するキー
	const string cscKey = "clearedStageCount";
	//クリアスペシャルステージカウントを保存するキー
	const string csscKey = "clearedSpecialStageCount";
	//スペシャルステージの数
	const int specialStageNum = 5;

	//認証が成功しているかどうか
	private bool authenticated = false;
	//認証を行なったかどうか
	private bool checkedAuth = false;
	//音楽実績のIDオフセット
	private int musicAchievementIdOffset = 0;
	//実績配列
	private List<Achievement> achievements;
	//クリアしたステージの数
	private int clearedStageCount = 0;
	//クリアしたスペシャルステージの数
	private int clearedSpecialStageCount = 0;
	
	string[] leaderBoardKeys;
	
	bool active = false;

	public void Awake()
	{
		// A second copy destroys only this component and stops, so the first instance keeps the
		// authentication and counter state.
		if(this != GooglePlayGamesManager.Instance)
		{
			Destroy(this);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
		active = true;
		DebugText("Active Google Play Service");

		InitGooglePlayServices();

		if (!active) return;

		//GooglePlayにサインインしてなかったら
		if(!Social.localUser.authenticated)
		{
			DebugText("not login");
		}
		else
		{
			authenticated = true;
			DebugText("already logined");
		}
	}
	void InitGooglePlayServices()
	{
		if (!active) return;
		
		PlayGamesPlatform.DebugLogEnabled = true;
		
		PlayGamesPlatform.Activate();
	}
	
	void Start () {
		SetUpAchievement();
		clearedStageCount = PlayerPrefs.GetInt(cscKey, 0);
		clearedSpecialStageCount = PlayerPrefs.GetInt(csscKey, 0);
		
		SetUpLeaderBoard();
	}

	private void SetUpAchievement ()
	{
		achievements = new List<Achievement>();
		// Ten entries are created before SetUpAchievementAbroad fills them by index 0 to 9;
		// filling them without this would go out of range.
		for (int i = 0; i < 10; i++) {
			achievements.Add(new Achievement());
		}
		SetUpAchievementAbroad();
	}
	
	private void SetUpLeaderBoard ()
	{
		SetUpLeaderBoardAbroad();
	}

	private void SetUpAchievementJP ()
	{
		achievements [0].SetUp("YOUR_JP_ACHIEVEMENT_ID_00", "00", 5, ACHIEVEMENT_TYPE_NORMAL);
		achievements [1].SetUp("YOUR_JP_ACHIEVEMENT_ID_01", "01", 20, ACHIEVEMENT_TYPE_NORMAL);
		achievements [2].SetUp("YOUR_JP_ACHIEVEMENT_ID_02", "02", 30, ACHIEVEMENT_TYPE_NORMAL);
		achievements [3].SetUp("YOUR_JP_ACHIEVEMENT_ID_03", "03", 40, ACHIEVEMENT_TYPE_NORMAL);
		achievements [4].SetUp("YOUR_JP_ACHIEVEMENT_ID_04", "04", 51, ACHIEVEMENT_TYPE_NORMAL);
		achievements [5].SetUp("YOUR_JP_ACHIEVEMENT_ID_05", "05", 51, ACHIEVEMENT_TYPE_MASTER);
		
		musicAchievementIdOffset = 5;
		
		//秘密実績
		achievements [6].SetUp("YOUR_JP_ACHIEVEMENT_ID_06", "06", 1, ACHIEVEMENT_TYPE_MUSIC);
		achievements [7].SetUp("YOUR_JP_ACHIEVEMENT_ID_07", "07", 1, ACHIEVEMENT_TYPE_MUSIC);
		achievements [8].SetUp("YOUR_JP_ACHIEVEMENT_ID_08", "08", 1, ACHIEVEMENT_TYPE_MUSIC);
		achievements [9].SetUp("YOUR_JP_ACHIEVEMENT_ID_09", "09", 1, ACHIEVEMENT_TYPE_MUSIC);
	}
	
	private void SetUpAchievementAbroad ()
	{
		achievements [0].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_00", "00", 5, ACHIEVEMENT_TYPE_NORMAL);
		achievements [1].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_01", "01", 20, ACHIEVEMENT_TYPE_NORMAL);
		achievements [2].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_02", "02", 30, ACHIEVEMENT_TYPE_NORMAL);
		achievements [3].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_03", "03", 40, ACHIEVEMENT_TYPE_NORMAL);
		achievements [4].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_04", "04", 51, ACHIEVEMENT_TYPE_NORMAL);
		achievements [5].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_05", "05", 51, ACHIEVEMENT_TYPE_MASTER);
		
		// UnlockMusicAchievement adds stage IDs to this offset: stage 1 maps to index 6, the first
		// music entry, and stage 4 maps to index 9.
		musicAchievementIdOffset = 5;
		
		//秘密実績
		achievements [6].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_06", "06", 1, ACHIEVEMENT_TYPE_MUSIC);
		achievements [7].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_07", "07", 1, ACHIEVEMENT_TYPE_MUSIC);
		achievements [8].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_08", "08", 1, ACHIEVEMENT_TYPE_MUSIC);
		achievements [9].SetUp("YOUR_ABROAD_ACHIEVEMENT_ID_09", "09", 1, ACHIEVEMENT_TYPE_MUSIC);
	}
	
	private void SetUpLeaderBoardJP()
	{
		leaderBoardKeys = new string[2]{
			"YOUR_JP_LEADERBOARD_ID_00",
			"YOUR_JP_LEADERBOARD_ID_01"
		};			
	}
	
	private void SetUpLeaderBoardAbroad()
	{
		leaderBoardKeys = new string[2]{
			"YOUR_ABROAD_LEADERBOARD_ID_00",
			"YOUR_ABROAD_LEADERBOARD_ID_01"
		};			
	}
	
	//---------------------------GooglePlayServiceの認証--------------------------
	public void Authenticate(onComplete callback)
	{
		// When inactive the method returns without calling callback, so callers waiting on it get
		// no answer.
		if(active==false)
		{
			//何かの事象によって初期化できていない
			return;
		}
		//GooglePlayServiceの認証IDを取得しなおす
		try
		{
			// On success, authenticated is set before CheckRemoteAchievementState runs, because
			// that path reports only while authenticated; checkedAuth is set after callback
			// returns.
			Social.localUser.Authenticate((bool success) => 
			                              {
				if(success == true)
				{
					authenticated = true;
					CheckRemoteAchievementState();
				}
				callback(success);
				checkedAuth = true;
			});
		}
		catch(System.Exception)
		{
			// A synchronous exception from the call is reported to callback as a failure and still
			// marks authentication as checked.
			callback(false);
			checkedAuth = true;
		}
	}
	
	//---------------------------実績ダイアログを表示する--------------------------
	public void ShowAchievemants()
	{
		if(!authenticated) return;
		Social.ShowAchievementsUI();
		DebugText("show achieve");
	}
	
	//---------------------------リーダーボードを表示する--------------------------
	public void ShowLeaderBoard()
	{
		if(!authenticated) return;
		
		Social.ShowLeaderboardUI();
		DebugText("show leaderboard");
	}
	
	//---------------------------ログアウトする--------------------------
	public void SignOut()
	{
		// Returns early when not signed in; the cast below relies on Activate in Awake having made
		// PlayGamesPlatform the active social platform.
		if(!authenticated) return;
		((PlayGamesPlatform)Social.Active).SignOut();
		authenticated = false;
		DebugText("not login");
	}
	
	public bool IsAuthenticated()
	{
		return authenticated;
	}
	
	public bool IsCheckedAuth()
	{
		return checkedAuth;
	}
	
	public bool IsActive()
	{
		return active;
	}
	
	/// <summary>
	/// The body is empty, so DebugText calls in this class produce no output.
	/// </summary>
	void DebugText(string str)
	{
	}
	
	//---------------------------実績の進捗を渡す--------------------------
	void SetAchievementProgress(int id, int progress)
	{
		// Out-of-range ids are ignored. Progress is saved locally first, so it is kept even when
		// signed out or when the report fails; only a successful report sets the _UnlockRemote
		// flag.
		if (id < 0 || achievements.Count <= id) return;

		string androidKey = achievements[id].key;
		achievements[id].Save(progress);

		if (authenticated)
		{
			Social.ReportProgress(androidKey, progress, (bool success) => {
				if (success)
				{
					DebugText("achievement progress succeeded");
					PlayerPrefs.SetInt(androidKey + "_UnlockRemote", 1);
					achievements[id].unlockedRemote = true;
				}
				else
				{
					DebugText("achievement progress failed");
				}
			});
		}
	}

	void UnlockAchievement (int id)
	{
		// Reports 100, the completed value on Unity's Social progress scale.
		SetAchievementProgress(id, 100);
	}
	
	//--------------------------クリアしたステージの数をカウントする--------------------------
	public void IncrementClearedStageCount()
	{
		clearedStageCount++;
		PlayerPrefs.SetInt(cscKey, clearedStageCount);
		CheckUnlockAchievement();
		Debug.Log("clearStage:" + clearedStageCount);
	}
	
	//--------------------------クリアしたスペシャルステージの数をカウントする--------------------------
	public void IncrementClearedSpecialStageCount()
	{
		clearedSpecialStageCount++;
		PlayerPrefs.SetInt(csscKey, clearedSpecialStageCount);
		CheckUnlockAchievement();
		Debug.Log("clearStageSpecial:" + clearedSpecialStageCount);
	}

	//---------------------------隠し実績を解除する--------------------------
	public void UnlockMusicAchievement(int stageId)
	{
		// Example: stageId 2 gives index 7. Index 5 (stageId 0) is the MASTER entry and is
		// rejected by the type check below, and a stageId of 5 or more falls past the end.
		int achievementId = stageId + musicAchievementIdOffset;
		if (achievementId >= achievements.Count) return;

		Achievement achievement = achievements[achievementId];
		if (achievement.type != ACHIEVEMENT_TYPE_MUSIC) return;
		UnlockAchievement(achievementId);
		achievements[achievementId].unlocked = true;
		PlayerPrefs.SetInt(achievements[achievementId].key + "_Unlock", 1);
	}
	
	//---------------------------スペシャルステージを全てクリアしたか--------------------------
	bool IsCompletedSpecialStage()
	{
		return specialStageNum <= clearedSpecialStageCount;
	}
	
	//---------------------------実績が解除されているかをチェックする--------------------------
	void CheckUnlockAchievement()
	{
		// Example: a clearedStageCount of 20 unlocks indices 0 and 1 (norma 5 and 20), while index
		// 5 needs 51 clears plus all special stages. Entries already unlocked are skipped, and
		// music entries are never touched here.
		for (int i = 0; i < achievements.Count; i++)
		{
			Achievement achievement = achievements[i];
			
			if (achievement.type == ACHIEVEMENT_TYPE_NORMAL)
			{
				if (!achievement.unlocked && achievement.norma <= clearedStageCount)
				{
					UnlockAchievement(i);
					achievements[i].unlocked = true;
					PlayerPrefs.SetInt(achievements[i].key + "_Unlock", 1);
				}
			}
			else if (achievement.type == ACHIEVEMENT_TYPE_MASTER)
			{
				if (!achievement.unlocked && achievement.norma <= clearedStageCount && IsCompletedSpecialStage())
				{
					UnlockAchievement(i);
					achievements[i].unlocked = true;
					PlayerPrefs.SetInt(achievements[i].key + "_Unlock", 1);
				}
			}
			
		}
	}
	
	
	//---------------------------スコアを渡す--------------------------
	public void PostLeaderBoardScore(int id, int score, onComplete callback = null)
	{
		if(!authenticated) return;
		// leaderBoardKeys holds two IDs, so only id 0 and 1 post a score; when not signed in or
		// out of range, callback is not called.
		if (id < 0 || leaderBoardKeys.Length <= id) return;

		string leaderBoardKey = leaderBoardKeys[id];
		Social.ReportScore(score, leaderBoardKey, (bool success) => {
			if (callback != null) callback(success);
		});	
	}
	
	//---------------------------割りと適当フラグ処理過ぎて分かんない--------------------------
	void CheckRemoteAchievementState()
	{
		// Re-reports entries unlocked locally but not yet confirmed by the service, such as those
		// unlocked while signed out.
		for (int i = 0; i < achievements.Count; i++)
		{
			Achievement achievement = achievements[i];
			if(!achievement.unlockedRemote && achievement.unlocked)
			{
				UnlockAchievement(i);
			}
		}
	} 
	
}
