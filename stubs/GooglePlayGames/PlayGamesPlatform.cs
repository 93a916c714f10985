// Stand-in for the Google Play Games plugin (namespaces GooglePlayGames and
// GooglePlayGames.BasicApi): PlayGamesPlatform is a Social platform with no service behind it. It
// works as Unity's Local platform does (the user signs in at once, achievement progress and scores
// are kept in memory), and adds Activate, DebugLogEnabled and SignOut.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : Local, ISocialPlatform {

		// When set, each call is written to the log.
		public static bool DebugLogEnabled { get; set; }

		// Makes a new platform, signed out, the active Social platform.
		public static PlayGamesPlatform Activate() {
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			if (DebugLogEnabled) Debug.Log("PlayGamesPlatform: activated");
			return platform;
		}

		public void SignOut() {
			SignOutUser();
			Log("SignOut");
		}

		protected override void Log(string message) {
			if (DebugLogEnabled) Debug.Log("PlayGamesPlatform: " + message);
		}
	}
}

// Imported by the game but nothing of it is used; the namespace only has to exist.
namespace GooglePlayGames.BasicApi {
}
