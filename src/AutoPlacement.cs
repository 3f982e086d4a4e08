/*
 * Applies one of two preset local transforms, picked by the orientation field, at Start; calling
 * MakeTransformation again after changing that field reapplies the matching preset.
 */
using UnityEngine;

public class AutoPlacement : MonoBehaviour {

	public enum Orienation {
		Landscape,
		Portrait
	}


	public Orienation orienation;

	public Vector3 Landscape_Position;
	public Vector3 Landscape_Rotation;
	/// <summary>
	/// Scales default to one so an untouched preset leaves the object visible.
	/// </summary>
	public Vector3 Landscape_Scale = Vector3.one;

	public Vector3 Portrait_Position;
	public Vector3 Portrait_Rotation;
	public Vector3 Portrait_Scale = Vector3.one;

	// Use this for initialization
	void Start () {
		MakeTransformation();
	}

	public void MakeTransformation()
	{
		if (orienation == Orienation.Landscape) {
			transform.localPosition = Landscape_Position;
			// Rotation presets hold Euler angles in degrees.
			transform.localRotation = Quaternion.Euler(Landscape_Rotation);
			transform.localScale = Landscape_Scale;
		}
		if (orienation == Orienation.Portrait) {
			transform.localPosition = Portrait_Position;
			transform.localRotation = Quaternion.Euler(Portrait_Rotation);
			transform.localScale = Portrait_Scale;
		}
	}
}
