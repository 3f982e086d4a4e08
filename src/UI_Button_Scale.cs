/*
 * Scales the button forward on press and back on release through the tween.
 */
using UnityEngine;

public class UI_Button_Scale : MonoBehaviour {

    public TweenScale ts;
    public float duration = 0.5f;
    private bool isForward = false;

	void Awake () {
	
	}

    void OnPress(bool isPressed)
    {
        ts.duration = duration;
        // isForward makes repeated press or release events of the same kind do nothing.
        if(isPressed && !this.isForward)
        {
            isForward = true;
            ts.PlayForward();
        }
        else if (!isPressed && isForward)
        {
            isForward = false;
            ts.PlayReverse();

        }
    }
	
}
