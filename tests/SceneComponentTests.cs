/*
 * Drives single scene components (mesh colours, tweens, paths, placement, popups, camera bounds,
 * buttons, labels and the bridge) inside the example's scene. xUnit builds a new instance for each
 * test, so the constructor gives every test a fresh run that has already played one second. Tests
 * call component methods or click named objects, play more frames, and read vertex colours,
 * transforms or labels.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The scene components, driven in the example's scene as Unity or its editor would drive them.
/// </summary>
public class SceneComponentTests : GameTest
{
	public SceneComponentTests ()
	{
		Start ();
	}

	static Color[] Colors (string name)
	{
		// Reads the vertex colours of the named object's mesh, as its MeshFilter holds them.
		return Obj (name).GetComponent<MeshFilter> ().mesh.colors;
	}

	[Fact]
	public void GradientCopiesTheTopColourToEveryVertex ()
	{
		scene.gradient.DoApply ();
		// After DoApply, vertex 9 takes the top colour and vertex 0 stays white, until the
		// gradient click copies the top colour to all of them.
		Assert.Equal (new Color (1f, 0.416f, 0.655f), Colors ("Cube") [9]);
		Assert.Equal (Color.white, Colors ("Cube") [0]);

		Click ("gradient");
		Assert.All (Colors ("Cube"), c => Assert.Equal (new Color (1f, 0.416f, 0.655f), c));
	}

	[Fact]
	public void QuadColoursCornersChangesAndTweens ()
	{
		scene.quad.front.downRight = Color.black;
		scene.quad.DoApply ();
		// Setting only downRight to black makes it the first of the four colours.
		Assert.Equal (new[] { Color.black, Color.white, Color.white, Color.white }, Colors ("Quad"));

		scene.quad.ChangeColor (Color.black);
		scene.quad.TweenColor (Color.black, Color.white, 1f);
		ScenePlayer.Play (0.5f);
		// Halfway through the one-second tween, red is at 0.5, and after another 0.6 seconds every
		// corner is white.
		Assert.Equal (0.5f, Colors ("Quad") [3].r, 3);
		ScenePlayer.Play (0.6f);
		Assert.All (Colors ("Quad"), c => Assert.Equal (Color.white, c));

		scene.quad.TweenAlpha (1f, 0f, 1f);
		ScenePlayer.Play (1.1f);
		// The alpha fade leaves the colour white with alpha 0.
		Assert.Equal (new Color (1, 1, 1, 0), scene.quad.currentColor);
	}

	[Fact]
	public void RoundPathFollowsItsEllipse ()
	{
		// One second played at speed 1: the angle is one radian.
		Vector3 at = Obj ("RoundPath").transform.localPosition;
		// Position is 5 cos θ across and 1 + 10 sin θ up: an ellipse of radii 5 and 10 about (0,
		// 1).
		Assert.Equal (5 * Math.Cos (1), at.x, 3);
		Assert.Equal (1 + 10 * Math.Sin (1), at.y, 3);
	}

	[Fact]
	public void AutoPlacementFollowsTheOrientation ()
	{
		Assert.Equal (new Vector3 (0, 200, 0), scene.placement.transform.localPosition);
		Click ("landscape");
		// Landscape moves the object 300 right and turns it 90 degrees about z, whose quaternion z
		// is sin 45°, the square root of 0.5.
		Assert.Equal (new Vector3 (300, 0, 0), scene.placement.transform.localPosition);
		Assert.Equal (Math.Sqrt (0.5), scene.placement.transform.localRotation.z, 4);
	}

	[Fact]
	public void PopupIsGoneAfterItsTime ()
	{
		Assert.Contains (ScenePlayer.objects, o => o.name == "Popup");
		ScenePlayer.Play (1.1f);
		// The popup is destroyed by a timer due within 1.1 seconds.
		Assert.DoesNotContain (ScenePlayer.objects, o => o.name == "Popup");
	}

	[Fact]
	public void CameraBoundsFollowTheScreenAspect ()
	{
		Bounds bounds = Obj ("Camera").GetComponent<Camera> ().OrthographicBounds ();
		// The orthographic height is 10, and the width is 10 × 720 / 1280, which is 5.625.
		Assert.Equal (new Vector3 (10f * 720 / 1280, 10, 0), bounds.size);
	}

	[Fact]
	public void ButtonScalesUpWhilePressed ()
	{
		Obj ("ScaleButton").SendMessage ("OnPress", true);
		ScenePlayer.Play (0.6f);
		// After 0.6 seconds held down, the scale reaches 1.2, and 0.6 seconds after release it is
		// back to one.
		Assert.Equal (1.2f, Obj ("ScaleButton").transform.localScale.x, 4);
		Obj ("ScaleButton").SendMessage ("OnPress", false);
		ScenePlayer.Play (0.6f);
		Assert.Equal (Vector3.one, Obj ("ScaleButton").transform.localScale);
	}

	[Fact]
	public void ProductPriceShowsOnItsLabel ()
	{
		scene.removeAd.SetData (new Product ("$1.99"));
		Assert.Equal ("$1.99", Text ("RemoveAdPrice"));
	}

	[Fact]
	public void BridgeHasNoLanguageAndNoBundles ()
	{
		// Off the device, the bridge gives an empty language and no bundle is found.
		Assert.Equal ("", iOSBridge.GetLanguage ());
		Assert.False (iOSBridge.CheckBundle ("com.example.app"));
	}
}
