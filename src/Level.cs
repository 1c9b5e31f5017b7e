using UnityEngine;

/// <summary>
/// The level being played, and the stars and time of the run just played.
/// </summary>
public class Level
{
	public static int Number;
	public static int Stars;
	public static float timeTaken;
}
