// Stand-in for the AdColony 2.x video ad plugin (global class AdColony): rewarded (V4VC) videos with
// no ad server behind them. No video is ever available unless a test sets AdColony.TestAvailable;
// then ShowV4VC "plays" a video of a zone given to Configure, which ends on the next frame with
// OnVideoFinished(true) and OnV4VCResult(true, RewardName, RewardAmount).
using System.Collections.Generic;
using UnityEngine;

public class AdColony {

	public delegate void VideoFinishedDelegate(bool ad_shown);
	public delegate void V4VCResultDelegate(bool success, string name, int amount);

	public static VideoFinishedDelegate OnVideoFinished;
	public static V4VCResultDelegate OnV4VCResult;

	// Test-only switch: while true, the configured zones have a video. Off by default; a test that
	// sets it puts it back.
	public static bool TestAvailable;

	// What a watched video grants (the currency a zone would be set up with on the ad server).
	public const string RewardName = "credits";
	public const int RewardAmount = 1;

	static readonly List<string> zones = new List<string>();

	public static void Configure(string app_version, string app_id, params string[] zone_ids) {
		zones.Clear();
		zones.AddRange(zone_ids);
		Debug.Log("AdColony: configured " + app_id + " " + app_version + " with " + zone_ids.Length + " zone(s)");
	}

	public static bool IsV4VCAvailable(string zone_id) {
		return TestAvailable && zones.Contains(zone_id);
	}

	// Starts the video; its results come on the next frame, as a real video ends after it plays.
	public static bool ShowV4VC(bool popup_result, string zone_id) {
		if (!IsV4VCAvailable(zone_id)) return false;
		GameObject player = new GameObject("AdColony video");
		Object.DontDestroyOnLoad(player);
		player.AddComponent<AdColonyVideo>();
		return true;
	}

	// Hidden component that ends the playing video on its first frame and removes itself.
	internal class AdColonyVideo : MonoBehaviour {
		void Update() {
			Destroy(gameObject);
			if (OnVideoFinished != null) OnVideoFinished(true);
			if (OnV4VCResult != null) OnV4VCResult(true, RewardName, RewardAmount);
		}
	}
}
