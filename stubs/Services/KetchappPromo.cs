// Stand-in for the cross-promotion service: no network; a request is only logged.
using UnityEngine;

public static class KetchappPromo
{
	public static void RequestKetchappPromo ()
	{
		Debug.Log ("Promo: requested");
	}
}
