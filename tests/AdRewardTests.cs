/*
 * Tests the ad reward at stage select. The ad button shows a tip until an ad is ready. Its dialog
 * pays 100 points once and then starts a cooldown. The cooldown is saved in PlayerPrefs as Unix
 * seconds and still holds after the manager's object is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdRewardTests : StageSelectTest
{
	// OnTouchSpecials id of the ad button.
	const int adButton = 9;

	void Enter()
	{
		SaveProgress(0, 50, 0);
		BuildStageSelect();
		Host.Frame();
	}

	[Fact]
	public void TheAdButtonSaysComingSoonUntilAnAdIsReadyAndAWatchedAdPaysOnce()
	{
		Enter();
		specials.OnTouchSpecials(adButton);
		Assert.Equal("Coming soon", specialTips.text);
		Assert.False(adRewardDialog.gameObject.activeSelf);
		specials.TipsButton();

		UnityAdsManager.Instance.adAvailableForTest = true;
		specials.OnTouchSpecials(adButton);
		Assert.True(adRewardDialog.gameObject.activeSelf);
		Assert.Equal("×100", adRewardDialog.transform.Find("DialogText").GetComponent<Text>().text);
		adRewardDialog.OnTouchOk();
		Assert.False(adRewardDialog.gameObject.activeSelf);
		Host.Run(0.1f);
		// Starting from 50 points, the ×100 reward gives 150, and it is checked only after 0.1 s
		// of frames, so it need not land at the moment of OK.
		Assert.Equal(150, PlayerPrefs.GetInt("Upoint"));
		Assert.Equal("×150", upointText.text);

		specials.OnTouchSpecials(adButton);
		Assert.Equal("Coming soon", specialTips.text);
		Assert.False(adRewardDialog.gameObject.activeSelf);
	}

	[Fact]
	public void AnAdRewardStaysWhenASpecialOpensInTheSameVisit()
	{
		SaveProgress(0, 150, 0);
		BuildStageSelect();
		Host.Frame();
		UnityAdsManager.Instance.adAvailableForTest = true;
		specials.OnTouchSpecials(adButton);
		adRewardDialog.OnTouchOk();
		Host.Run(0.1f);

		specials.OnTouchSpecials(1);		// the slider tutorial, at 200
		specials.TipsButton();
		// The reward lifts 150 to 250, past the 200 in the comment above; the open count reaches 1
		// and the points stay at 250.
		Assert.Equal(1, PlayerPrefs.GetInt("SpecialStageOpenStateNum"));
		Assert.Equal(250, PlayerPrefs.GetInt("Upoint"));
	}

	[Fact]
	public void TheCooldownLastsHalfAnHourAndOutlivesARestart()
	{
		Enter();
		UnityAdsManager.Instance.adAvailableForTest = true;
		specials.OnTouchSpecials(adButton);
		adRewardDialog.OnTouchOk();
		Host.Run(0.1f);
		// The saved time is Unix seconds as a decimal string; five seconds of slack each way
		// covers time passing during the test.
		long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		long next = long.Parse(PlayerPrefs.GetString("ADCNextUpdate"));
		Assert.InRange(next - now, 30 * 60 - 5, 30 * 60 + 5);

		// Destroy takes effect at the end of the next frame, so the checks below run once the
		// manager's object is gone.
		UnityEngine.Object.Destroy(AdRewardManager.Instance.gameObject);
		Host.Frame();
		Assert.False(AdRewardManager.Instance.CanShowAd());
		Assert.Equal(105, AdRewardManager.Instance.GetGainPoint(0));
	}
}
