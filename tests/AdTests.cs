/*
 * Checks interstitial pacing. The log sent to Console.Error is captured, and the test counts how
 * often the opened handler appears in it. The error stream is restored in finally so that later
 * tests are not affected.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
	[Fact]
	public void TheInterstitialShowsOnlyAtEveryFifthCount()
	{
		InterstitialAd.TestFill = true;
		StringWriter log = new StringWriter();
		TextWriter console = Console.Error;
		Console.SetError(log);
		try {
			AdManager ads = AdManager.Instance;
			Func<int> shown = () => Regex.Matches(log.ToString(), "HandleInterstitialOpened").Count;
			for (int round = 1; round <= 2; round++) {
				for (int i = 0; i < 4; i++) {
					ads.CountUp();
					ads.ShowInterstitial();
				}
				// After the 4th and 9th counts the number shown is still 0 and 1. The 5th and 10th
				// counts each add a show.
				Assert.Equal(round - 1, shown());
				ads.CountUp();
				ads.ShowInterstitial();
				Assert.Equal(round, shown());
			}
		} finally {
			Console.SetError(console);
			InterstitialAd.TestFill = false;
		}
	}

	[Fact]
	public void AnAdManagerStartedWithAGamepadShowsTheInterstitialOnceEnabled()
	{
		InterstitialAd.TestFill = true;
		Input.SetJoystickNames("Gamepad");
		StringWriter log = new StringWriter();
		TextWriter console = Console.Error;
		Console.SetError(log);
		try {
			AdManager ads = AdManager.Instance;
			ads.SetEnabled(true);
			for (int i = 0; i < 5; i++) {
				ads.CountUp();
			}
			ads.ShowInterstitial();
			Assert.Contains("successfully show ad", log.ToString());
		} finally {
			Console.SetError(console);
			Input.SetJoystickNames();
			InterstitialAd.TestFill = false;
		}
	}
}
