using UnityEngine;

public class EncryptedPlayerPrefs_KEYS : MonoBehaviour
{

	/// <summary>
	/// Keys must be set before GameData.Awake reads encrypted prefs, or those reads cannot decrypt.
	/// </summary>
	void Awake()
	{
		//Set your keys here! Please do this right!
		EncryptedPlayerPrefs.keys = new string[] {
			"KEY_PLACEHOLDER_1", 
			"KEY_PLACEHOLDER_2", 
			"KEY_PLACEHOLDER_3", 
			"KEY_PLACEHOLDER_4", 
			"KEY_PLACEHOLDER_5"
			};
	}
}
