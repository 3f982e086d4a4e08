/*
 * Plays the example's GameScene through the GameTest helpers, with one test for each feature of
 * the game. Start unloads any earlier run, serves the shipped settings plus extra entries from a
 * file URL, builds the scene and plays one second. Each test then clicks, taps or plays more
 * frames and checks the game's statics, labels and objects. Obj returns the first object in
 * ScenePlayer.objects with the given name. The tests share static game state, so GameTest turns
 * off xUnit's parallel runs and Dispose unloads the scene before the next test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, played through the example's scene as a player would.
/// </summary>
public class GamePlayTests : GameTest
{
	[Fact]
	public void StartUpDownloadsSavesAndAppliesTheSettings ()
	{
		// Cores and memory are set before Start so the settings applied during its first second of
		// play see them, and Dispose puts the real figures back.
		SystemInfo.processorCount = 4;
		SystemInfo.systemMemorySize = 2000;
		// Each setting is three lines (name, "=", value) appended to the shipped file, and
		// Settings.txt in the data folder is expected to hold the downloaded copy.
		Start ("Set_PurchaseFactor\n=\n3\nandroid_Limit2_CAP\n=\n1\n");

		Assert.Contains ("Set_PurchaseFactor\n=\n3", File.ReadAllText (Path.Combine (dir, "Settings.txt")));
		Assert.Equal ("x3", Text ("lbl_tap_multiplier"));
		Assert.Equal (3, EncryptedPlayerPrefs.GetInt ("Set_PurchaseFactor", 0));
		Assert.Equal ("My_Level1", QualitySettings.names [QualitySettings.GetQualityLevel ()]);
		Assert.True (Obj ("MusicOn").activeSelf && !Obj ("MusicOff").activeSelf);
		Assert.False (AudioManager._instance.Background_AudioSource.mute || AudioManager._instance.Effect_AudioSource.mute);
	}

	[Fact]
	public void TapEarnsACoinAndRainsOne ()
	{
		// With no items owned, one tap is worth one coin, counted both in the total and toward the
		// level.
		Start ();
		Tap ();

		Assert.Equal (1, Inventory_Manager.coinCount);
		Assert.Equal (1, scene.inventory.levelCoinCount);
		Assert.Equal ("1", Text ("lbl_CoinCount"));
		Assert.Single (ScenePlayer.objects, o => o.name == "coin" && o.activeSelf);
		// Two seconds of frames are expected to be enough for the coin that the tap showed to go.
		ScenePlayer.Play (2f);
		Assert.DoesNotContain (ScenePlayer.objects, o => o.name == "coin" && o.activeSelf);
	}

	[Fact]
	public void ItemIsRefusedWithoutCoinsAndBoughtWithThem ()
	{
		Start ();
		Inventory_Manager.coinCount = 10;
		// Ten coins are refused and twenty are accepted with five left, so item1's first price is
		// 15, the same figure StartWithOneItem relies on.
		Click ("item1");
		Assert.Equal (0, scene.items [0].currentLevel);

		Inventory_Manager.coinCount = 20;
		Click ("item1");
		Assert.Equal (1, scene.items [0].currentLevel);
		Assert.Equal (0.5, Inventory_Manager.totalRate);
		Assert.Equal (1, Inventory_Manager.totalUnlocked);
		Assert.Equal (5, Inventory_Manager.coinCount);
		Assert.Equal ("Lv 1", Text ("item1_level"));
		Assert.Equal ("17.3", Text ("item1_price"));
		Assert.Equal (1, EncryptedPlayerPrefs.GetInt ("item1", 0));

		// Availability follows the coins over the next frames.
		ScenePlayer.Play (0.1f);
		// Five coins are left after the purchase, too few for the next price, and the lock shows;
		// with 100 coins it hides, so per-frame updates refresh it and the click does not.
		Assert.True (Obj ("item1_lock").activeSelf);
		Inventory_Manager.coinCount = 100;
		ScenePlayer.Play (0.1f);
		Assert.False (Obj ("item1_lock").activeSelf);
	}

	[Fact]
	public void OwnedItemsEarnEverySecondAndRain ()
	{
		StartWithOneItem ();
		ScenePlayer.Play (2f);

		// StartWithOneItem leaves 0 coins earning 0.5 a second, so two seconds give about one
		// coin; the range allows for frame timing.
		Assert.InRange (Inventory_Manager.coinCount, 0.95, 1.05);
		Assert.Contains (ScenePlayer.objects, o => o.name == "coin" && o.activeSelf);
	}

	[Fact]
	public void LevelRisesPastTheTarget ()
	{
		Start ();
		// 211 coins passes the level 1 target, so a single frame raises the level and resets the
		// level count to 0.
		scene.inventory.levelCoinCount = 211;
		ScenePlayer.Frame ();

		Assert.Equal (2, Inventory_Manager.currentLevel);
		Assert.Equal (0, scene.inventory.levelCoinCount);
		Assert.Equal ("Level 2", Text ("lbl_level"));
	}

	[Fact]
	public void OfflineBonusCountsUpAndIsCollected ()
	{
		StartWithOneItem ();
		// Restart quits, which saves the prefs, then writes sysString as 1000 seconds ago before
		// the next run reads it.
		Restart ("sysString", 1000);
		ScenePlayer.Play (0.5f);

		// 5% of 0.5 coins a second for 1000 seconds.
		Assert.True (Obj ("OfflineWindow").activeSelf);
		// A precision of one decimal allows for the moments that pass between writing the time and
		// reading it.
		Assert.Equal (25, scene.inventory.offline_Bonus.amount, 1);
		Assert.Equal ("25", Text ("lbl_amount"));
		double coins = Inventory_Manager.coinCount;
		Click ("collect");
		Assert.Equal (coins + scene.inventory.offline_Bonus.amount, Inventory_Manager.coinCount);
		Assert.False (Obj ("OfflineWindow").activeSelf);

		ScenePlayer.Play (1f);
		// This restart gives no time key, so only the second or so since the quit counts as time
		// away: too little for a bonus window.
		Restart ();
		Assert.False (Obj ("OfflineWindow").activeSelf);
	}

	[Fact]
	public void BoostersComeFromVideosAndCountDown ()
	{
		Start ();
		Click ("shop_boost");
		Click ("boost_tap");
		// The click is expected to start a reward video, and 1.1 seconds of play lets it finish
		// and grant the booster.
		Assert.True (Custom_Heyzap.isRewardADShowing);
		ScenePlayer.Play (1.1f);
		Tap ();
		// With the tap booster, one tap from zero coins gives 2 instead of 1.
		Assert.Equal (2, Inventory_Manager.coinCount);

		ScenePlayer.Play (10f);
		// 49s ten seconds later puts the booster at about 60 seconds from its grant; 50 seconds on
		// it has ended, the timer is -1 and the label shows the 60s on offer.
		Assert.Equal ("49s", Text ("tap_revenue_lbl"));
		ScenePlayer.Play (50f);
		Assert.Equal ("60s", Text ("tap_revenue_lbl"));
		Assert.Equal (-1, Inventory_Manager.tapRevenueTimer);

		Click ("boost_revenue");
		ScenePlayer.Play (1.1f);
		// The revenue booster is expected to last an hour, shown as hours, minutes and seconds.
		Assert.Equal ("00:59:59", Text ("double_revenue_lbl"));
		Assert.True (Obj ("lbl_x2_1").activeSelf);
	}

	[Fact]
	public void BoosterButtonsFollowVideoAvailability ()
	{
		Start ();
		Click ("shop_boost");
		Assert.True (Obj ("boost_tap").activeSelf && Obj ("boost_revenue").activeSelf);
		Click ("boost_tap");
		// While the tap booster's video plays, both booster buttons are hidden.
		Assert.False (Obj ("boost_tap").activeSelf || Obj ("boost_revenue").activeSelf);
		ScenePlayer.Play (1.1f);

		// While a video plays, an active booster keeps its button.
		Click ("boost_revenue");
		Assert.True (Obj ("boost_tap").activeSelf);
		Assert.False (Obj ("boost_revenue").activeSelf);
	}

	[Fact]
	public void ShopTabsFpsAndLevelFinish ()
	{
		Start ();
		Click ("shop_boost");
		Assert.True (Obj ("BoostScroll").activeSelf && !Obj ("ItemsScroll").activeSelf);
		// scene.Click returns a message rather than null when the named object is hidden;
		// GameTest.Click asserts null, so the message is checked here directly.
		Assert.Equal ("item1 is not on screen", scene.Click ("item1"));
		Click ("shop_items");
		Assert.True (Obj ("ItemsScroll").activeSelf && !Obj ("BoostScroll").activeSelf);

		Click ("fps");
		Assert.True (Obj ("FPS").activeSelf);
		Click ("fps");
		Assert.False (Obj ("FPS").activeSelf);

		Click ("level_finish");
		// From a start with no coins, finishing the level is expected to give 4.
		Assert.Equal (4, Inventory_Manager.coinCount);
	}

	[Fact]
	public void ClearProgressResetsPrefsAndItems ()
	{
		Start ();
		Inventory_Manager.coinCount = 100;
		Click ("item1");
		Click ("clear");

		// HasKey reads PlayerPrefs directly, so clearing is expected to remove the stored key as
		// well as the in-game values.
		Assert.False (PlayerPrefs.HasKey ("item1"));
		Assert.Equal (0, scene.items [0].currentLevel);
		Assert.Equal (0, Inventory_Manager.coinCount);
		Assert.Equal (0, Inventory_Manager.totalRate);
	}

	[Fact]
	public void ProgressAndTuningSurviveARestartWithoutTheServer ()
	{
		// The first run reads ADCount 6 from the served file; the second points at a localhost
		// port where nothing is expected to answer, so WWW gives empty bytes and the game must use
		// what it saved.
		Start ("ADCount\n=\n6\n");
		Inventory_Manager.coinCount = 100;
		Click ("item1");
		Tap ();
		ScenePlayer.Play (0.1f);
		ScenePlayer.Quit ();
		// ADCount is set to 5 before the restart, and Start does not reset it, so a 6 afterwards
		// can only come from saved data.
		GameData.ADCount = 5;
		Start ("", "http://localhost:9/Settings.txt");

		Assert.Equal (6, GameData.ADCount);
		Assert.Equal (1, scene.items [0].currentLevel);
		// 100 − 15 for item1 + a tap of just over 1 is about 86; the range allows for the little
		// earned at 0.5 a second while frames play.
		Assert.InRange (Inventory_Manager.coinCount, 86, 87);
		Assert.Equal ("Lv 1", Text ("item1_level"));
	}

	[Fact]
	public void StartGameResetsTheScore ()
	{
		Start ();
		GameData.currentScore = 7;
		GameData.normalHighScore = 12;
		// isStarted is cleared first, so a true after the click shows the game started after a
		// short delay.
		GameData.isStarted = false;
		Click ("play");

		Assert.Equal (0, GameData.currentScore);
		Assert.Equal ("0", Text ("lbl_Score"));
		Assert.Equal (12, GameData.scoretoBeat);
		Assert.False (Obj ("VideoEarnButton").activeSelf || Obj ("PrizeBtn").activeSelf);
		ScenePlayer.Play (0.05f);
		Assert.True (GameData.isStarted);
	}

	[Fact]
	public void DelayedAdIsSkippedForPremium ()
	{
		Start ();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		// The interstitial request is seen only as a console line, so output is captured; across
		// both calls, the second with Ach_Premium set, exactly one such line is expected.
		Console.SetOut (log);
		GameLogic._instance.ShowDealyAd ();
		GameData.Ach_Premium = 1;
		GameLogic._instance.ShowDealyAd ();
		GameData.Ach_Premium = 0;
		// Ach_Premium and the console are restored before the assertion, so a failed assertion
		// leaves neither changed for the next test.
		Console.SetOut (console);

		Assert.Single (log.ToString ().Split ('\n'), l => l.Contains ("interstitial"));
	}
}
