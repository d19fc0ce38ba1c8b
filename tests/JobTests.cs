/*
 * One xUnit fact per player task, each starting from the fresh state the Play constructor sets and
 * driving scenes through Player and Engine. Checks read positions, alphas, PlayerPrefs and the
 * number of printed lines that Said counts. Each wait is chosen to land just before or just after
 * a tween or timer ends, so changing an animation length means moving these waits. The log is
 * never cleared within a test, so Said counts keep growing across every scene a test loads.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing a player does, started as a player starts it.
/// </summary>
public class JobTests : Play {

	[Fact]
	public void FirstLaunchWritesDefaultsAsksMenuAdAndRaisesButtons () {
		// The prefs are empty here, so every value checked below is one the launch wrote itself.
		Player.Start();
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train1unlocked));
		foreach (string train in new[] { gameEnum.Train2unlocked, gameEnum.Train3unlocked, gameEnum.Train4unlocked, gameEnum.Train5unlocked }) Assert.Equal("false", PlayerPrefs.GetString(train));
		// GetInt returns 0 for a missing key too, so the stored line is checked to prove Money was
		// actually written as an int of 0.
		Assert.Contains(gameEnum.Money + "=int:0", PlayerPrefs.Lines());
		Assert.Equal(1, Said("ads: show MENU"));
		// Buttons begin off screen at y -5 and sit at -2.25 three seconds later; these two heights
		// mean hidden and shown for a page throughout these tests.
		Assert.Equal(-5, At("PlayBtn").y);
		Player.Wait(3);
		foreach (string button in new[] { "PlayBtn", "StoreBtn", "SettingBtn", "MoregamesBtn" }) Assert.Equal(-2.25f, At(button).y);

		// With the flag set, the menu opens on level select instead and leaves the main buttons
		// down.
		MenuPage.islevelcomplete = true;
		Menu();
		Assert.Equal(-5, At("PlayBtn").y);
		Assert.Equal(-2.25f, At("Home_Selectlevel").y);
	}

	[Fact]
	public void SettingsPageComesInAndHomeGoesBack () {
		Menu();
		Click("SettingBtn");
		Player.Wait(2.5f);
		Assert.Equal(-2.25f, At("Home_setting").y);
		Assert.Equal(-5, At("PlayBtn").y);
		Click("Home_setting");
		Player.Wait(3);
		Assert.Equal(-5, At("Home_setting").y);
		Assert.Equal(-2.25f, At("PlayBtn").y);
	}

	[Fact]
	public void LevelSelectShowsUnlockedLevelsSlidesAndGoesHome () {
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		MenuPage.islevelcomplete = true;
		Menu();
		for (int i = 1; i <= 10; i++) {
			// With LevelsUnlocked 3, levels 1 to 3 expect an active button and a disabled lock
			// sprite and collider, and levels 4 to 10 the reverse.
			Assert.Equal(i <= 3, Get("level" + i).activeSelf);
			Assert.Equal(i > 3, Get("Lock" + i).GetComponent<SpriteRenderer>().enabled);
			Assert.Equal(i > 3, Get("Lock" + i).GetComponent<BoxCollider>().enabled);
		}
		Click("Next_Selectlevel");
		Player.Wait(1.5f);
		// One Next press slides Levels from x 0 to -15 and moves the arrows to -6 and 10; Prew
		// reverses this, putting Next back at 6.
		Assert.Equal(-15, At("Levels").x);
		Assert.Equal(-6, At("Prew_Selectlevel").x);
		Assert.Equal(10, At("Next_Selectlevel").x);
		Click("Prew_Selectlevel");
		Player.Wait(1.5f);
		Assert.Equal(0, At("Levels").x);
		Assert.Equal(6, At("Next_Selectlevel").x);
		Click("Home_Selectlevel");
		Player.Wait(3);
		// Going home clears the flag, so a later menu start opens on the main buttons.
		Assert.False(MenuPage.islevelcomplete);
		Assert.Equal(-2.25f, At("PlayBtn").y);
	}

	[Fact]
	public void TrainPageStepsTrainsBuysOneAndOpensTheStore () {
		// 30000 covers the 25000 price of train 2 and leaves the 5000 checked after the purchase.
		PlayerPrefs.SetInt(gameEnum.Money, 30000);
		Menu();
		TrainPage("level1");
		Assert.Equal("30000", Get("Cash").guiText.text);
		Click("Next_Upgrade");
		Player.Wait(1);
		// Train 2 is still locked here, so its lock shows at full alpha, with the cost and Buy
		// shown in place of Play.
		Assert.Equal(1, Alpha("Lock2_train"));
		Assert.True(Get("Cost2_train").activeSelf && Get("Buy_Upgrade").activeSelf);
		Assert.False(Get("Play_Upgrade").activeSelf);
		Click("Buy_Upgrade");
		Player.Wait(1);
		Assert.Equal(5000, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train2unlocked));
		Assert.Equal("5000", Get("Cash").guiText.text);
		Assert.Equal(1, Alpha("Train2"));
		Assert.True(Get("Play_Upgrade").activeSelf);
		Click("Prew_Upgrade");
		Player.Wait(1);
		Assert.Equal(1, Alpha("Train1"));
		// Stepping back shows train 1 and fades train 2 to 0, so only the selected train is
		// visible.
		Assert.Equal(0, Alpha("Train2"));
		// The store comes in over the train page, its first button reaching x -4.1 and pushing
		// Play down to -5.
		Click("StoreBtn_Upgrade");
		Player.Wait(3);
		Assert.Equal(-4.1f, At("BuyBtn1").x);
		Assert.Equal(-5, At("Play_Upgrade").y);
		Click("Home_store");
		Player.Wait(3);
		// Home from the store ends on the menu, so the train page is opened again before its own
		// Home button is tested.
		TrainPage("level1");
		Click("Home_Upgrade");
		Player.Wait(3);
		Assert.Equal(-2.25f, At("PlayBtn").y);
	}

	[Fact]
	public void PlayLoadsTheLevelThroughLoading () {
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		Menu();
		TrainPage("level3");
		Click("Play_Upgrade");
		// Play first loads the Loading scene with the level name stored; one 0.1 s step later
		// LEVEL3 is loaded and currentlevel is read from it.
		Assert.Equal("LEVEL3", loading.levelname);
		Assert.Equal("Loading", Application.loadedLevelName);
		Player.Wait(0.1f);
		Assert.Equal("LEVEL3", Application.loadedLevelName);
		Assert.Equal(3, Leveltarget.currentlevel);
	}

	[Fact]
	public void StoreAsksTheBillingServiceAndAnUnpaidPurchaseFails () {
		Menu();
		Click("StoreBtn");
		Player.Wait(3);
		Assert.Equal(-1, At("BuyBtn2").y);
		string[] products = { "noads", "unlockalllevels", "unlockalltrains" };
		for (int i = 0; i < 3; i++) {
			// The query count is taken before each click, so the check below proves a new
			// inventory query after each failure. Each purchase line must end with a dot and the
			// product id.
			int queries = Said("billing: query inventory");
			Click("BuyBtn" + (i + 1));
			Assert.Equal(1, Said("billing: purchase ", "." + products[i]));
			Player.Wait(0.1f);
			// Failures accumulate across the loop: after the product at index i there are i + 1
			// failure lines in all.
			Assert.Equal(i + 1, Said("billing: purchase failed"));
			Assert.True(Said("billing: query inventory") > queries);
		}
		// No failed purchase grants its reward: no NoAds key, still one level, train 5 locked and
		// the first buy button not faded.
		Assert.False(PlayerPrefs.HasKey(gameEnum.NoAds));
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Train5unlocked));
		Assert.Equal(1, Alpha("BuyBtn1"));
		Click("Home_store");
		Player.Wait(3);
		Assert.Equal(-2.25f, At("PlayBtn").y);
	}

	[Fact]
	public void EveryMoreGamesButtonAsksTheAdsService () {
		Menu();
		Click("MoregamesBtn");
		Click("StoreBtn");
		Player.Wait(3);
		Click("More_store");
		Click("Home_store");
		Player.Wait(3);
		Click("PlayBtn");
		Player.Wait(2.5f);
		Click("More_Selectlevel");
		Click("level1");
		Player.Wait(2.5f);
		Click("More_Upgrade");
		// The four menu-side buttons are on the main menu, store, level select and train page, one
		// line each.
		Assert.Equal(4, Said("ads: more games"));

		Level(2);
		// This tap point pauses the level, as the pause test checks; the pause panel's button adds
		// the fifth line.
		Player.Tap(1214, 659);
		Player.Wait(1.5f);
		Click("PauseMoregames");
		Click("Close");
		// The crash brings up the fail popup, whose Moregames button makes the sixth line; the
		// results page makes the seventh.
		Player.Crash();
		Player.Wait(1);
		Click("Moregames");
		Assert.Equal(6, Said("ads: more games"));

		Complete(2, 0.5f);
		Click("MoreGamesBtn");
		Assert.Equal(7, Said("ads: more games"));
	}

	[Fact]
	public void LevelStartReadsTheNumberScalesPopupsAndHidesControlsForThreeSeconds () {
		// At half the default width, popup sizes come out halved, while PauseBg spans the full
		// 640.
		Screen.width = 640;
		Level(4);
		Assert.Equal(4, Leveltarget.currentlevel);
		Assert.Equal(50, Get("Close").guiTexture.pixelInset.width);
		Assert.Equal(25, Get("LcContinue").guiTexture.pixelInset.height);
		Assert.Equal(640, Get("PauseBg").guiTexture.pixelInset.width);
		// The controls are parked at x 10 and the controller texture is disabled until about three
		// seconds in: still hidden at 2.9 s, back at x 0 and enabled by 3.1 s.
		Assert.Equal(10, At("Controls").x);
		Assert.False(Get("Controller").guiTexture.enabled);
		Player.Wait(2.9f);
		Assert.Equal(10, At("Controllersetup").x);
		Player.Wait(0.2f);
		Assert.Equal(0, At("Controls").x);
		Assert.Equal(0, At("Controllersetup").x);
		Assert.True(Get("Controller").guiTexture.enabled);
	}

	[Fact]
	public void IntroCameraVisitsTheCampointsThenHandsOverToCamfollow () {
		Level(2);
		// The position is read before any time passes; from each campoint the camera is expected
		// to face this spot.
		Vector3 train = At("Train");
		// From 0.5 s the camera sits on Campoint1 and moves on one point per second; after the
		// third, camfollow takes over and Intro is switched off.
		Player.Wait(0.5f);
		for (int i = 1; i <= 3; i++) {
			Assert.Equal(At("Campoint" + i), At("Main Camera"));
			Vector3 look = (train - At("Campoint" + i)).normalized;
			Assert.Equal(look, Get("Main Camera").transform.forward);
			Assert.False(Get("Main Camera").GetComponent<camfollow>().enabled);
			Player.Wait(1);
		}
		Assert.True(Get("Main Camera").GetComponent<camfollow>().enabled);
		Assert.False(Get("Main Camera").GetComponent<Intro>().enabled);
	}

	[Fact]
	public void TrackTriggersOverrideTheViewAndMarkSubwayAndNearFinish () {
		Level(2);
		// Known values are set first so the override and its restore can be told apart.
		camfollow.camview = 7;
		camfollow.angle = 30;
		Player.Enter("Camtrigger");
		Assert.True(Camcheck.iscamcheck);
		// The trigger sets camview to 4 or 5, and the waits use that value as seconds, bracketing
		// the restore 0.1 s on either side; the restore gives back 7 but leaves angle at 0, not
		// 30.
		Assert.InRange(camfollow.camview, 4, 5);
		Player.Wait(camfollow.camview - 0.1f);
		Assert.NotEqual(7, camfollow.camview);
		Player.Wait(0.2f);
		Assert.Equal(7, camfollow.camview);
		Assert.Equal(0, camfollow.angle);
		Assert.False(Camcheck.iscamcheck);
		// The subway flag is set on entry and cleared on exit; near-finish stays false until its
		// own trigger.
		Player.Enter("Subwayenter");
		Assert.True(Camcheck.issubway);
		Player.Enter("Subwayexit");
		Assert.False(Camcheck.issubway);
		Assert.False(Camcheck.isnearfinish);
		Player.Enter("Nearfinish");
		Assert.True(Camcheck.isnearfinish);
	}

	[Fact]
	public void TutorialsFadeInSlowTimeAndHideOnATap () {
		Level(1);
		// At 4.6 s the level 1 hints are at half alpha and time runs normally; by 5.1 s time is
		// slowed to 0.1.
		Player.Wait(4.6f);
		foreach (string hint in new[] { "Speedlever", "Finger", "Brake", "Finger1" }) Assert.Equal(0.5f, Alpha(hint));
		Assert.Equal(1, Time.timeScale);
		Player.Wait(0.5f);
		Assert.Equal(0.1f, Time.timeScale);
		// Tapping a hint restores time scale 1, moves the hint off to x 100 and deactivates its
		// finger.
		Click("Brake");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, At("Brake").x);
		Assert.False(Get("Finger1").activeSelf);

		// Each reload tests another hint: Speedlever on level 1, which fades to 0 within 0.5 s,
		// then one hint each on levels 2 and 3.
		Level(1);
		Player.Wait(5.1f);
		Click("Speedlever");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Get("Finger").activeSelf);
		Player.Wait(0.5f);
		Assert.Equal(0, Alpha("Speedlever"));
		Assert.Equal(100, At("Speedlever").x);

		Level(2);
		Click("Turntrack");
		Player.Wait(0.5f);
		Assert.Equal(0, Alpha("Turntrack"));
		Assert.False(Get("Finger").activeSelf);

		Level(3);
		Click("Traintrack");
		Player.Wait(0.5f);
		Assert.Equal(0, Alpha("Traintrack"));
	}

	[Fact]
	public void TimerRunningOutFailsTheLevel () {
		Level(2);
		// The level 2 timer runs out between 49.5 and 50.7 s; this counts as a crash, enabling
		// Levelfail and saving isLevelFailed.
		Player.Wait(49.5f);
		Assert.False(crashcheck.iscrashed);
		Assert.False(Get("Levelfail").GetComponent<Levelfail>().enabled);
		Player.Wait(1.2f);
		Assert.True(crashcheck.iscrashed);
		Assert.True(Get("Levelfail").GetComponent<Levelfail>().enabled);
		Assert.Equal("true", PlayerPrefs.GetString("isLevelFailed"));
	}

	[Fact]
	public void PauseFreezesTimeAndItsButtonsCloseRestartAndGoHome () {
		Level(2);
		Player.Tap(1214, 659);
		Assert.True(Leveltarget.ispaused);
		// Pausing sets ispaused at once, but time freezes only between 0.9 and 1.1 s later, once
		// the panel is in: Close at y 0.55, background at full alpha, controls at x 10.
		Player.Wait(0.9f);
		Assert.Equal(1, Time.timeScale);
		Player.Wait(0.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.55f, At("Close").y);
		Assert.Equal(1, Alpha("PauseBg"));
		Assert.Equal(10, At("Controls").x);
		// Close restores time and unpauses immediately; the panel leaves within 0.5 s.
		Click("Close");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Leveltarget.ispaused);
		Player.Wait(0.5f);
		Assert.Equal(-1.5f, At("Close").y);
		Assert.Equal(0, Alpha("PauseBg"));
		// Closed before time freezes, the game keeps running.
		Player.Tap(1214, 659);
		Player.Wait(0.85f);
		Click("Close");
		Player.Wait(0.5f);
		Assert.Equal(1, Time.timeScale);

		Player.Tap(1214, 659);
		Player.Wait(1.5f);
		Click("PauseRestart");
		// Level(2) printed the first LEVEL2 scene line, so Restart's reload is the second.
		Assert.Equal(2, Said("scene: LEVEL2"));
		Assert.Equal(1, Time.timeScale);
		Player.Tap(1214, 659);
		Player.Wait(1.5f);
		Click("PauseHome");
		Assert.Equal("MenuPage", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FinishBrakesMovesGoodsAndShowsTheCompletePopup () {
		// Level 5 with train 2 gives a count of 2, so the first Finish entry only moves Goods to
		// Unload and the second completes the level.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 5);
		PlayerPrefs.SetString(gameEnum.Train2unlocked, "true");
		Menu();
		TrainPage("level5");
		Click("Next_Upgrade");
		Click("Play_Upgrade");
		Player.Wait(0.1f);
		Assert.Equal(2, Leveltarget.mee.count);
		Player.Enter("Finish");
		Assert.Equal(At("Unload"), At("Goods"));
		Assert.Equal("false", PlayerPrefs.GetString("isLevelCompleted"));
		Player.Enter("Finish");
		Assert.Equal("true", PlayerPrefs.GetString("isLevelCompleted"));
		Assert.True(Drag.Isbrake);
		// Completion comes between 7.9 and 8.1 s after the last entry, with the Rank5 texture for
		// level 5.
		Player.Wait(7.9f);
		Assert.False(Leveltarget.islevelcomplete);
		Player.Wait(0.2f);
		Assert.True(Leveltarget.islevelcomplete);
		Assert.Equal("rank/Rank5", Get("LcRank").guiTexture.texture.name);
		// Another 2.6 s brings the box to full alpha and Continue to y 0.04.
		Player.Wait(2.6f);
		Assert.Equal(1, Alpha("LcBox"));
		Assert.Equal(0.04f, At("LcContinue").y);
		Click("LcContinue");
		Assert.Equal("Levelcomplete", Application.loadedLevelName);
	}

	[Fact]
	public void CrashShowsTheFailPopupWhoseButtonsRestartAndGoHome () {
		Level(2);
		Player.Wait(3.5f);
		Player.Crash();
		// A crash parks the controls at once; Levelfail is enabled between 0.4 and 0.6 s, together
		// with the fail ad and the saved flag.
		Assert.Equal(10, At("Controls").x);
		Player.Wait(0.4f);
		Assert.False(Get("Levelfail").GetComponent<Levelfail>().enabled);
		Player.Wait(0.2f);
		Assert.Equal(1, Said("ads: show LEVEL_FAIL"));
		Assert.Equal("true", PlayerPrefs.GetString("isLevelFailed"));
		Assert.Equal(10, At("Left").x);
		Player.Wait(0.5f);
		// Half a second later the buttons are up, and the background is half transparent at the
		// 720 px screen height.
		Assert.Equal(0.11f, At("Home").y);
		Assert.Equal(0.3f, At("Restart").y);
		Assert.Equal(0.5f, Alpha("Bg"));
		Assert.Equal(720, Get("Bg").guiTexture.pixelInset.height);
		Click("Restart");
		// Level(2) printed the first LEVEL2 line, so the reload is the second.
		Assert.Equal(2, Said("scene: LEVEL2"));
		Player.Wait(0.1f);
		Player.Crash();
		Player.Wait(1);
		Click("Home");
		Assert.Equal("MenuPage", Application.loadedLevelName);
	}

	[Fact]
	public void ResultsPayTheTotalUnlockTheNextLevelAndLeadOn () {
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 2);
		// After 0.5 s, Levelscore 200 becomes Totalscore 500 (times 2.5), added to Money from 0;
		// LevelsUnlocked goes from 2 to 3 because level 2 was the highest.
		Complete(2, 0.5f);
		Assert.Equal(1, Said("ads: show LEVEL_COMPLETE"));
		Assert.Equal("200", Get("Levelscore").guiText.text);
		Assert.Equal("500", Get("Totalscore").guiText.text);
		Assert.Equal(500, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal(3, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(-2.25f, At("NextBtn").y);
		Click("RetryBtn");
		Assert.Equal("LEVEL2", Application.loadedLevelName);

		Complete(2, 0.5f);
		Click("HomeBtn");
		Player.Wait(3);
		Assert.Equal(-2.25f, At("PlayBtn").y);

		// Next from level 2 opens the menu on level select; from level 10, Next only clears the
		// flag.
		Complete(2, 0.5f);
		Click("NextBtn");
		Player.Wait(3);
		Assert.True(MenuPage.islevelcomplete);
		Assert.Equal(-2.25f, At("Home_Selectlevel").y);
		Complete(10, 0.5f);
		Click("NextBtn");
		Assert.False(MenuPage.islevelcomplete);
	}
}
