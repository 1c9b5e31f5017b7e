using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs under a key per level.
/// </summary>
public class Game
{
	public static bool IsSoundOn = true;
	public static int VideoAdCounter = 2;
	
	public static int GetLevelScore(int level)
	{
		return PlayerPrefs.GetInt("LEVEL_SCORE" + level);
	}
	
	public static void SetLevelScore(int level, int score)
	{
		PlayerPrefs.SetInt("LEVEL_SCORE" + level, score);
	}
	
	public static float GetLevelTime(int level)
	{
		return PlayerPrefs.GetFloat("LEVEL_TIME" + level);
	}
	
	public static void SetLevelTime(int level, float time)
	{
		PlayerPrefs.SetFloat("LEVEL_TIME" + level, time);
	}
	
	public static int GetStarsFor(int level)
	{
		return PlayerPrefs.GetInt("LEVEL_STARS" + level);
	}
	
	public static void SetStarsFor(int level, int stars)
	{
		PlayerPrefs.SetInt("LEVEL_STARS" + level, stars);
	}
	
	public static void UnlockLevel(int level)
	{
		PlayerPrefs.SetInt("LEVEL_UNLOCKED" + level, 1);
	}
	
	// Marks the level's ghost as created, so the next finish of it is raced against the best run.
	public static void IsGhostCreated(int level)
	{
		PlayerPrefs.SetInt("GHOST_PLAYER_CREATED" + level, 1);
	}
	
	public static void Share()
	{
		Application.OpenURL("market://details?id=com.example.game");
	}
}
