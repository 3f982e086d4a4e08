/*
 * Applies the shared GameData values to the running game: audio toggles with their setting
 * buttons, Unity's quality level from screen size and hardware, and each round's reset and start.
 * It registers itself as _instance in Awake, which GameData uses from Start and LoadSetting, so it
 * must be in the scene with GameData. SetData and SetAndroidQuality each run twice at launch,
 * before and after downloaded settings arrive, so both must stay repeatable.
 */
using System;
using UnityEngine;

public class GameLogic : MonoBehaviour 
{
void Awake()
	{
		// Awake runs before any Start, so GameData.Start finds this set.
		_instance = this;	
		Application.targetFrameRate = 60;
	}
	
	#region SetData for start up
	
	public void SetData()
	{
		NGUI_Manager._instance.SetData();
		
		
		// Both buttons are set on each call so exactly one of the pair shows.
		if(GameData.MusicSetting == 1)
		{
			GameData.isMusic = true;
			
			NGUITools.SetActiveSelf (NGUI_Manager._instance.setting.MusicOn, true);
			NGUITools.SetActiveSelf (NGUI_Manager._instance.setting.MusicOff, false);
		}
		else
		{
			GameData.isMusic = false;
			
			
			NGUITools.SetActiveSelf (NGUI_Manager._instance.setting.MusicOn, false);
			NGUITools.SetActiveSelf (NGUI_Manager._instance.setting.MusicOff, true);
		}
		
		AudioManager._instance.MusicChange();
		
		
		if(GameData.SoundSetting == 1)
		{
			GameData.isSound = true;
			
			
			NGUITools.SetActiveSelf (NGUI_Manager._instance.setting.soundOn, true);
			NGUITools.SetActiveSelf (NGUI_Manager._instance.setting.soundOff, false);
		}
		else
		{
			GameData.isSound = false;
			
			
			NGUITools.SetActiveSelf (NGUI_Manager._instance.setting.soundOn, false);
			NGUITools.SetActiveSelf (NGUI_Manager._instance.setting.soundOff, true);
		}
		
		AudioManager._instance.SoundChange();
		
			
		// The remove-ad button is only hidden here, never shown again.
		if(GameData.Ach_Premium == 1)
		{
			NGUITools.SetActiveSelf (NGUI_Manager._instance.setting.RemoveAd, false);		
		}		
		
		GetScoretoBeat();
	}
	
	public void SetiOSQuality()
	{
	}
	
		
	public void SetAndroidQuality()
	{
		int height = Screen.height;
		int width = Screen.width;
		
		// Using the longer side ignores orientation: 720x1280 gives 1280 either way.
		width = Mathf.Max(height, width);
		
		// Brackets are tested in order; with default limits 1280 lands in the second, giving
		// android_Limit2_CAP. A width of 2000 or more matches none and keeps the earlier level.
		if(width < GameData.android_Limit1)
		{
			Debug.Log("Inside Limite " + GameData.android_Limit1);
			GameData.CustomQualityLevel = GameData.android_Limit1_CAP;
			GameData.ADBanner=0;
		}
		else if(width < GameData.android_Limit2)
		{
			Debug.Log("Inside Limite " + GameData.android_Limit2);
			GameData.CustomQualityLevel = GameData.android_Limit2_CAP;
		}
		
		else if(width < GameData.android_Limit3)
		{
			Debug.Log("Inside Limite " + GameData.android_Limit3);
			GameData.CustomQualityLevel = GameData.android_Limit3_CAP;
		}
		
		
		
		// Weak hardware overrides the screen bracket.
		if(SystemInfo.processorCount <= 2 || SystemInfo.systemMemorySize <= 800)
		{
			GameData.CustomQualityLevel = GameData.android_LowestCap;
		}

		Debug.Log("Memory size is " + SystemInfo.systemMemorySize);
		
		Debug.Log("PCount is " + SystemInfo.processorCount);
		Debug.Log("width is " + width);
		
		
		// This cannot meet the rule above, since four cores and 1500 MB exclude two cores or 800
		// MB.
		if(SystemInfo.processorCount >= 4 && SystemInfo.systemMemorySize >= 1500&& width > 1600)
		{
			GameData.CustomQualityLevel = GameData.android_Limit3_CAP;
		}
		
		
		
		// Checked last so the player's choice wins.
		if(GameData.GraphicsSetting == 0)
		{
			GameData.CustomQualityLevel = GameData.android_LowestCap;
		}

		
		
		
		MyCustomQualitySet(false);
	}

	
	void MyCustomQualitySet(bool isTestQuality)
	{
		string[] names = QualitySettings.names;
		
		// Quality levels are found by name; if a name is missing, or the level is not 0, 1 or 2,
		// Unity's level is not changed.
		if(GameData.CustomQualityLevel == 0)
		{
			for(int i=0;i< names.Length;i++)
			{
				if(names[i] == "Simple")
				{
					QualitySettings.SetQualityLevel(i);
				}
			}

		}
		else if(GameData.CustomQualityLevel == 1)
		{
			for(int i=0;i < names.Length;i++)
			{
				if(names[i] == "My_Level1")
				{
					QualitySettings.SetQualityLevel(i);
				}
			}
			
		}	
		
		if(GameData.CustomQualityLevel == 2)
		{
			for(int i=0;i < names.Length;i++)
			{
				if(names[i] == "My_Level2")
				{
					QualitySettings.SetQualityLevel(i);
				}
			}
			
		}		
	}
	
	public void HideExtraButtons()
	{	
		NGUITools.SetActiveSelf (NGUI_Manager._instance.gameplay.VideoEarnButton, false);
		NGUITools.SetActiveSelf (NGUI_Manager._instance.gameplay.RewardButton, false);
		NGUITools.SetActiveSelf (NGUI_Manager._instance.gameplay.CharacterUnlockButton, false);
		
		NGUITools.SetActiveSelf (NGUI_Manager._instance.gameplay.PrizeBtn, false);
		NGUITools.SetActiveSelf (NGUI_Manager._instance.gameplay.PrizeEarnBtn, false);
	}
	
	#endregion
	
	#region StartGame
	
	public void StartGame()
	{
		HideExtraButtons();
		
		ResetData();

		// Only the first round waits 0.02 seconds before starting.
		if (GameData.gameover_Count != 0)
		{
			DelayStart();
		}
		else
		{
			Invoke("DelayStart",0.02f);
		}
	}
	
	public void DelayStart()
	{
		GameData.isStarted = true;
	
		AudioManager._instance.Background_AudioSource.pitch = 1.0f;
	}
	
	#endregion	
	
	#region private regions
	
	void ExtraButtoniTween()
	{
		NGUI_Manager._instance.intitialExtraButtonTween();	
	}	
	
	void MenuiTween()
	{
		NGUI_Manager._instance.MainMenu_Play_Reverse_Click();				
	}

	
	public void ResetData()
	{
		GameData.currentScore = 0;
		
		NGUI_Manager._instance.ScoreUpdate(GameData.currentScore);
		
		GetScoretoBeat();
	}
	
	public void GetScoretoBeat()
	{
		GameData.isScoreBeat = false;
		
		// The target is the saved best, so beating it means a new high score.
		GameData.scoretoBeat = GameData.normalHighScore;
	}
	
	public void ShowDealyAd()
	{
		// Premium players never get the interstitial.
		if (GameData.Ach_Premium == 1)
		{
			return;
		}
		
		Custom_Heyzap.instance.ShowHeyZapInterstital();
	}
	
	#endregion

	/// <summary>
	/// Set in Awake; if more than one instance exists, the last to wake wins.
	/// </summary>
	public static GameLogic _instance;
}
