using UnityEngine;

public static class CameraExtensions  {
 
	/// <summary>
	/// This function calculates the bounds of the camera (includes position, i.e. center)
	/// Based on orthographic set to true, defines the bounds of the camera (width and height)
	/// </summary>
	public static Bounds OrthographicBounds(this Camera camera) {
		float screenAspect = (float)Screen.width / Screen.height;
		// orthographicSize is half the visible height, so size 5 gives a height of 10.
		float cameraHeight = camera.orthographicSize * 2;
		// Uses the screen aspect, not the camera rect; on 1920x1080 the width is 10 * 1.78 = 17.8.
		// Depth is zero.
		Bounds bounds = new Bounds(
			camera.transform.position,
			new Vector3(cameraHeight * screenAspect, cameraHeight, 0));
		return bounds;
	}

}
