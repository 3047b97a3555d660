/*
 * Checks the game's AdsManager through the lines the ad classes print. Each test empties Printed
 * before the call under test, so that only the call's own output is checked. The saved key
 * AD_TO_SHOW holds the rotation's turn, which Init reads.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : GameTest
{
	static void Init() => AdsManager.GetInstance().InitiateAds();

	string Show()
	{
		AdsManager.ShowAd();
		return Printed();
	}

	[Fact]
	public void AdsTakeTurnsAndWrapAfterFour()
	{
		PlayerPrefs.SetInt("AD_TO_SHOW", 0);
		Init();
		Printed();
		// From turn 0 the expected order is Unity, AdMob, Unity, Heyzap and then Chartboost, which
		// shows and caches the next one. The sixth show starts over with Unity and leaves turn 1
		// saved.
		var shown = Enumerable.Range(0, 6).Select(_ => Show()).ToArray();
		Assert.Contains("Unity Ads: video shown", shown[0]);
		Assert.Contains("AdMob: interstitial shown", shown[1]);
		Assert.Contains("Unity Ads: video shown", shown[2]);
		Assert.Contains("Heyzap: interstitial shown", shown[3]);
		Assert.Contains("Chartboost: interstitial shown at Default\nChartboost: interstitial cached", shown[4]);
		Assert.Contains("Unity Ads: video shown", shown[5]);
		Assert.Equal(1, PlayerPrefs.GetInt("AD_TO_SHOW", -1));
	}

	[Fact]
	public void TurnIsReadAtInitAndTheSecondUnityTurnWaitsForReady()
	{
		PlayerPrefs.SetInt("AD_TO_SHOW", 2);
		Init();
		// Turn 2 is a Unity turn, as shown[2] above proves. With no video ready, nothing is
		// expected to show, yet the turn still moves on to 3, Heyzap's.
		Advertisement.ready = false;
		Printed();
		Assert.DoesNotContain("Unity Ads", Show());
		Assert.Equal(3, PlayerPrefs.GetInt("AD_TO_SHOW", -1));
		Assert.Contains("Heyzap: interstitial shown", Show());
	}

	[Fact]
	public void BannersShowAndHide()
	{
		Init();
		Printed();
		AdsManager.ShowBannerAd();
		AdsManager.HideAdMobBanner();
		AdsManager.ShowBannerAd2();
		AdsManager.HideAdMobBanner2();
		Assert.Equal("AdMob: banner SmartBanner at Bottom shown\nAdMob: banner SmartBanner at Bottom hidden\nAdMob: banner MediumRectangle at Center shown\nAdMob: banner MediumRectangle at Center hidden\n", Printed());
	}

	[Fact]
	public void NothingIsShownWhenAdsAreDisabled()
	{
		Init();
		Printed();
		AdsManager.isEnabled = false;
		AdsManager.ShowBannerAd();
		AdsManager.ShowBannerAd2();
		Assert.Empty(Show());
		// Disabled ads never save a turn, so the read falls back to its -1 default.
		Assert.Equal(-1, PlayerPrefs.GetInt("AD_TO_SHOW", -1));
	}

	[Fact]
	public void RewardedAdRunsTheCallbackOfItsResult()
	{
		string result = null;
		void Reward(string zone) => AdsManager.ShowRewardAd(zone, () => result = "finished", () => result = "failed", () => result = "skipped");
		Assert.True(AdsManager.IsReady(""));
		Reward("");
		Assert.Equal("finished", result);
		Assert.Contains("zone default", Printed());
		Advertisement.result = ShowResult.Skipped;
		Reward("rewardedVideo");
		Assert.Equal("skipped", result);
		Assert.Contains("zone rewardedVideo", Printed());
		Advertisement.result = ShowResult.Failed;
		result = null;
		// The ad classes print a null zone as "default"; here only the failed result is checked.
		Reward(null);
		Assert.Equal("failed", result);
		Advertisement.result = ShowResult.Finished;
		Advertisement.ready = false;
		result = null;
		Printed();
		Reward("");
		Assert.Equal("failed", result);
		Assert.DoesNotContain("Unity Ads", Printed());
		// Null callbacks, with the ad both unready and ready: the test passes if neither call
		// throws.
		AdsManager.ShowRewardAd("", null, null, null);
		Advertisement.ready = true;
		AdsManager.ShowRewardAd("", null, null, null);
	}
}
