/*
 * Drives the example scene through Program.Run and checks the orbit camera and the pause toggle:
 * drags and touches must circle the origin pivot at a fixed distance, and must stop while the HUD
 * flag is on or beyond the height band. Clicks must switch Time.timeScale only between 0 and 1.
 */
using UnityEngine;
using Xunit;
using N = System.Numerics;

public class CameraTests : SceneTest
{
	// The pivot stands at the origin.
	static Transform Orbit
	{
		get { return Camera.main.transform; }
	}

	[Fact]
	public void DragOrbitsThePivotUnlessTheHudIsTouched()
	{
		Run("drag 20 -8");
		N.Vector3 position = Orbit.position;
		Assert.NotEqual(new N.Vector3(0, 5, -20), position);
		Assert.Equal(20f, position.Length(), 3);
		// A dot of -1 means the camera's forward points straight from its position back to the
		// origin.
		Assert.Equal(-1f, N.Vector3.Dot(Orbit.rotation * new Vector3(0, 0, 1), N.Vector3.Normalize(position)), 3);

		Run("hud on");
		Run("drag 20 -8");
		Assert.Equal(position, (N.Vector3)Orbit.position);
	}

	[Fact]
	public void TouchOrbitsWithinTheHeightBand()
	{
		float distance = ((N.Vector3)Orbit.position).Length();
		Run("touch 10 4");
		Vector3 turned = Orbit.position;
		Assert.NotEqual(5f, turned.y);
		Assert.Equal(distance, ((N.Vector3)turned).Length(), 3);

		Run("touch 0 -100");
		Assert.Equal(turned, Orbit.position);
		Run("touch 0 100");
		Assert.Equal(turned, Orbit.position);

		Input.Touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 0) });
		Program.Frame();
		// Expects a 5-degree turn about y, matching 10 points times the 0.5 sensitivity that
		// StartScene sets.
		Assert.Equal(0f, N.Vector3.Distance(Quaternion.Euler(0, 5, 0) * turned, Orbit.position), 3);
	}

	[Fact]
	public void PauseToggleSwitchesOnlyBetweenZeroAndOne()
	{
		Run("click 250 250");
		Assert.Equal(0f, Time.timeScale);
		Run("click 250 250");
		Assert.Equal(1f, Time.timeScale);
		Time.timeScale = 0.5f;
		Run("click 250 250");
		Assert.Equal(0.5f, Time.timeScale);
	}
}
