using UnityEngine;

public class HUD
{
	// True while a finger is on the HUD's icons, so the camera stays still.
	public static bool IsHudIconsTouched;
}
