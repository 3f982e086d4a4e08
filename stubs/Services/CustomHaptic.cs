// Stand-in for the haptic-feedback service: there is no device to vibrate; a trigger is logged.
using UnityEngine;

public class CustomHaptic
{
	public static CustomHaptic instance = new CustomHaptic ();

	public void Trigger_Medium ()
	{
		Debug.Log ("Haptic: medium");
	}
}
