/*
 * Holds the game's shared state in static fields and loads, downloads and saves it. Awake fills
 * the color tables and reads saved values from PlayerPrefs and EncryptedPlayerPrefs, using each
 * field's initializer as the default. Start counts the launch, starts the LoadSetting coroutine,
 * applies quality at once, and a quarter second later asks GameLogic to apply the settings to
 * audio and UI. LoadSetting downloads a settings text file, overwrites each field whose key it
 * finds, saves everything and reapplies settings and quality. Since every field is static, all
 * scripts share one set of values no matter which instance ran.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class GameData : MonoBehaviour 
{
	public static bool isReadytoplay = true;
	public enum CurrentScreen                                      
	{
		MainMenu,
		Setting,
		GamePlay,
		Helps,
		Character

	}
	public enum CurrentiOSDevice
	{
		iphone7,
		iphone6,
		iphone5S,
		iphone5,
		iphone4,
		ipad,
		ipadRatina
	}
	public static CurrentiOSDevice currentiOSDevice;
	public static CurrentScreen currentScreen;
	
	public static bool isAutoRestart   = false;
	public static bool isMusic   = true;
	public static bool isSound   = true;
	public static bool isInitalGame   = true;
	
	public static bool isinitStarted = false;	
	public static bool isStarted   = false;			
	public static bool isSplashOver   = false;			
	public static bool isExtratoShow   = false;			
	public static bool isScoreBeat   = false;			
	public static bool isPaused   = false;			
	
	public static Color[] shapeColors;
	
	/// <summary>
	/// Kept in memory as the real score; it is stored with an offset of 3 added, which
	/// Read_Achievement_Data removes again.
	/// </summary>
	public static int normalHighScore;
	/// <summary>
	/// Read from PlayerPrefs in Awake, raised by one in Start, and saved with the rest in
	/// Write_Achievement_Data, so it counts launches.
	/// </summary>
	public static int overallPlay_Count;
	public static int gameover_Count;
	public static int video_Count;
	public static int prize_Count;
	public static int BannerLife;
	public static int TutorialCount;
	public static int Number_OF_Rows = 7;
	public static int charoffset = 210;
	public static int CurrentVersion = 2;
	
	public static int currentColor;
	/// <summary>
	/// Chosen by GameLogic.SetAndroidQuality from the android limits below; MyCustomQualitySet only
	/// acts on 0, 1 or 2.
	/// </summary>
	public static int CustomQualityLevel = 1;
	
	public static int currentPrice = 5;
	
	public static int gameCenterHighScore;
	public static int scoretoBeat;

	public static int currentScore;
	public static int Current_iOSCAP;
	
	
	public static int Ach_Premium;
	public static int SurPrizeGift;

	public static int ADMethod;
	public static int Set_DeviceZoom;
	public static int Set_InHouseGameOverCount;
	public static int Set_FPSNumber;
	public static int Set_HeyzapNumber;
	public static int Set_AnalyticsNumber; 
	
	public static string LinkTestTemp = string.Empty;

	
	/// <summary>
	/// A value of 1 turns music on and any other value turns it off, as GameLogic.SetData reads it;
	/// SoundSetting follows the same rule.
	/// </summary>
	[HideInInspector]
	public static int MusicSetting = 1;
	public static int SoundSetting = 1;
	/// <summary>
	/// A value of 0 makes SetAndroidQuality use android_LowestCap whatever the screen or hardware.
	/// </summary>
	public static int GraphicsSetting = 1;
	
	/// <summary>
	/// SetAndroidQuality sets this to 0 on screens whose longer side is below android_Limit1.
	/// </summary>
	public static int ADBanner = 1;
	public static int ADCount = 5;
	public static int ADSeconds = 120;
	public static int ADVideoCount = 4;

	public static int Set_Speed1 = 100;
	public static int Set_Speed2 = 10;
	public static int Set_TrailEffect = 25;
	public static int Set_SurPrizePoint = 50;
	public static int Set_PrizeCount = 25;
	public static int Set_PrizePoint = 5;
	public static int Set_RewardPoint = 20;
	public static int Set_PurchaseFactor = 2;
	public static int Set_GlobalSpeed = 100;
	public static int Set_InGameCubeFrequency = 100;
	public static string RedirectLink1 = "http://lorvorix.com/";

	/// <summary>
	/// Ascending thresholds in pixels for the longer screen side; each one pairs with the _CAP
	/// value of the same number, and the settings file can replace any of them.
	/// </summary>
	public static int android_Limit1 = 450;
	public static int android_Limit2 = 1300;	
	public static int android_Limit3 = 2000;	
	
	public static int android_Limit1_CAP = 2;
	public static int android_Limit2_CAP = 2;	
	public static int android_Limit3_CAP = 2;	
	/// <summary>
	/// Used for weak hardware or a GraphicsSetting of 0; the default 3 matches none of the levels
	/// MyCustomQualitySet handles, so Unity's current quality level stays as it is.
	/// </summary>
	public static int android_LowestCap = 3;
	
	
	public static int iOS_ipadRatina_CAP;
	public static int iOS_ipad_CAP = 3;
	public static int iOS_iphone6_CAP;	
	public static int iOS_iphone7_CAP;	
	public static int isBelowiphone4;	
	public static int iOS_iphone4_CAP = 3;	
	public static int iOS_iphone5S_CAP = 2;	
	public static int iOS_iphone5_CAP = 2;	
		
	public static int targetBonusSequence = 7;

	public static float ADTimer;
	public static int Counter_AD;
	
	public static float FloorTime = 23.0f;
	public static int harderScore = 50;
	public static bool isOptimize_RingTweneScale;	
	public static bool isOptimize_RingExpandEffect;
	public static bool isOptimize_BonusScoreEffect;
	public static bool isOptimize_scoreTweenScale;
	public static int harderSetCount = 5;
	
	public static int DummyPillar = 0;
	public static int targetAdNumber;

	public static Color backGroundSkyColor;

	public static int coinCount;

	public static bool isTutorial;
	public static int flatCount;
	public static int cubeMoveCount;
	

	
	public static bool isoptimzation_particleDisabled;
	public static int matchingtestingNumber;
	
	
	public static Color[] RingColors;
	
	public static Color32[] BGColors;
	public static Color[] CloudColors;
	public static Color[] CloudColors_2;
	
	
	
	public static bool isMixed = true;
	public static float colorChangeTime = 20.0f;
	
	public static int flooringCubeIndex = -10;
	
	public static string[] FidgetColors;
	
	/// <summary>
	/// Kept as fields so the download and its local copy survive across the yields of LoadSetting.
	/// </summary>
	WWW www;		
	string path;
	
	/// <summary>
	/// Unity runs Awake on all objects before any Start, so saved values are already in these
	/// fields when Start here or in GameLogic uses them.
	/// </summary>
	void Awake()
	{
		// Six hex color strings, read by index 0 to 5.
		FidgetColors = new string[6];
		FidgetColors[0] = "32cafe";
		FidgetColors[1] = "ff5ed3";
		FidgetColors[2] = "24ebd7";
		FidgetColors[3] = "ebdf64";
		FidgetColors[4] = "da80eb";
		FidgetColors[5] = "e8ebf5";
		
		
		// Color takes floats from 0 to 1, so each byte value is divided by 255; for example
		// 106/255 gives about 0.416.
		shapeColors = new Color[4];
		shapeColors[0] = new Color (255.0f/255.0f,106.0f/255.0f,167.0f/255.0f);
		shapeColors[1] = new Color (30.0f/255.0f,188.0f/255.0f,162.0f/255.0f);
		shapeColors[2] = new Color (22.0f/255.0f,150.0f/255.0f,211.0f/255.0f);
		shapeColors[3] = new Color (214.0f/255.0f,117.0f/255.0f,218.0f/255.0f);	

		
		
		
		// Color32 takes bytes from 0 to 255 directly, so no division is needed here.
		BGColors = new Color32[]{new Color32(56,131,255,255), new Color32(246,72,147,255), new Color32(160,95,255,255), new Color32(0,217,219,255)};
		
		
		
		
		backGroundSkyColor = new Color(17.0f/255.0f,11.0f/255.0f,24.0f/255.0f);
		
		backGroundSkyColor = Color.black;
		
		
		// Runs last in Awake so saved values replace the field initializers before Start.
		Read_Achievement_Data();

	}
	
	/// <summary>
	/// Called by name through Invoke in Start, so the string there must match if this is renamed.
	/// </summary>
	void DealyStart()
	{
		GameLogic._instance.SetData();
	}		
	// Use this for initialization
	void Start () 
	{
		NGUI_Manager._instance.SetData();
		// The count was restored from PlayerPrefs in Awake; it is saved when LoadSetting reaches
		// Write_Achievement_Data.
		overallPlay_Count++;
		
		
		// The coroutine finishes frames later, after its download, so the quality calls below run
		// on saved or default limits and LoadSetting repeats them with the downloaded ones.
		StartCoroutine("LoadSetting");	
		// Gives the UI a quarter second before GameLogic.SetData sets the music, sound and
		// remove-ad buttons.
		Invoke("DealyStart",0.25f);	
		
		GameLogic._instance.SetAndroidQuality();
		GameLogic._instance.SetiOSQuality();
		
		
		
	}
	
	/// <summary>
	/// Downloads the settings file and reads it as groups of three lines: a key, a line that is
	/// skipped, and the value. Unknown lines are passed over one at a time, so the parser falls
	/// back into step on the next known key.
	/// </summary>
	IEnumerator LoadSetting ()
	{
		// Yielding the WWW pauses the coroutine until the download has finished.
		www = new WWW (Custom_ID.SettingPath_Android);		
		yield return www;
		
		// The download overwrites Settings.txt in persistentDataPath on every launch and is then
		// read back line by line.
		path = Path.Combine (Application.persistentDataPath, "Settings.txt");		
		File.WriteAllBytes (path, www.bytes);
		
		
		using StreamReader reader = new StreamReader (path);			
		// Each pass reads one line; a matching key consumes the two lines after it as well.
		while (!reader.EndOfStream) {
	     	string line = reader.ReadLine ();		

			// For example the lines "ADSeconds", any line, then "90" set ADSeconds to 90. A value
			// line that is not an integer makes int.Parse throw, which ends the coroutine before
			// anything below it runs.
			if (line == "ADSeconds") {
				reader.ReadLine();
				ADSeconds = int.Parse (reader.ReadLine ());	
			}

			else if (line == "ADMethod") {
				reader.ReadLine();
				ADMethod = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "ADVideoCount") {
				reader.ReadLine();
				ADVideoCount = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "ADCount") {
				reader.ReadLine();
				ADCount = int.Parse (reader.ReadLine ());	
			}

			
			
			else if (line == "Set_RewardPoint") {
				reader.ReadLine();
				Set_RewardPoint = int.Parse (reader.ReadLine ());	
			}
			
			
			else if (line == "Set_PrizePoint") {
				reader.ReadLine();
				Set_PrizePoint = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "Set_PrizeCount") {
				reader.ReadLine();
				Set_PrizeCount = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "Set_SurPrizePoint") {
				reader.ReadLine();
				Set_SurPrizePoint = int.Parse (reader.ReadLine ());	
			}
			

			else if (line == "Set_DeviceZoom") {
				reader.ReadLine();
				Set_DeviceZoom = int.Parse (reader.ReadLine ());	
			}
			else if (line == "Set_TrailEffect") {
				reader.ReadLine();
				Set_TrailEffect = int.Parse (reader.ReadLine ());	
			}

			else if (line == "Set_GlobalSpeed") {
				reader.ReadLine();
				Set_GlobalSpeed = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "Set_InGameCubeFrequency") {
				reader.ReadLine();
				Set_InGameCubeFrequency = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "Set_PurchaseFactor") {
				reader.ReadLine();
				Set_PurchaseFactor = int.Parse (reader.ReadLine ());	
			}
			

			
			else if (line == "ADBanner") {
				reader.ReadLine();
				ADBanner = int.Parse (reader.ReadLine ());	
			}

			else if (line == "android_Limit1") {
				reader.ReadLine();
				android_Limit1 = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "android_Limit2") {
				reader.ReadLine();
				android_Limit2 = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "android_Limit3") {
				reader.ReadLine();
				android_Limit3 = int.Parse (reader.ReadLine ());				
			}

			else if (line == "android_Limit1_CAP") {
				reader.ReadLine();
				android_Limit1_CAP = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "android_Limit2_CAP") {		
				reader.ReadLine();
				android_Limit2_CAP = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "android_Limit3_CAP") {
				reader.ReadLine();
				android_Limit3_CAP = int.Parse (reader.ReadLine ());				
			}


			else if (line == "android_LowestCap") {
				reader.ReadLine();
				android_LowestCap = int.Parse (reader.ReadLine ());				
			}
			
			else if (line == "LinkTestTemp") {
				// LinkTestTemp is taken as raw text and is not written by Write_Achievement_Data,
				// so it lasts only for this session; RedirectLink1 below is saved.
				reader.ReadLine();
				LinkTestTemp = reader.ReadLine ();				
			}
			
			else if (line == "RedirectLink1") {
				reader.ReadLine();
				RedirectLink1 = reader.ReadLine ();				
			}
			
			else if (line == "Set_Speed1") {
				reader.ReadLine();
				Set_Speed1 = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "Set_Speed2") {
				reader.ReadLine();
				Set_Speed2 = int.Parse (reader.ReadLine ());	
			}

			else if (line == "Set_FPSNumber") {
				reader.ReadLine();
				Set_FPSNumber = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "Set_HeyzapNumber") {
				reader.ReadLine();
				Set_HeyzapNumber = int.Parse (reader.ReadLine ());	
			}
			
			else if (line == "Set_AnalyticsNumber") {
				reader.ReadLine();
				Set_AnalyticsNumber = int.Parse (reader.ReadLine ());	
			}			
			
			else if (line == "Set_InHouseGameOverCount") {
				reader.ReadLine();
				Set_InHouseGameOverCount = int.Parse (reader.ReadLine ());	
			}		
		}
		
		// Saves the downloaded values so the next launch reads them in Awake even without a
		// download.
		Write_Achievement_Data();
				
		// Reapplies audio toggles and the remove-ad button from the values now in memory.
		GameLogic._instance.SetData();
		
		// Quality is worked out again because the android limits and caps may have come from the
		// file.
		GameLogic._instance.SetiOSQuality();
		GameLogic._instance.SetAndroidQuality();
		
		// Saves a second time to keep changes made by SetAndroidQuality, such as ADBanner set to 0
		// on small screens.
		Write_Achievement_Data();
		
		yield return 0;
	}
	
	/// <summary>
	/// Returns only these two flags to their start-of-game values; scores and counters are left
	/// alone.
	/// </summary>
	public static void ResetGameData()
	{
		isInitalGame = true;
		isExtratoShow = false;
	}
	
	
	/// <summary>
	/// Restores saved values into the static fields, passing each field's current value as the
	/// default so a key never saved keeps its initializer.
	/// </summary>
	public static void Read_Achievement_Data()
	{
		normalHighScore = EncryptedPlayerPrefs.GetInt ("normalHighScore",0);
		
		// Undoes the offset added in WriteFastData: a stored 15 gives 12. A missing key reads 0,
		// drops to -3 and is clamped to 0 below.
		normalHighScore -= 3;
		
		if(normalHighScore < 0)
		{
			normalHighScore = 0;	
		}
		
		coinCount = EncryptedPlayerPrefs.GetInt ("coinCount",0);
		
		coinCount -= 3;
		
		if(coinCount < 0)
		{
			coinCount = 0;	
		}
		
		// Stored as a plain PlayerPrefs string, matching the SetString in Write_Achievement_Data.
		RedirectLink1 = PlayerPrefs.GetString ("RedirectLink1", RedirectLink1);

		
		// Ach_Premium set to 1 hides the remove-ad button and skips ads in GameLogic.
		Ach_Premium = EncryptedPlayerPrefs.GetInt ("Ach_Premium",0);
		SurPrizeGift = EncryptedPlayerPrefs.GetInt ("SurPrizeGift",SurPrizeGift);
		
		MusicSetting = PlayerPrefs.GetInt ("MusicSetting",MusicSetting);
		SoundSetting = PlayerPrefs.GetInt ("SoundSetting",SoundSetting);
		GraphicsSetting = PlayerPrefs.GetInt ("GraphicsSetting",GraphicsSetting);
		BannerLife = PlayerPrefs.GetInt ("BannerLife",BannerLife);
		TutorialCount = PlayerPrefs.GetInt ("TutorialCount",TutorialCount);
		ADBanner = PlayerPrefs.GetInt ("ADBanner",ADBanner);
		ADSeconds = PlayerPrefs.GetInt ("ADSeconds",ADSeconds);	
		ADMethod = PlayerPrefs.GetInt ("ADMethod",ADMethod);
		
		
		ADVideoCount = PlayerPrefs.GetInt ("ADVideoCount",ADVideoCount);	
		ADCount = PlayerPrefs.GetInt ("ADCount",ADCount);
		
		Set_DeviceZoom = PlayerPrefs.GetInt ("Set_DeviceZoom",Set_DeviceZoom);	
		
		Set_TrailEffect = PlayerPrefs.GetInt ("Set_TrailEffect",Set_TrailEffect);
		
		// These reward and speed values sit in EncryptedPlayerPrefs; each key must be read from
		// the same store Write_Achievement_Data writes it to, or the saved value is never found.
		Set_RewardPoint =EncryptedPlayerPrefs.GetInt ("Set_RewardPoint",Set_RewardPoint);
		Set_PrizePoint = EncryptedPlayerPrefs.GetInt ("Set_PrizePoint",Set_PrizePoint);
		
		Set_PrizeCount = EncryptedPlayerPrefs.GetInt ("Set_PrizeCount",Set_PrizeCount);		
		Set_SurPrizePoint = EncryptedPlayerPrefs.GetInt ("Set_SurPrizePoint",Set_SurPrizePoint);
		
		Set_GlobalSpeed = EncryptedPlayerPrefs.GetInt ("Set_GlobalSpeed",Set_GlobalSpeed);
		
		Set_InGameCubeFrequency =EncryptedPlayerPrefs.GetInt ("Set_InGameCubeFrequency",Set_InGameCubeFrequency);	
		
		Set_PurchaseFactor =EncryptedPlayerPrefs.GetInt ("Set_PurchaseFactor", Set_PurchaseFactor);	
		
		Set_InHouseGameOverCount =EncryptedPlayerPrefs.GetInt ("Set_InHouseGameOverCount", Set_InHouseGameOverCount);	
		
		Set_Speed1 = EncryptedPlayerPrefs.GetInt ("Set_Speed1",Set_Speed1);
		Set_Speed2 = EncryptedPlayerPrefs.GetInt ("Set_Speed2",Set_Speed2);
		
		Set_FPSNumber = PlayerPrefs.GetInt ("Set_FPSNumber",Set_FPSNumber);
		Set_HeyzapNumber= PlayerPrefs.GetInt ("Set_HeyzapNumber",Set_HeyzapNumber);
		Set_AnalyticsNumber=PlayerPrefs.GetInt ("Set_AnalyticsNumber",Set_AnalyticsNumber);

		// Read here so the increment in Start adds to the saved count rather than to zero.
		overallPlay_Count = PlayerPrefs.GetInt ("overallPlay_Count",overallPlay_Count);

		android_Limit1 = PlayerPrefs.GetInt ("android_Limit1",android_Limit1);
		android_Limit2 = PlayerPrefs.GetInt ("android_Limit2",android_Limit2);
		android_Limit3 = PlayerPrefs.GetInt ("android_Limit3",android_Limit3);
		
		android_Limit1_CAP = PlayerPrefs.GetInt ("android_Limit1_CAP",android_Limit1_CAP);
		android_Limit2_CAP = PlayerPrefs.GetInt ("android_Limit2_CAP",android_Limit2_CAP);
		android_Limit3_CAP = PlayerPrefs.GetInt ("android_Limit3_CAP",android_Limit3_CAP);
		android_LowestCap = PlayerPrefs.GetInt ("android_LowestCap",android_LowestCap);
	

	}
	
	/// <summary>
	/// Saves every persisted field, each to the same store Read_Achievement_Data reads it from;
	/// score and coins go first, with their offset, through WriteFastData.
	/// </summary>
	public static void Write_Achievement_Data()
	{	
		WriteFastData();			
		
		EncryptedPlayerPrefs.SetInt ("Ach_Premium",Ach_Premium);
		EncryptedPlayerPrefs.SetInt ("SurPrizeGift",SurPrizeGift);
		PlayerPrefs.SetString ("RedirectLink1",RedirectLink1);
		
		PlayerPrefs.SetInt ("MusicSetting",MusicSetting);
		PlayerPrefs.SetInt ("SoundSetting",SoundSetting);
		PlayerPrefs.SetInt ("GraphicsSetting",GraphicsSetting);
		PlayerPrefs.SetInt ("BannerLife",BannerLife);
		PlayerPrefs.SetInt ("TutorialCount",TutorialCount);
	
		PlayerPrefs.SetInt ("ADSeconds",ADSeconds);	
		PlayerPrefs.SetInt ("ADBanner",ADBanner);
		PlayerPrefs.SetInt ("ADMethod",ADMethod);
		
		PlayerPrefs.SetInt ("ADVideoCount",ADVideoCount);	
		PlayerPrefs.SetInt ("ADCount",ADCount);	
		
		PlayerPrefs.SetInt ("overallPlay_Count",overallPlay_Count);
		
		PlayerPrefs.SetInt ("Set_DeviceZoom",Set_DeviceZoom);	
		PlayerPrefs.SetInt ("Set_TrailEffect",Set_TrailEffect);	
		
		EncryptedPlayerPrefs.SetInt ("Set_PrizePoint",Set_PrizePoint);
		EncryptedPlayerPrefs.SetInt ("Set_PrizeCount",Set_PrizeCount);
		EncryptedPlayerPrefs.SetInt ("Set_SurPrizePoint",Set_SurPrizePoint);
		
		EncryptedPlayerPrefs.SetInt ("Set_RewardPoint",Set_RewardPoint);

		EncryptedPlayerPrefs.SetInt ("Set_GlobalSpeed",Set_GlobalSpeed);
		EncryptedPlayerPrefs.SetInt ("Set_InGameCubeFrequency",Set_InGameCubeFrequency);		
		EncryptedPlayerPrefs.SetInt ("Set_PurchaseFactor",Set_PurchaseFactor);
		EncryptedPlayerPrefs.SetInt ("Set_InHouseGameOverCount",Set_InHouseGameOverCount);
		
		EncryptedPlayerPrefs.SetInt ("Set_Speed1",Set_Speed1);
		EncryptedPlayerPrefs.SetInt ("Set_Speed2",Set_Speed2);

		PlayerPrefs.SetInt ("Set_FPSNumber",Set_FPSNumber);
		PlayerPrefs.SetInt ("Set_HeyzapNumber",Set_HeyzapNumber);
		PlayerPrefs.SetInt ("Set_AnalyticsNumber",Set_AnalyticsNumber);
		
		PlayerPrefs.SetInt ("android_Limit1",android_Limit1);
		PlayerPrefs.SetInt ("android_Limit2",android_Limit2);
		PlayerPrefs.SetInt ("android_Limit3",android_Limit3);

		PlayerPrefs.SetInt ("android_Limit1_CAP",android_Limit1_CAP);
		PlayerPrefs.SetInt ("android_Limit2_CAP",android_Limit2_CAP);
		PlayerPrefs.SetInt ("android_Limit3_CAP",android_Limit3_CAP);
		PlayerPrefs.SetInt ("android_LowestCap",android_LowestCap);
	
	}
	
	/// <summary>
	/// Saves only score and coins, each with 3 added; a score of 12 is stored as 15, which
	/// Read_Achievement_Data turns back into 12.
	/// </summary>
	public static void WriteFastData()
	{
		EncryptedPlayerPrefs.SetInt ("normalHighScore",normalHighScore+3);
		EncryptedPlayerPrefs.SetInt ("coinCount",coinCount+3);
	}
}
