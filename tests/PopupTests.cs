/*
 * Tests the free-credits and info popups, the video-ad results, the review prompt, the
 * notifications scheduled on going to the background, and the no-ads purchase. Timers are seeded
 * as UTC times written with DateTime's default ToString, and On reads whether a named button is
 * interactable. Most checks read the console output captured by Play.Run, such as interstitial and
 * video messages and opened URLs.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupTests
{
	/// <summary>
	/// Negative hours give a time in the future; for example, Ago(-24) is a day ahead.
	/// </summary>
	static string Ago(double hours) { return DateTime.UtcNow.AddHours(-hours).ToString(); }

	static bool On(string name) { return GameObject.Find(name).GetComponent<Button>().interactable; }

	[Fact]
	public void FreeCreditsPayHourlyDailyAndVideoThenCountDown()
	{
		// All three timers ran out an hour ago, so every reward is available: 75 hourly, 250 daily
		// and 30 for a video, taking credit from 100 to 175, then 425, then 455.
		Game game = Play.Start("Credit=100", "hourly=" + Ago(1), "daily=" + Ago(1), "ad=" + Ago(1));
		Assert.Contains("Interstitial ad ran", Play.Run("click bt_free"));
		string screen = Play.Screen();
		Assert.Contains("popup_freecredits", screen);
		Assert.Contains("\"Get 75 Credits\"", screen);
		Play.Run("click Get 75 Credits");
		Assert.Equal("175", Play.Shown(game, "creditNumber"));
		Assert.Equal("175", Play.Shown(game, "creditNumber_free"));
		Assert.Equal("175", Play.Saved("Credit"));
		Assert.False(On("HourlyObject"));
		// The hourly button then counts down from four hours, the daily one from 24 hours and the
		// video one from under five minutes.
		Assert.Contains("\"03:59:5", Play.Screen());
		Play.Run("click Get 250 Credits");
		Assert.Equal("425", Play.Saved("Credit"));
		Assert.Contains("\"23:59:5", Play.Screen());
		Assert.Contains("Ad video rewardedVideo ran", Play.Run("click WATCH AD & GET 30"));
		Assert.Equal("455", Play.Shown(game, "creditNumber"));
		Assert.False(On("RewardAds"));
		Assert.Contains("\"Next ad in 04:5", Play.Screen());
		Play.Run("click bt_close");
		Assert.DoesNotContain("popup_freecredits", Play.Screen());
	}

	[Fact]
	public void SkippedOrFailedVideoPaysNothing()
	{
		Game game = Play.Start("Credit=100");
		// HandleShowResult is reached through SendMessage; neither a skipped nor a failed result
		// pays anything or locks the video button.
		GameObject.Find("GameObject").SendMessage("HandleShowResult", UnityEngine.Advertisements.ShowResult.Skipped);
		GameObject.Find("GameObject").SendMessage("HandleShowResult", UnityEngine.Advertisements.ShowResult.Failed);
		Assert.Equal("100", Play.Shown(game, "creditNumber"));
		Assert.True(On("RewardAds"));
	}

	[Fact]
	public void CountdownsBringTheButtonsBackAndTheFreeButtonBlinks()
	{
		// The hourly timer ends 1.5 s from now, the daily one a day ahead and the video one 0.05 h
		// (3 minutes) ahead, so at first nothing is free and the free button shows no fire cover.
		Play.Start("hourly=" + DateTime.UtcNow.AddSeconds(1.5).ToString(), "daily=" + Ago(-24), "ad=" + Ago(-0.05));
		Play.Run("click bt_free", "wait 0.5");
		string screen = Play.Screen();
		Assert.DoesNotContain("Cover: bt_free_fire", screen);
		Assert.False(On("HourlyObject"));
		// The sleep lets 2.1 s of clock time pass, so the 1.5 s hourly timer runs out.
		Thread.Sleep(2100);
		Play.Run("wait 0.5");
		Assert.True(On("HourlyObject"));
		Assert.False(On("DailyObject"));
		Assert.False(On("RewardAds"));
		Assert.Contains("Cover: bt_free_fire", Play.Screen());
		// The daily countdown text differs between the two dumps, so it is refreshed as time
		// passes.
		Assert.NotEqual(screen.Substring(screen.IndexOf("\"23:59:")), Play.Screen().Substring(Play.Screen().IndexOf("\"23:59:")));
	}

	[Fact]
	public void InfoPopupShowsAchievementsLeaderboardAndReview()
	{
		Play.Start();
		// Social's lists are static and filled in by hand here, so Achievements and Leaderboard
		// print exactly these entries.
		Social.achievements.Add(GPGSIds.achievement_7);
		Social.scores[GPGSIds.leaderboard] = 4321;
		Assert.Contains("Interstitial ad ran", Play.Run("click bt_setting"));
		Assert.Contains("popup_empty", Play.Screen());
		Assert.Contains(GPGSIds.achievement_7, Play.Run("click Achievements"));
		Assert.Contains("best 4321", Play.Run("click Leaderboard"));
		Assert.Contains("best 4321", Play.Run("click bt_leader"));
		Assert.Contains("OpenURL: market://details?id=", Play.Run("click Write Review"));
		Play.Run("click bt_close");
		Assert.DoesNotContain("popup_empty", Play.Screen());
	}

	[Fact]
	public void ReviewPromptAsksUntilTheReviewIsGiven()
	{
		Play.Start("SpinCount=60");
		Play.Run("click bt_setting");
		// The prompt depends on a draw made at closing, so the seed is set again just before each
		// close; with 60 spins, seed 14 brings the prompt up.
		UnityEngine.Random.InitState(14);
		Assert.Contains("Dialog: Review", Play.Run("click bt_close"));
		Play.Run("click Later");
		Assert.Null(Play.Saved("isReview"));
		Play.Run("click bt_setting");
		UnityEngine.Random.InitState(14);
		Play.Run("click bt_close");
		Assert.Contains("OpenURL: market://details?id=", Play.Run("click Review"));
		Assert.Equal("True", Play.Saved("isReview"));
		// A restart with isReview saved gives no dialog, even with the same seed.
		Play.Start("SpinCount=60", "isReview=True");
		Play.Run("click bt_free");
		UnityEngine.Random.InitState(14);
		Assert.DoesNotContain("Dialog", Play.Run("click bt_close"));
	}

	[Fact]
	public void BackgroundSchedulesNotificationsAndComingBackCancelsTheFreeOnes()
	{
		// Utilities.notifications is static and may hold entries from earlier tests, so it is
		// cleared first.
		Utilities.notifications.Clear();
		Play.Start();
		Play.Run("pause");
		// Pausing schedules ids 1 to 8 and 101 to 107; resuming removes 1 and 2 and keeps 3.
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 101, 102, 103, 104, 105, 106, 107 }, new System.Collections.Generic.SortedSet<int>(Utilities.notifications.Keys));
		Play.Run("resume");
		Assert.False(Utilities.notifications.ContainsKey(1));
		Assert.False(Utilities.notifications.ContainsKey(2));
		Assert.True(Utilities.notifications.ContainsKey(3));
	}

	[Fact]
	public void OnlyASuccessfulPurchaseOrRestoreTurnsInterstitialsOff()
	{
		Game game = Play.Start();
		// A failed or cancelled purchase and the restore of another product leave interstitials
		// on; only the restore or purchase of the noad product turns them off and saves isNoAD.
		game.ResultBuyItem("faileIAP");
		game.ResultBuyItem("cancelIAP");
		game.ResultRestoreItem("another.item");
		Assert.Contains("Interstitial ad ran", Play.Run("click bt_free", "click bt_close"));
		game.ResultRestoreItem("com.midalio.titan.iap.noad");
		Assert.DoesNotContain("Interstitial ad ran", Play.Run("click bt_setting", "click bt_close"));
		Assert.Equal("True", Play.Saved("isNoAD"));
		game = Play.Start();
		game.ResultBuyItem("noad");
		Assert.DoesNotContain("Interstitial ad ran", Play.Run("click bt_free"));
	}
}
