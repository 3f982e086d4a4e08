using UnityEngine;

/// <summary>
/// The tap-booster mark shown on each boosted tap.
/// </summary>
public class Mutliplier_Tween : MonoBehaviour
{
	public static Mutliplier_Tween _instance;
	public TweenScale ts;

	void Awake ()
	{
		_instance = this;
	}

	public void MakeTween ()
	{
		NGUITools.SetActiveSelf (ts.gameObject, true);
		ts.ResetToBeginning ();
		ts.PlayForward ();
	}

	public void DisableInstantly ()
	{
		NGUITools.SetActiveSelf (ts.gameObject, false);
	}
}
