// Stand-in for NGUI (the UI kit): the widgets the game's scripts use. ToString is what a player
// sees of each.
using System.Globalization;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";

	public override string ToString ()
	{
		return "\"" + text + "\"";
	}
}

public class UISprite : UIWidget
{
	public override string ToString ()
	{
		return "sprite";
	}
}

public class UITexture : UIWidget
{
	public float fillAmount = 1f;

	public override string ToString ()
	{
		return "fill " + fillAmount.ToString ("0.000", CultureInfo.InvariantCulture);
	}
}

public class UISlider : MonoBehaviour
{
	public float value;

	public override string ToString ()
	{
		return "slider " + value.ToString ("0.000", CultureInfo.InvariantCulture);
	}
}

public class UIScrollView : MonoBehaviour
{
	// Scrolls the content back to its start.
	public void ResetPosition ()
	{
		// This stub only zeroes the local position, unlike NGUI, which sets the drag amount from
		// the content pivot and the content's bounds.
		transform.localPosition = Vector3.zero;
	}
}

public static class NGUITools
{
	public static void SetActiveSelf (GameObject go, bool state)
	{
		go.SetActive (state);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate (GameObject go, bool state);

	public BoolDelegate onPress;

	void OnPress (bool isPressed)
	{
		if (onPress != null) {
			onPress (gameObject, isPressed);
		}
	}

	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener> ();
		if (listener == null) {
			listener = go.AddComponent<UIEventListener> ();
		}
		return listener;
	}
}
