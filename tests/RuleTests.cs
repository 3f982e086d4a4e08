/*
 * Checks the rules under the game on a fresh run from GameTest for each test. It covers how
 * settings parse, the offset on stored values, quality bands, capped and negative offline time,
 * booster timers across restarts, level targets, tap value and number formats. Each rule is set up
 * through served settings, edited prefs, AwayFor or Restart, and the results are read from statics
 * and labels. Expected values are worked from the rates the tests set up: 0.5 coins a second from
 * item1 and 5% of it while away.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the game rests on: settings parse, saving, quality bands, offline and booster time,
/// levels, taps and number formats.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void SettingsSkipUnknownNamesAndStopAtANonInteger ()
	{
		// Unknown names are passed over and ADCount 9 is taken; the non-integer for ADSeconds ends
		// the parse, so ADVideoCount stays at 4 instead of the 8 that follows.
		Start ("Unknown\n=\n1\nADCount\n=\n9\nADSeconds\n=\nabc\nADVideoCount\n=\n8\n");

		Assert.Equal (9, GameData.ADCount);
		Assert.Equal (4, GameData.ADVideoCount);
		// Settings are not expected to be stored in PlayerPrefs under their own names.
		Assert.False (PlayerPrefs.HasKey ("ADCount"));
	}

	[Fact]
	public void SavedScoreAndCoinsCarryTheOffsetAndHandEditsReadAsDefault ()
	{
		Start ();
		GameData.normalHighScore = 100;
		GameData.WriteFastData ();
		// The stored high score carries an offset of 3, so 100 is saved as the string 103, and
		// Read_Achievement_Data takes the 3 off again.
		Assert.Equal ("103", EncryptedPlayerPrefs.GetString ("normalHighScore", null));
		GameData.Read_Achievement_Data ();
		Assert.Equal (100, GameData.normalHighScore);

		Inventory_Manager.coinCount = 500;
		ScenePlayer.Play (0.1f);
		ScenePlayer.Quit ();
		string file = Path.Combine (dir, "PlayerPrefs.txt");
		// The coinCount line is rewritten as a plain string of 900, keeping everything from its
		// first '|'; the loader is expected to reject this hand edit and read 0.
		File.WriteAllLines (file, File.ReadAllLines (file).Select (l => l.StartsWith ("coinCount\t") ? "coinCount\tstring\t900" + l.Substring (l.IndexOf ('|')) : l));
		Start ();
		Assert.Equal (0, Inventory_Manager.coinCount);
		Assert.Equal (100, GameData.normalHighScore);
	}

	/// <summary>
	/// Each row gives screen width, cores, memory in MB, graphics setting and expected level, and
	/// the height is half the width.
	/// </summary>
	[Theory]
	[InlineData (400, 4, 2000, 1, 0)]
	[InlineData (1280, 4, 2000, 1, 1)]
	[InlineData (1920, 4, 1000, 1, 2)]
	[InlineData (1280, 2, 2000, 1, 3)]
	[InlineData (2560, 4, 2000, 1, 2)]
	[InlineData (1280, 4, 2000, 0, 3)]
	public void QualityFollowsScreenDeviceAndSetting (int side, int cores, int memory, int graphics, int level)
	{
		Start ("android_Limit1_CAP\n=\n0\nandroid_Limit2_CAP\n=\n1\nandroid_LowestCap\n=\n3\n");
		Screen.width = side;
		Screen.height = side / 2;
		SystemInfo.processorCount = cores;
		SystemInfo.systemMemorySize = memory;
		GameData.GraphicsSetting = graphics;
		// Both values are reset first, so any level seen comes only from SetAndroidQuality.
		GameData.CustomQualityLevel = -1;
		QualitySettings.SetQualityLevel (-1);
		GameLogic._instance.SetAndroidQuality ();

		Assert.Equal (level, GameData.CustomQualityLevel);
		// Levels 0 to 2 are set on QualitySettings, while level 3 leaves it at -1.
		Assert.Equal (level < 3 ? level : -1, QualitySettings.GetQualityLevel ());
		// Only the 400-wide screen, under 450, expects a banner setting of 0.
		Assert.Equal (side < 450 ? 0 : 1, GameData.ADBanner);
	}

	[Fact]
	public void OfflineBonusIsCappedAtSixDaysAndNeedsTenCoins ()
	{
		StartWithOneItem ();
		// 100 seconds at 0.5 a second and 5% is 2.5 coins, under the ten needed, so no window
		// opens.
		AwayFor (100);
		Assert.False (Obj ("OfflineWindow").activeSelf);

		AwayFor (10 * 86400);
		Assert.True (Obj ("OfflineWindow").activeSelf);
		// Ten days are capped at six, 518400 seconds, which gives 12960 coins.
		Assert.Equal (0.5 * 518400 * 0.05, scene.inventory.offline_Bonus.amount, 3);
	}

	[Theory]
	[InlineData (100, 10)]
	[InlineData (50, 0)]
	public void ClockSetBackTakesCoinsButNotBelowZero (double coins, double left)
	{
		StartWithOneItem ();
		Inventory_Manager.coinCount = coins;
		// That makes 90 coins: from 100, 10 are left, and from 50 the count stops at 0; no window
		// shows.
		AwayFor (-3600);

		// 5% of 0.5 coins a second for the hour the clock went back.
		Assert.Equal (left, Inventory_Manager.coinCount, 1);
		Assert.False (Obj ("OfflineWindow").activeSelf);
	}

	[Fact]
	public void DoubledOfflineBonusOrLoadingIndicatorWithoutVideo ()
	{
		StartWithOneItem ();
		AwayFor (1000);
		ScenePlayer.Play (1.5f);

		// With no video ready, collect_x2 swaps the collect button for a loading indicator, and
		// both are back within 2.1 seconds.
		Custom_Heyzap.instance.isVideoReady = false;
		Click ("collect_x2");
		Assert.True (Obj ("LoadingIndicator").activeSelf);
		Assert.False (Obj ("collect").activeSelf);
		ScenePlayer.Play (2.1f);
		Assert.False (Obj ("LoadingIndicator").activeSelf);
		Assert.True (Obj ("collect").activeSelf);

		double coins = Inventory_Manager.coinCount;
		Click ("collect_x2");
		ScenePlayer.Play (2.5f);
		Assert.False (Obj ("OfflineWindow").activeSelf);
		// 1000 seconds away gives 25 coins, doubled to 50, plus up to 1.25 earned at 0.5 a second
		// over the 2.5 seconds played.
		Assert.InRange (Inventory_Manager.coinCount - coins, 50, 51.5);
	}

	[Fact]
	public void BoostersStackAndLoseTheTimeAwayOverARestart ()
	{
		Start ();
		Click ("shop_boost");
		Click ("boost_tap");
		ScenePlayer.Play (1.1f);
		Click ("boost_tap");
		ScenePlayer.Play (1.1f);
		// Two grants stack to about 120 seconds and make the booster count 2.
		Assert.InRange (Inventory_Manager.tapRevenueTimer, 120, 121);
		Assert.Equal (2, Inventory_Manager.current_tap_Booster);

		Restart ("sysString_booster", 30);
		// The 30 seconds away come off the timer, leaving about 90; the revenue booster was never
		// bought, so it stays at -1.
		Assert.InRange (Inventory_Manager.tapRevenueTimer, 89, 91);
		Assert.Equal (-1, Inventory_Manager.doubleRevenueTimer);

		// A clock set back an hour gives the booster no time back.
		Restart ("sysString_booster", -3600);
		// The lower bound allows for the frames played during this run and the two restarts.
		Assert.InRange (Inventory_Manager.tapRevenueTimer, 88, 91);

		Restart ("sysString_booster", 100);
		// 100 seconds away is more than the roughly 90 left, so the booster ends and its label is
		// back at 60s.
		Assert.Equal (-1, Inventory_Manager.tapRevenueTimer);
		Assert.Equal ("60s", Text ("tap_revenue_lbl"));
	}

	[Fact]
	public void EachLevelNeedsThreeAndAHalfTimesTheLast ()
	{
		Start ();
		scene.inventory.levelCoinCount = 211;
		ScenePlayer.Frame ();
		// The level count starts again from 0 after each rise, so 734 fails and 736 passes level
		// 2's target; that puts it near 3.5 × a first target of about 210, which is 735.
		scene.inventory.levelCoinCount = 734;
		ScenePlayer.Frame ();
		Assert.Equal (2, Inventory_Manager.currentLevel);
		scene.inventory.levelCoinCount = 736;
		ScenePlayer.Frame ();
		Assert.Equal (3, Inventory_Manager.currentLevel);
	}

	[Fact]
	public void TapIsWorthOnePlusFivePercentOfTheRate ()
	{
		Start ();
		Inventory_Manager.coinCount = 10000;
		for (int i = 0; i < 3; i++) {
			Click ("item3");
		}
		// Coins are set to zero after the purchases, so the count afterwards is the tap alone.
		Inventory_Manager.coinCount = 0;
		Tap ();
		// Three levels of item3 earn 96 a second: a tap gives 1 + 4.8.
		Assert.Equal (5.8, Inventory_Manager.coinCount, 4);
	}

	[Fact]
	public void NumbersFormatTheSameInEveryCulture ()
	{
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		// German culture writes a decimal comma, so a format that follows the thread culture would
		// fail here; the old culture is restored in finally.
		Thread.CurrentThread.CurrentCulture = new CultureInfo ("de-DE");
		try {
			Assert.Equal ("0.5", RDGlobal.FormatNumber (0.5));
			// FormatNumber_Bonus cuts off rather than rounds: 999.9 shows 999 and 999999 shows
			// 999.99K.
			Assert.Equal ("999", RDGlobal.FormatNumber_Bonus (999.9));
			Assert.Equal ("1K", RDGlobal.FormatNumber (1000));
			Assert.Equal ("1.15K", RDGlobal.FormatNumber_Bonus (1150));
			Assert.Equal ("999.99K", RDGlobal.FormatNumber_Bonus (999999));
			Assert.Equal ("3.4M", RDGlobal.FormatNumber (3400000));
			Assert.Equal ("1.25B", RDGlobal.FormatNumber (1.25e9));
			// 1e15 shows as 1000T, so T is expected to be the largest suffix; the comma format
			// drops the fraction.
			Assert.Equal ("1000T", RDGlobal.FormatNumber (1e15));
			Assert.Equal ("1,234,567", RDGlobal.FormatNumberWithComma (1234567.8));
			Assert.Equal ("0", RDGlobal.FormatNumberWithComma (0));
		}
		finally {
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}
}
