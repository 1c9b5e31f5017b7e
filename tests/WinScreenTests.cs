/*
 * Runs finish commands and button presses through Program.Run and checks the win screen's parts
 * and texts. It also checks the progress left in PlayerPrefs, the scene name Application records
 * and what the ad classes print. SceneTest clears prefs and resets the video ad counter to 2
 * before each test, so every test starts with no ghost.
 */
using UnityEngine;
using Xunit;

public class WinScreenTests : SceneTest
{
	static WinScreen Screen
	{
		get { return Program.WinScreenObject.GetComponent<WinScreen>(); }
	}

	[Fact]
	public void FirstFinishBecomesTheGhost()
	{
		Run("finish 1 2 10");
		Assert.True(Screen.BeatGhostNow.gameObject.activeSelf);
		Assert.False(Screen.GhostPanel.gameObject.activeSelf);
		Assert.True(Screen.Star2.gameObject.activeSelf);
		Assert.False(Screen.Star3.gameObject.activeSelf);
		Assert.Equal("score: 2500", Screen.LevelScore.text);
		Assert.Equal(2500, Game.GetLevelScore(1));
		Assert.Equal(10f, Game.GetLevelTime(1));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_UNLOCKED2"));
		Assert.True(PlayerPrefs.HasKey("GHOST_PLAYER_CREATED1"));
	}

	[Fact]
	public void FinishAgainstTheGhostKeepsTheBest()
	{
		Run("finish 1 2 10");
		Run("finish 1 3 8");
		Assert.True(Screen.GhostPanel.gameObject.activeSelf);
		Assert.Equal("score: 2500", Screen.GhostScore.text);
		// The ghost's 10 seconds minus this run's 8 gives 2.00.
		Assert.Equal("2.00", Screen.TimeDiff.text);
		Assert.Equal("winner", Screen.PlayerStatus.text);
		Assert.Equal("loser", Screen.GhostStatus.text);
		Assert.Equal(Color.white, Screen.Stamp.color);
		Assert.Equal(3500, Game.GetLevelScore(1));
		Assert.Equal(8f, Game.GetLevelTime(1));

		// A slower run with fewer stars loses to the ghost and leaves the stored best of 3500 and
		// 8 seconds untouched.
		Run("finish 1 0 20");
		Assert.Equal("loser", Screen.PlayerStatus.text);
		Assert.Equal("winner", Screen.GhostStatus.text);
		Assert.Equal(Color.red, Screen.Stamp.color);
		Assert.Equal(3500, Game.GetLevelScore(1));
		Assert.Equal(8f, Game.GetLevelTime(1));
	}

	[Fact]
	public void RetryShowsTheInterstitialThenReloadsTheLevel()
	{
		Run("finish 3 1 10");
		string retry = Run("press RetryLevel");
		Assert.Contains("Analytics event: Retried level 3", retry);
		Assert.Contains("Interstitial interstitial-unit shown, then closed", retry);
		Assert.Equal("Level_3", Application.loadedLevelName);

		// An ad that was never loaded makes RetryLevel skip the interstitial yet still reload
		// Level_3.
		UDServices.interstitial = new GoogleMobileAds.Api.InterstitialAd("unloaded-unit");
		Application.loadedLevelName = null;
		Assert.DoesNotContain("Interstitial", Run("press RetryLevel"));
		Assert.Equal("Level_3", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelAlternatesInterstitialAndVideo()
	{
		Run("finish 1 1 10");
		Assert.Contains("Interstitial interstitial-unit", Run("press NextLevel"));
		Assert.Equal("Level_2", Application.loadedLevelName);
		Assert.Equal(2, Level.Number);

		// The second NextLevel plays a video ad from Unity Ads or Vungle instead of an
		// interstitial.
		string video = Run("press NextLevel");
		Assert.DoesNotContain("Interstitial", video);
		Assert.Matches("Unity Ads unity-game|Vungle vungle-app", video);
		Assert.Equal("Level_3", Application.loadedLevelName);

		// After level 30 is finished, NextLevel loads the intro scene instead of a Level_31,
		// leaving Level.Number at 30.
		Run("finish 30 1 10");
		Run("press NextLevel");
		Assert.Equal("02 Intro", Application.loadedLevelName);
		Assert.Equal(30, Level.Number);
	}

	[Fact]
	public void MenuAndLinkButtons()
	{
		Run("finish 1 1 10");
		Run("press GotoMenu");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Equal("Opened market://details?id=com.example.UPS\n", Run("press CrossPromotionButtons UPS"));
		// An unknown name opens nothing and prints nothing.
		Assert.Equal(string.Empty, Run("press CrossPromotionButtons Unknown"));
	}
}
