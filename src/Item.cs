using UnityEngine;

/// <summary>
/// An item of the shop. Its level is saved under the item's own name; each level costs 15% more
/// than the last and earns baseRate more per second.
/// </summary>
public class Item : MonoBehaviour
{
	public double basePrice;
	public double baseRate;
	public UILabel lbl_level;
	public UILabel lbl_price;
	public GameObject lockSpr;
	public int currentLevel;

	public double currentRate {
		get { return baseRate * currentLevel; }
	}

	void Awake ()
	{
		currentLevel = EncryptedPlayerPrefs.GetInt (name, 0);
	}

	double NextPrice ()
	{
		return basePrice * System.Math.Pow (1.15, currentLevel);
	}

	public void CheckAvailibility ()
	{
		NGUITools.SetActiveSelf (lockSpr, Inventory_Manager.coinCount < NextPrice ());
	}

	public void Refresh_GUI ()
	{
		lbl_level.text = "Lv " + currentLevel;
		lbl_price.text = RDGlobal.FormatNumber (NextPrice ());
	}

	public void ClearProgress ()
	{
		currentLevel = 0;
	}

	// NGUI sends OnClick to the button this item sits on.
	void OnClick ()
	{
		double price = NextPrice ();
		if (Inventory_Manager.coinCount < price) {
			return;
		}
		Inventory_Manager.coinCount -= price;
		currentLevel++;
		EncryptedPlayerPrefs.SetInt (name, currentLevel);

		Inventory_Manager.instance.GetTotalRate ();
		Inventory_Manager.instance.Calculate_TotalUnlocked ();
		Inventory_Manager.instance.Refresh_GUI_Single ();
		Inventory_Manager.instance.Refresh_GUI ();
		Inventory_Manager.instance.WriteData ();
	}
}
