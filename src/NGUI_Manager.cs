/*
 * Holds the settings and gameplay buttons, the score label and two tweens, reachable through
 * _instance once Awake has run. SetData writes GameData.currentScore into the label and then has
 * Inventory_Manager set its own data. One tween replays the extra buttons from the start, and the
 * other runs the main menu tween backward.
 */
using UnityEngine;

public class NGUI_Manager : MonoBehaviour
{
	[System.Serializable]
	public class SETTING
	{
		public GameObject MusicOn;
		public GameObject MusicOff;
		public GameObject soundOn;
		public GameObject soundOff;
		public GameObject RemoveAd;
	}

	[System.Serializable]
	public class GAMEPLAY
	{
		public GameObject VideoEarnButton;
		public GameObject RewardButton;
		public GameObject CharacterUnlockButton;
		public GameObject PrizeBtn;
		public GameObject PrizeEarnBtn;
	}

	public static NGUI_Manager _instance;
	public SETTING setting;
	public GAMEPLAY gameplay;
	public UILabel lbl_Score;
	public TweenScale extraButtonTween;
	public TweenScale mainMenuTween;

	void Awake ()
	{
		_instance = this;
	}

	public void SetData ()
	{
		ScoreUpdate (GameData.currentScore);
		Inventory_Manager.instance.SetData ();
	}

	public void ScoreUpdate (int score)
	{
		lbl_Score.text = score.ToString ();
	}

	public void intitialExtraButtonTween ()
	{
		extraButtonTween.ResetToBeginning ();
		extraButtonTween.PlayForward ();
	}

	public void MainMenu_Play_Reverse_Click ()
	{
		mainMenuTween.PlayReverse ();
	}
}
