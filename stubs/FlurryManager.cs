// Stand-in for FlurryManager, the wrapper of the Flurry analytics SDK: it writes each event to the log.
using UnityEngine;

/// <summary>
/// Sends analytics events.
/// </summary>
public static class FlurryManager {

	public static void logEvent(string eventName){
		Debug.Log("Flurry event: " + eventName);
	}
}
