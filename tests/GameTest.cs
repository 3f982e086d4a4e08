using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scene on a saved-data folder of the test's own, with the shipped settings
/// (plus any extra entries) served from a file URL.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameScene scene;
	protected readonly string dir = Directory.CreateTempSubdirectory ("game").FullName;
	readonly int cores = SystemInfo.processorCount, memory = SystemInfo.systemMemorySize;

	protected void Start (string extraSettings = "", string url = null)
	{
		ScenePlayer.Unload ();
		Application.persistentDataPath = dir;
		string served = Path.Combine (dir, "served.txt");
		File.WriteAllText (served, File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "Settings.txt")) + extraSettings);
		Custom_ID.SettingPath_Android = url ?? new Uri (served).AbsoluteUri;
		GameData.MusicSetting = GameData.SoundSetting = GameData.GraphicsSetting = 1;
		Custom_Heyzap.isRewardADShowing = false;
		scene = new GameScene ();
		ScenePlayer.Play (1f);
	}

	// Quits and starts again; a time key given is set that long ago between the two.
	protected void Restart (string timeKey = null, double secondsAgo = 0)
	{
		ScenePlayer.Quit ();
		if (timeKey != null) {
			SetTimeAgo (timeKey, secondsAgo);
			PlayerPrefs.Save ();
		}
		Start ();
	}

	// A start with item1 bought, earning 0.5 coins a second.
	protected void StartWithOneItem ()
	{
		Start ();
		Inventory_Manager.coinCount = 15;
		Click ("item1");
	}

	// The app goes to the background and comes back as if it had been away that long.
	protected static void AwayFor (double seconds)
	{
		ScenePlayer.Pause (true);
		SetTimeAgo ("sysString", seconds);
		ScenePlayer.Pause (false);
	}

	protected static void Tap ()
	{
		Obj ("TapArea").SendMessage ("OnPress", true);
		Obj ("TapArea").SendMessage ("OnPress", false);
	}

	protected void Click (string name)
	{
		Assert.Null (scene.Click (name));
	}

	protected static GameObject Obj (string name)
	{
		return ScenePlayer.objects.First (o => o.name == name);
	}

	protected static string Text (string name)
	{
		return Obj (name).GetComponent<UILabel> ().text;
	}

	protected static void SetTimeAgo (string key, double seconds)
	{
		PlayerPrefs.SetString (key, DateTime.Now.AddSeconds (-seconds).ToBinary ().ToString ());
	}

	public void Dispose ()
	{
		ScenePlayer.Unload ();
		SystemInfo.processorCount = cores;
		SystemInfo.systemMemorySize = memory;
		Directory.Delete (dir, true);
	}
}
