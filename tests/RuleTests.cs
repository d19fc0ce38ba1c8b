/*
 * Covers the branches behind the player tasks: scaling at another width, score multipliers and
 * rounding, train prices and refusals, kept progress, and paid purchases coming back from the
 * inventory. It also covers cases where a tap, a lock or a late crash must change nothing. Every
 * test uses Play's helpers and starts from its fresh state.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : Play {

	[Fact]
	public void ResultButtonsKeepTheirSizeAt1280AndHalveAt640 () {
		// LEVEL2 is loaded first, and isLevelCompleted is set by hand before the results scene
		// opens.
		Level(2);
		PlayerPrefs.SetString("isLevelCompleted", "true");
		Engine.Load("Levelcomplete");
		Engine.Frame();
		// At width 1280 the box keeps 200x100; at 640 both sides halve to 100x50.
		Assert.Equal(200, Get("LevelscoreBg").guiTexture.pixelInset.width);
		Assert.Equal(100, Get("LevelscoreBg").guiTexture.pixelInset.height);
		Screen.width = 640;
		Engine.Load("Levelcomplete");
		Engine.Frame();
		Assert.Equal(100, Get("LevelscoreBg").guiTexture.pixelInset.width);
		Assert.Equal(50, Get("LevelscoreBg").guiTexture.pixelInset.height);
	}

	[Fact]
	public void ResultsDoubleWithLittleTimeLeftTruncateCoinsUnlockOnlyFromTheHighestAndSkipAFailedLevel () {
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 5);
		// Finishing after 30 s only doubles the score: 200 becomes 400. LevelsUnlocked stays 5
		// because level 2 is below the highest unlocked level.
		Complete(2, 30);
		Assert.Equal("400", Get("Totalscore").guiText.text);
		Assert.Equal(400, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));

		Level(3);
		// 101 times 2.5 shows as 252.5, but only 252 is added to Money: 400 + 252 = 652.
		Leveltarget.mee.Levelscore = 101;
		Finish(0.5f);
		Assert.Equal("252.5", Get("Totalscore").guiText.text);
		Assert.Equal(652, PlayerPrefs.GetInt(gameEnum.Money));

		Level(2);
		// A crashed level still reaches the results: the complete ad counts a third time, but the
		// total is empty, Next stays at -5, no money is added, and the log holds only the two
		// audio lines from the earlier results.
		Player.Crash();
		Player.Wait(1);
		Finish(0);
		Assert.Equal(3, Said("ads: show LEVEL_COMPLETE"));
		Assert.Equal("", Get("Totalscore").guiText.text);
		Assert.Equal(-5, At("NextBtn").y);
		Assert.Equal(652, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal(2, Said("audio:"));
	}

	[Fact]
	public void TrainPageSellsAtEachPriceAndRefusesTooLittleMoneyOrAnOwnedTrain () {
		PlayerPrefs.SetInt(gameEnum.Money, 250000);
		Menu();
		TrainPage("level1");
		// From 250000, trains 2 to 4 leave 100000, which is exactly the price of train 5.
		int[] prices = { 25000, 50000, 75000 };
		for (int t = 2; t <= 4; t++) {
			int money = PlayerPrefs.GetInt(gameEnum.Money);
			Click("Next_Upgrade");
			Click("Buy_Upgrade");
			Assert.Equal(money - prices[t - 2], PlayerPrefs.GetInt(gameEnum.Money));
			Assert.Equal("true", PlayerPrefs.GetString("Train" + t + "unlocked"));
		}
		Click("Next_Upgrade");
		// Owned meanwhile, as the store's inventory may make it.
		PlayerPrefs.SetString(gameEnum.Train5unlocked, "true");
		// An owned train takes no money, and NotEnoughMoney drops to about y 1, then returns to 10
		// after another 1.1 s.
		Click("Buy_Upgrade");
		Assert.Equal(100000, PlayerPrefs.GetInt(gameEnum.Money));
		Player.Wait(1.1f);
		Assert.Equal(1, At("NotEnoughMoney").y, 2);
		Player.Wait(1.1f);
		Assert.Equal(10, At("NotEnoughMoney").y);

		// One short of 100000 is refused; exactly 100000 buys the train and leaves 0.
		PlayerPrefs.SetString(gameEnum.Train5unlocked, "false");
		PlayerPrefs.SetInt(gameEnum.Money, 99999);
		Click("Buy_Upgrade");
		Assert.Equal(99999, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Train5unlocked));
		Player.Wait(1.1f);
		Assert.Equal(1, At("NotEnoughMoney").y, 2);

		PlayerPrefs.SetInt(gameEnum.Money, 100000);
		Click("Buy_Upgrade");
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train5unlocked));
	}

	[Fact]
	public void FirstLaunchKeepsSavedProgress () {
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 4);
		PlayerPrefs.SetInt(gameEnum.Money, 1234);
		PlayerPrefs.SetString(gameEnum.Train3unlocked, "true");
		Player.Start();
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(1234, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train3unlocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Train2unlocked));
		// Lock3_train is hidden because Train3 was saved as true, while Train2 is written with the
		// default false.
		Assert.False(Get("Lock3_train").activeSelf);
		Assert.True(Get("Lock2_train").activeSelf);
	}

	[Fact]
	public void PaidPurchasesSetTheirKeysFadeTheirButtonsAndComeBackFromTheInventory () {
		GoogleIAB.answerPaid = true;
		Menu();
		Click("StoreBtn");
		Player.Wait(3);
		for (int i = 1; i <= 3; i++) {
			Click("BuyBtn" + i);
			// A paid purchase fades its button to 0.2 within 0.6 s; unlocking all levels stores
			// 11.
			Player.Wait(0.6f);
			Assert.Equal(0.2f, Alpha("BuyBtn" + i));
		}
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Equal(11, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train5unlocked));

		// After clearing the prefs and relaunching, the inventory answer restores every key and
		// faded button within 0.6 s.
		PlayerPrefs.DeleteAll();
		Player.Start();
		Player.Wait(0.6f);
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Equal(11, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		foreach (string train in new[] { gameEnum.Train2unlocked, gameEnum.Train3unlocked, gameEnum.Train4unlocked, gameEnum.Train5unlocked }) Assert.Equal("true", PlayerPrefs.GetString(train));
		for (int i = 1; i <= 3; i++) Assert.Equal(0.2f, Alpha("BuyBtn" + i));
	}

	[Fact]
	public void LockedLevelDoesNothingSlowTimeIgnoresPauseAndACrashAfterTheFinishKeepsTheLevelCompleted () {
		Menu();
		Click("PlayBtn");
		Player.Wait(2.5f);
		// The lock takes the click but opens no train page, so level select stays up.
		Click("Lock2");
		Player.Wait(2.5f);
		Assert.Equal(-5, At("Play_Upgrade").y);
		Assert.Equal(-2.25f, At("Home_Selectlevel").y);

		Level(2);
		// A crash after the finish still enables Levelfail but saves isLevelFailed as false and
		// leaves Home at -1.5, so the popup stays down.
		Player.Enter("Finish");
		Player.Crash();
		Player.Wait(1);
		Assert.True(Get("Levelfail").GetComponent<Levelfail>().enabled);
		Assert.Equal("false", PlayerPrefs.GetString("isLevelFailed"));
		Assert.Equal(-1.5f, At("Home").y);

		Level(1);
		// At 5.1 s level 1 is in tutorial slow time, where the pause tap is ignored.
		Player.Wait(5.1f);
		Player.Tap(1214, 659);
		Assert.False(Leveltarget.ispaused);
		Player.Wait(1);
		Assert.Equal(0, Alpha("PauseBg"));
	}
}
