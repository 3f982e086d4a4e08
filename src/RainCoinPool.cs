using UnityEngine;

/// <summary>
/// The coins that rain down; an inactive coin is free to fall again.
/// </summary>
public class RainCoinPool : MonoBehaviour
{
	public static RainCoinPool instance;
	public RainCoin[] coins;

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Returns a free coin, made active, or null while every coin is falling.
	/// </summary>
	public RainCoin Fetch_Element ()
	{
		for (int i = 0; i < coins.Length; i++) {
			if (!coins [i].gameObject.activeSelf) {
				coins [i].gameObject.SetActive (true);
				return coins [i];
			}
		}
		return null;
	}
}
