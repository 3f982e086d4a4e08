using UnityEngine;

public class AutoDestruct : MonoBehaviour {

	public float DestroyTime = 1.0f;

	// Use this for initialization
	void Start () {
		// DestroyTime counts in seconds from Start, so a value of 0 removes the object at the end
		// of this frame.
		Destroy(gameObject, DestroyTime);
	}
}
