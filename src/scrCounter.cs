/*
 * Shows "+" and the short form of an amount (1250 gives +1.25K), then replays its scale tween from
 * the start.
 */
using UnityEngine;

public class scrCounter : MonoBehaviour
{
	public UILabel lbl_amount;
	public TweenScale ts;

	public void DispalyAmount (double amount)
	{
		lbl_amount.text = "+" + RDGlobal.FormatNumber_Bonus (amount);
		ts.ResetToBeginning ();
		ts.PlayForward ();
	}
}
