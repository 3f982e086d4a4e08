// Stand-in for NGUI (the UI kit): tweens. An enabled tween moves its factor toward its end by
// Time.deltaTime / duration each frame, applies the value, and disables itself at the end.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;
	bool forward = true;

	public void PlayForward ()
	{
		forward = true;
		enabled = true;
	}

	public void PlayReverse ()
	{
		forward = false;
		enabled = true;
	}

	public void ResetToBeginning ()
	{
		factor = forward ? 0f : 1f;
		Sample (factor);
	}

	protected void Update ()
	{
		factor = Math.Clamp (factor + (forward ? 1f : -1f) * Time.deltaTime / duration, 0f, 1f);
		Sample (factor);
		if (factor == (forward ? 1f : 0f)) {
			enabled = false;
		}
	}

	protected abstract void Sample (float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample (float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample (float factor)
	{
		GetComponent<UIWidget> ().alpha = from + (to - from) * factor;
	}
}
