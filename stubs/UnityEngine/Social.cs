// Stand-in for Unity's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms): Social
// forwards to the active platform, which is Local (Unity's built-in local platform) until a plugin
// such as PlayGamesPlatform takes over. There is no service behind it: the local user signs in at
// once, and achievement progress and scores are kept in memory, where tests can read them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public static class Social {
		static ISocialPlatform active;

		// Setting null brings back a fresh Local platform on the next use.
		public static ISocialPlatform Active {
			get {
				if (active == null) active = new Local();
				return active;
			}
			set { active = value; }
		}

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		public static void ShowAchievementsUI() {
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI() {
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	// A user that signs in as soon as asked.
	public class LocalUser : ILocalUser {
		public bool authenticated { get; set; }

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			if (callback != null) callback(true);
		}
	}

	// The platform with no service: reports succeed while the user is signed in and are kept here.
	public class Local : ISocialPlatform {
		readonly LocalUser user = new LocalUser();

		// Last progress reported per achievement id, and last score reported per leaderboard id.
		public readonly Dictionary<string, double> Progress = new Dictionary<string, double>();
		public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

		public ILocalUser localUser {
			get { return user; }
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			bool ok = user.authenticated;
			if (ok) Progress[achievementID] = progress;
			Log("ReportProgress " + achievementID + " " + progress + (ok ? "" : " (not signed in)"));
			if (callback != null) callback(ok);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			bool ok = user.authenticated;
			if (ok) Scores[board] = score;
			Log("ReportScore " + board + " " + score + (ok ? "" : " (not signed in)"));
			if (callback != null) callback(ok);
		}

		public void ShowAchievementsUI() {
			Log("ShowAchievementsUI");
		}

		public void ShowLeaderboardUI() {
			Log("ShowLeaderboardUI");
		}

		// Signs the local user out.
		protected void SignOutUser() {
			user.authenticated = false;
		}

		protected virtual void Log(string message) {
			Debug.Log("Social: " + message);
		}
	}
}
