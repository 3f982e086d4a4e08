// Stand-in for the Heyzap ads service: no network. Banners and interstitials are only logged; a
// rewarded video is ready as soon as it is fetched, plays for videoSeconds of game time, grants
// its reward by Inventory_Manager.rewardtype, and the next one is fetched, as the service does.
using UnityEngine;

public class Custom_Heyzap : MonoBehaviour
{
	static Custom_Heyzap _instance;
	public static bool isRewardADShowing;
	public bool isVideoReady;
	public float videoSeconds = 1f;

	// The service keeps an object of its own in the scene, made on first use.
	public static Custom_Heyzap instance {
		get {
			if (!_instance) {
				_instance = new GameObject ("Custom_Heyzap").AddComponent<Custom_Heyzap> ();
			}
			return _instance;
		}
	}

	public void StartSDK ()
	{
		Debug.Log ("Heyzap: SDK started");
	}

	public void ShowHeyZapBanner ()
	{
		Debug.Log ("Heyzap: banner shown");
	}

	public void ShowHeyZapInterstital ()
	{
		Debug.Log ("Heyzap: interstitial shown");
	}

	public void fetchHeyZapRewardedVideo ()
	{
		isVideoReady = true;
		Inventory_Manager.instance.callback_RewardAd_Available ();
	}

	public bool isHeyZapRewardedVideoAvaialble ()
	{
		return isVideoReady;
	}

	public void ShowHeyZapRewarededVideoAd_Multiplier_tap ()
	{
		ShowRewardedVideo (Inventory_Manager.REWARDAD_TYPE.MULTIPLIER_TAP);
	}

	public void ShowHeyZapRewarededVideoAd_Multiplier_revenue ()
	{
		ShowRewardedVideo (Inventory_Manager.REWARDAD_TYPE.MULTIPLIER_REVENUE);
	}

	public void ShowHeyZapRewarededVideoAd_Multiplier_offline ()
	{
		ShowRewardedVideo (Inventory_Manager.REWARDAD_TYPE.MULTIPLIER_OFFLINE);
	}

	void ShowRewardedVideo (Inventory_Manager.REWARDAD_TYPE type)
	{
		Debug.Log ("Heyzap: rewarded video playing");
		Inventory_Manager.rewardtype = type;
		isVideoReady = false;
		isRewardADShowing = true;
		Inventory_Manager.instance.callback_RewardAd_UnAvailable ();
		Invoke ("VideoFinished", videoSeconds);
	}

	void VideoFinished ()
	{
		isRewardADShowing = false;
		if (Inventory_Manager.rewardtype == Inventory_Manager.REWARDAD_TYPE.MULTIPLIER_TAP) {
			Inventory_Manager.instance.Give_tap_multiplier ();
		}
		else if (Inventory_Manager.rewardtype == Inventory_Manager.REWARDAD_TYPE.MULTIPLIER_REVENUE) {
			Inventory_Manager.instance.Give_double_multiplier ();
		}
		else {
			Inventory_Manager.instance.GiveDoubleAmount ();
		}
		fetchHeyZapRewardedVideo ();
	}
}
