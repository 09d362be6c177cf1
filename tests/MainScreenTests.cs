/*
 * Plays the main slot screen through Play: each test seeds saved prefs, clicks buttons by name,
 * advances game time, and compares Game's private fields, read by reflection, with the screen dump
 * and the saved prefs. Seeding Random right after Start fixes the draws, so each seed gives the
 * outcome a test needs: 12 a paying spin, 41 a bonus round and 237 a big win. The last test calls
 * getWin directly on hand-made reels to check the paytable.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class MainScreenTests
{
	/// <summary>
	/// Game time is stepped by 0.1 s up to 200 times, so at most 20 s, stopping as soon as done
	/// holds; the test fails if it still does not.
	/// </summary>
	static void WaitFor(System.Func<bool> done)
	{
		for (int i = 0; i < 200 && !done(); i++) Commands.Wait(0.1f);
		Assert.True(done());
	}

	[Fact]
	public void StartShowsTheSavedGame()
	{
		// Reel holds the strip index resting at the centre of each of the three reels, joined by
		// '|'. Each centre item must carry that index in its name and show the sprite of that
		// strip entry.
		Game game = Play.Start("Credit=123", "Bet=2", "Reel=5|10|31");
		string screen = Play.Screen();
		Assert.Equal("123", Play.Shown(game, "creditNumber"));
		Assert.Equal("2", Play.Shown(game, "betNumber"));
		Assert.Equal("0", Play.Shown(game, "winNumber"));
		Assert.DoesNotContain("popup_freecredits", screen);
		Assert.DoesNotContain("popup_empty", screen);
		int[][] strips = Play.Get<int[][]>(game, "reel");
		int[] saved = { 5, 10, 31 };
		for (int i = 0; i < 3; i++) {
			Assert.Equal(saved[i], Play.Centre("Reel_" + i).GetIndex());
			Assert.Contains("Reel_" + i + "_" + saved[i] + ": item_" + strips[i][saved[i]], screen);
		}
	}

	[Fact]
	public void SpinStopsOnTheDrawAndPaysIt()
	{
		Game game = Play.Start("Credit=100", "SpinCount=5");
		Random.InitState(12);
		Play.Run("click bt_bonus_y");
		Assert.Equal("99", Play.Shown(game, "creditNumber"));
		// Ten seconds of game time let all three reels stop. reel_item[i][1] is the middle row,
		// the item shown at each reel's centre.
		Play.Run("wait 10");
		int[] index = Play.Get<int[]>(game, "reel_index");
		int[][] items = Play.Get<int[][]>(game, "reel_item");
		int win = Play.Get<int>(game, "win");
		Assert.True(win > 0);
		for (int i = 0; i < 3; i++) {
			Assert.Equal(index[i], Play.Centre("Reel_" + i).GetIndex());
			Assert.Contains("Reel_" + i + "_" + index[i] + ": item_" + items[i][1], Play.Screen());
		}
		// The bet of 1 is taken at the click, so credit ends at 99 + win. SpinCount goes from 5 to
		// 6, and WinAll equals win because none was saved before.
		Assert.Equal("" + (99 + win), Play.Shown(game, "creditNumber"));
		Assert.Equal("" + win, Play.Shown(game, "winNumber"));
		Assert.Equal("" + (99 + win), Play.Saved("Credit"));
		Assert.Equal("6", Play.Saved("SpinCount"));
		Assert.Equal("" + win, Play.Saved("WinAll"));
		Assert.Equal(index[0] + "|" + index[1] + "|" + index[2], Play.Saved("Reel"));
		Play.Run("click bt_bonus_y");
		Assert.Equal("" + (98 + win), Play.Shown(game, "creditNumber"));
	}

	[Fact]
	public void BetOneGoesOneTwoOneAndWaitsForTheSpin()
	{
		Game game = Play.Start("Credit=100", "SpinCount=5");
		Play.Run("click bt_betone");
		Assert.Equal("2", Play.Shown(game, "betNumber"));
		// The second betone click goes from 2 to 1 and the spin takes 1. The betone click while
		// the reels turn leaves the bet at 1 instead of 2.
		Play.Run("click bt_betone", "click bt_bonus_y", "click bt_betone");
		Assert.Equal("1", Play.Shown(game, "betNumber"));
		Assert.Equal("99", Play.Shown(game, "creditNumber"));
	}

	[Fact]
	public void MaxBetBetsTwoOrTheCreditAndSpins()
	{
		Game game = Play.Start("Credit=100", "SpinCount=5");
		Play.Run("click bt_betmax");
		Assert.Equal("2", Play.Shown(game, "betNumber"));
		Assert.Equal("98", Play.Shown(game, "creditNumber"));
		// With one credit, the max bet shrinks to the credit left: bet 1, credit 0.
		game = Play.Start("Credit=1", "SpinCount=5");
		Play.Run("click bt_betmax");
		Assert.Equal("1", Play.Shown(game, "betNumber"));
		Assert.Equal("0", Play.Shown(game, "creditNumber"));
	}

	[Fact]
	public void TooFewCreditsOpenTheFreePopupInstead()
	{
		// Credit 1 is less than bet 2, so the click shows an interstitial and the free-credits
		// popup and starts no spin.
		Game game = Play.Start("Credit=1", "Bet=2", "SpinCount=5");
		Assert.Contains("Interstitial ad ran", Play.Run("click bt_bonus_y"));
		Assert.Equal("1", Play.Shown(game, "creditNumber"));
		Assert.Contains("popup_freecredits", Play.Screen());
		Assert.False(Play.Get<bool>(game, "isSpinning"));
	}

	[Fact]
	public void BonusRoundSpinsTheMultiplierAndCreditsTheWin()
	{
		Game game = Play.Start("Credit=100", "SpinCount=5");
		Random.InitState(41);
		Play.Run("click bt_bonus_y");
		WaitFor(() => Play.Get<bool>(game, "isBonusReadyToSpin"));
		Play.Run("wait 0.3");
		string screen = Play.Screen();
		Assert.Contains("\"BO,NUS\"", screen);
		Assert.Contains("txt_spinbonus", screen);
		Assert.Contains("BonusFrame: bonus_frame", screen);
		Assert.Contains("Cover: bt_bonus_r", screen);
		Assert.Equal("99", Play.Shown(game, "creditNumber"));
		int win = Play.Get<int>(game, "win");
		// bonus_index is already set while the bonus waits to spin, so the multiplier read here is
		// the one the bonus reel lands on below.
		int multiplier = Play.Get<int[]>(game, "bonus")[Play.Get<int>(game, "bonus_index")];
		Play.Run("click bt_bonus_y", "wait 0.3");
		Assert.DoesNotContain("Cover: bt_bonus_r", Play.Screen());
		WaitFor(() => !Play.Get<bool>(game, "isSpinning"));
		Assert.Contains("Bonus_" + Play.Get<int>(game, "bonus_index") + ": bonus_" + multiplier, Play.Screen());
		// win is read before the bonus spin and already equals twice the multiplier, yet credit
		// rises to 99 + win only once the bonus reel stops.
		Assert.Equal(2 * multiplier, win);
		Assert.Equal("" + (99 + win), Play.Shown(game, "creditNumber"));
		Assert.Contains(GPGSIds.achievement_10, Social.achievements);
		Play.Run("click bt_bonus_y");
		Assert.Equal("" + (98 + win), Play.Shown(game, "creditNumber"));
	}

	[Fact]
	public void BigWinLightsTheLineItemsAndCoversThenTheTextGoes()
	{
		Game game = Play.Start("Credit=5", "SpinCount=5");
		Random.InitState(237);
		Play.Run("click bt_bonus_y");
		WaitFor(() => Play.Screen().Contains("txt_unicorn"));
		string screen = Play.Screen();
		Assert.Contains("reel_cover_on", screen);
		Assert.Contains("Cover: item_", screen);
		// A dump line ends right after the name when alpha is 1, because the alpha note is added
		// only below 1. So line_0 is fully lit here, and it drops to 0.30 once the win text is
		// gone.
		Assert.Contains("line_0\n", screen);
		Assert.Contains(GPGSIds.achievement_bar2, Social.achievements);
		Play.Run("wait 3");
		screen = Play.Screen();
		Assert.DoesNotContain("txt_unicorn", screen);
		Assert.DoesNotContain("_on", screen);
		Assert.Contains("line_0 (alpha 0.30)", screen);
	}

	[Fact]
	public void PressingABlinkingButtonPausesItsBlinkingUntilRelease()
	{
		Game game = Play.Start("Credit=100");
		Play.Run("wait 0.3");
		Assert.Contains("Cover: bt_free_fire", Play.Screen());
		Blink blink = Play.Get<GameObject>(game, "freeCredit").GetComponent<Blink>();
		// Calling the handler directly stands for holding the button down; for the next 0.3 s of
		// game time the fire cover stays hidden.
		blink.OnPointerDown(new PointerEventData());
		Play.Run("wait 0.3");
		Assert.DoesNotContain("Cover: bt_free_fire", Play.Screen());
		blink.OnPointerUp(new PointerEventData());
		Play.Run("wait 0.3");
		Assert.Contains("Cover: bt_free_fire", Play.Screen());
		// Opening and closing the free popup and then spinning leave the free button blinking,
		// while the spin button's red cover is gone during the spin.
		Play.Run("click bt_free", "click bt_close", "click bt_bonus_y", "wait 0.3");
		Assert.Contains("Cover: bt_free_fire", Play.Screen());
		Assert.DoesNotContain("Cover: bt_bonus_r", Play.Screen());
	}

	[Fact]
	public void PaytablePaysEachLineByItsRow()
	{
		Game game = Play.Start();
		MethodInfo getWin = typeof(Game).GetMethod("getWin", BindingFlags.Instance | BindingFlags.NonPublic);
		// Each row gives the middle item of the three reels, the last argument to getWin, the
		// expected win and the expected first entry of win_type. For example, three 1s pay 6000 as
		// type 1, and 0 0 0 pays nothing with type 100.
		int[][] rows = {
			new[] { 1, 1, 1, 3, 6000, 1 }, new[] { 2, 1, 2, 3, 360, 2 }, new[] { 3, 3, 3, 3, 100, 3 }, new[] { 2, 3, 2, 3, 80, 4 },
			new[] { 4, 4, 1, 2, 120, 5 }, new[] { 5, 5, 5, 3, 40, 6 }, new[] { 6, 6, 6, 3, 20, 7 }, new[] { 7, 7, 7, 3, 20, 8 },
			new[] { 3, 4, 5, 3, 10, 9 }, new[] { 7, 0, 7, 3, 10, 10 }, new[] { 0, 7, 0, 3, 4, 11 },
			new[] { 0, 0, 0, 3, 0, 100 }, new[] { 2, 4, 6, 3, 0, 100 }, new[] { 7, 1, 0, 3, 12, 11 },
		};
		foreach (int[] row in rows) {
			// win is reset before each row because the result is read back from the field.
			typeof(Game).GetField("win", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, 0);
			int[][] reelItem = { new[] { 0, row[0], 0 }, new[] { 0, row[1], 0 }, new[] { 0, row[2], 0 } };
			// The payline_win checked after the loop is the one left by the last row, 7 1 0.
			getWin.Invoke(game, new object[] { reelItem, 1, 2, row[3] });
			Assert.Equal(row[4], Play.Get<int>(game, "win"));
			Assert.Equal(row[5], Play.Get<int[]>(game, "win_type")[0]);
		}
		// Of one or two cherries, only the cherries and wilds light.
		Assert.Equal(new[] { 1, 1, 0 }, Play.Get<int[][]>(game, "payline_win")[0]);
	}
}
