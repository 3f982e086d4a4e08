using UnityEngine;

/// <summary>
/// Shown while no rewarded video is ready. It asks for one, then after waitTime hides itself and
/// gives the offline window its buttons back.
/// </summary>
public class RewardAD_Loading : MonoBehaviour
{
	public static RewardAD_Loading instance;
	public GameObject indicator;
	public float waitTime = 2f;

	void Awake ()
	{
		instance = this;
	}

	public void ShowIndicator ()
	{
		NGUITools.SetActiveSelf (indicator, true);
		Custom_Heyzap.instance.fetchHeyZapRewardedVideo ();
		Invoke ("HideIndicator", waitTime);
	}

	void HideIndicator ()
	{
		NGUITools.SetActiveSelf (indicator, false);
		NGUITools.SetActiveSelf (Inventory_Manager.instance.offline_Bonus.collectBtn, true);
		NGUITools.SetActiveSelf (Inventory_Manager.instance.offline_Bonus.earnParent_Btn, true);
	}
}
