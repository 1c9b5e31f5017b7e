/*
 * Builds the level-complete screen. It computes a score from stars and time, compares it with the
 * stored record for the level (the ghost), and shows winner or loser labels, saving a new record
 * when needed and unlocking the next level. Each navigation button names its matching AfterAd
 * method as the UDServices callback and then requests an ad. The actual scene change happens in
 * that method, once the ad ends.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using com.ootii.Messages;
using System.Collections.Generic;

public class WinScreen : MonoBehaviour 
{
	public Transform GhostPanel, BeatGhostNow;
	public Transform Star1, Star2, Star3;
	public tk2dTextMesh LevelScore, LevelTime, GhostScore, GhostTime, GhostStatus, PlayerStatus;
	public tk2dTextMesh TimeDiff;
	public tk2dSprite Stamp;
	bool isHighestScore;
	
	// Use this for initialization
	void Start () 
	{
		UDServices.HideBannerRect();
		
		if(Game.IsSoundOn)
		{
			Camera.main.GetComponent<AudioSource>().Play();
		}
		// More stars and a shorter time raise the score. For example, 2 stars in 10 seconds gives
		// 1000 + floor(3 * 5000 / 10) = 2500.
		int score = 1000 + Mathf.FloorToInt(((Level.Stars + 1 ) * 5000) / (Level.timeTaken));
		
		if(score > Game.GetLevelScore(Level.Number))
		{
			isHighestScore = true;
		}
		
		// Stars are read from the saved value for the level, not from this run's Level.Stars.
		Star1.gameObject.SetActive(Game.GetStarsFor(Level.Number) > 0);
		Star2.gameObject.SetActive(Game.GetStarsFor(Level.Number) > 1);
		Star3.gameObject.SetActive(Game.GetStarsFor(Level.Number) > 2);
		
		// A per-level PlayerPrefs key decides whether a ghost record exists. Without one, this run
		// is saved as the first record.
		if(PlayerPrefs.HasKey("GHOST_PLAYER_CREATED" + Level.Number))
		{
			GhostPanel.gameObject.SetActive(true);
			HOTween.Play("Stamp");
			LevelScore.text = "score: " + score.ToString();
			LevelScore.Commit();
			LevelTime.text = "time: " + string.Format("{0:0.00}", Level.timeTaken) + " sec";
			LevelTime.Commit();
			
			GhostScore.text = "score: " + Game.GetLevelScore(Level.Number).ToString();
			GhostScore.Commit();
			GhostTime.text = "time: " + string.Format("{0:0.00}", Game.GetLevelTime(Level.Number));
			GhostTime.Commit();
			TimeDiff.text = string.Format("{0:0.00}", Mathf.Abs(Level.timeTaken - Game.GetLevelTime(Level.Number)));
			
			// The stamp turns red when this run was as slow as or slower than the stored time,
			// ties included.
			if(Level.timeTaken - Game.GetLevelTime(Level.Number) >= 0)
			{
				Stamp.color = Color.red;
			}
			
			TimeDiff.Commit();
			// The record is replaced only on a strictly higher score, so an equal score counts as
			// a loss. The run's time is saved together with the score.
			if(score > Game.GetLevelScore(Level.Number))
			{
				PlayerStatus.text = "winner";
				PlayerStatus.color = Color.green;
				PlayerStatus.Commit();
				GhostStatus.text = "loser";
				GhostStatus.color = Color.red;
				GhostStatus.Commit();
				
				Game.SetLevelScore(Level.Number, score);
				Game.SetLevelTime(Level.Number, Level.timeTaken);

			}
			else
			{
				PlayerStatus.text = "loser";
				PlayerStatus.color = Color.red;
				PlayerStatus.Commit();
				GhostStatus.text = "winner";
				GhostStatus.color = Color.green;
				GhostStatus.Commit();
			}
		}
		else
		{
			BeatGhostNow.gameObject.SetActive(true);
			
			Game.SetLevelScore(Level.Number, score);
			Game.SetLevelTime(Level.Number, Level.timeTaken);
			
			LevelScore.text = "score: " + score;
			LevelScore.Commit();
			LevelTime.text = "time: " + string.Format("{0:0.00}", Level.timeTaken) + " sec";
			LevelTime.Commit();
		}



		// The next level is unlocked whatever the outcome against the ghost.
		Game.UnlockLevel(Level.Number + 1);
		
		Game.IsGhostCreated(Level.Number);
		
		if(Game.IsSoundOn)
		{
			transform.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	
	void ShowAd()
	{
	}
	
	/// <summary>
	/// Shakes the main camera for 0.5 seconds with offsets of up to 0.1 units. The damper stays at
	/// 1 until 75% of the time has passed, then falls to 0.5 at the end (2 * 1 - 1.5 = 0.5 is
	/// subtracted from 1). The original position is restored afterwards.
	/// </summary>
	IEnumerator ShakeCam()
	{
		var elapsed = 0f;
		var orignalCamPos = Camera.main.transform.position;
		
		while (elapsed < 0.5f)
		{
			elapsed += Time.deltaTime;          
			
			float percentComplete = elapsed / 0.5f;         
			var damper = 1f-Mathf.Clamp(2f * percentComplete - 1.5f, 0f, 0.5f);
			
			float x = Random.value * 2f - 1f;
			float y = Random.value * 2f - 1f;
			x *= 0.1f * damper;
			y *= 0.1f * damper;
			
			Camera.main.transform.position = new Vector3(orignalCamPos.x + x, orignalCamPos.y + y, orignalCamPos.z);
			
			yield return null;
		}
		
		Camera.main.transform.position = orignalCamPos;
	}
	
	void RetryLevel()
	{
		UDServices.TrackGAEvent("Retried level " + Level.Number, string.Empty, string.Empty);
		// The callback must be set before ShowInterstitial, which may call SendMessage immediately
		// when no ad is loaded.
		UDServices.CallbackGO = gameObject;
		UDServices.CallbackFunction = "RetryAfterAd";
		UDServices.ShowInterstitial();
	}
	
	void RetryAfterAd()
	{
		// Resets the time scale so a level retried while paused does not start frozen.
		Time.timeScale = 1;
		Loader.LoadLevel("Level_" + Level.Number);
		Game.IsGhostCreated(Level.Number);
	}
	
	void NextLevel()
	{
		UDServices.CallbackGO = gameObject;
		UDServices.CallbackFunction = "NextLevelAfterAd";
		
		// Counts down on each Next press. Starting from 2, the first press shows an interstitial
		// (counter 1) and the second shows a rewarded video and resets the counter to 2.
		Game.VideoAdCounter--;
		
		if(Game.VideoAdCounter <= 0)
		{
			Game.VideoAdCounter = 2;
			UDServices.ShowVideoAd();
		}
		else
		{
			UDServices.ShowInterstitial();
		}
		
	}

	void NextLevelAfterAd()
	{
		// After level 30, the game loads the intro scene instead of a further level.
		if(Level.Number == 30)
		{
			Application.LoadLevel("02 Intro");
		}
		else
		{
			Level.Number ++;
			Loader.LoadLevel("Level_" + Level.Number);
		}
		
	}
	
	void GotoMenu()
	{
		UDServices.CallbackGO = gameObject;
		UDServices.CallbackFunction = "GoToMenuAfterAd";
		UDServices.ShowInterstitial();
	}
	
	void CrossPromotionButtons(string GameName)
	{
		// Opens the store page for the named game. Unknown names do nothing.
		switch (GameName) 
		{
		case "UPS":
		{
			Application.OpenURL("market://details?id=com.example.UPS");
			break;
		}
			
		case "OffRoad":
		{
			Application.OpenURL("market://details?id=com.example.OffRoadSimulator");
			break;
		}
			
		case "4Pics":
		{
			Application.OpenURL("market://details?id=com.example.FourPicsTrivia");
			break;
		}
		
		case "PE3D":
		{
			Application.OpenURL("market://details?id=com.example.parkingevo");
			break;
		}
			
		default:
		{
			break;
		}
		}
	}
	
	void GoToMenuAfterAd()
	{
		Loader.LoadLevel("LevelSelect");
	}
	
	void Share()
	{
		Game.Share();
	}
	
	void MoreGames()
	{
		Application.OpenURL("market://search?q=pub:Example+Games+Publisher");
	}
}
