// Stand-in for the push-notification service: no network; what it is told is only logged.
using UnityEngine;

public class Custom_PushNotification
{
	public static Custom_PushNotification instance = new Custom_PushNotification ();

	public void OnApplicationPause_Custom (bool status)
	{
		Debug.Log ("PushNotification: app " + (status ? "paused" : "resumed"));
	}
}
