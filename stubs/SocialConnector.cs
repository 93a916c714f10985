// Stand-in for SocialConnector, the native share plugin (the device's share sheet). There is no
// device here: Share writes what would go out to the log and keeps the last share, for tests.
using UnityEngine;

public static class SocialConnector {

	// The last share that went out, and how many went out.
	public static string LastText;
	public static string LastUrl;
	public static string LastTextureUrl;
	public static int ShareCount;

	public static void Share(string text, string url = null, string textureUrl = null) {
		LastText = text;
		LastUrl = url;
		LastTextureUrl = textureUrl;
		ShareCount++;
		Debug.Log("SocialConnector.Share: " + text + (url != null ? " " + url : "") + (textureUrl != null ? " [" + textureUrl + "]" : ""));
	}
}
