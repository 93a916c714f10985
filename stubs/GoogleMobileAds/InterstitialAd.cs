// Stand-in for the Google Mobile Ads (AdMob) plugin, namespace GoogleMobileAds.Api: an interstitial
// ad with no ad server behind it. LoadAd answers AdFailedToLoad ("No fill") and nothing loads,
// unless a test sets InterstitialAd.TestFill; then LoadAd loads an ad, and Show on it raises
// AdOpened, AdClosing and AdClosed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	// The request's test devices and extras would go to the ad server; there is none here.
	public class AdRequest {

		public class Builder {

			public Builder AddTestDevice(string deviceId) {
				return this;
			}

			public Builder AddExtra(string key, string value) {
				return this;
			}

			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public class InterstitialAd {

		// Test-only switch: while true, LoadAd finds an ad (there is no ad server here). Off by
		// default; a test that sets it puts it back.
		public static bool TestFill;

		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		// Never raised: nobody can click an ad here.
#pragma warning disable 67
		public event EventHandler<EventArgs> AdLeftApplication;
#pragma warning restore 67

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void LoadAd(AdRequest request) {
			if (!TestFill) {
				loaded = false;
				Debug.Log("InterstitialAd " + adUnitId + ": no fill");
				if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
				return;
			}
			loaded = true;
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}

		// Shows a loaded ad, which the user closes at once; an ad is shown only once.
		public void Show() {
			if (!loaded) return;
			loaded = false;
			if (AdOpened != null) AdOpened(this, EventArgs.Empty);
			if (AdClosing != null) AdClosing(this, EventArgs.Empty);
			if (AdClosed != null) AdClosed(this, EventArgs.Empty);
		}

		// Releases the ad; it can no longer be shown.
		public void Destroy() {
			loaded = false;
		}
	}
}
