/*
 * Moves this object along stored points one linear segment at a time once the on-screen Start
 * button is pressed, and a second button pauses or resumes game time. Since the lerp is driven by
 * Time.time, pausing also freezes the movement.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestLERP : MonoBehaviour 
{

	private float lerpStartTime;
	private bool isLerpStarted;
	private List<Vector3> posis;
	private Dictionary<float, GhostDataPoint> ghostData;
	private int posiCounter;
	private float lerpDuration = 0.5f;

	// Use this for initialization
	void Start () 
	{
		ghostData = new Dictionary<float, GhostDataPoint>();
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(isLerpStarted)
		{
			// Movement stops once the counter reaches one less than the number of ghostData
			// entries.
			if(posiCounter < ghostData.Count - 1)
			{
				// Seconds since the segment began, scaled by lerpDuration; with 0.5 the fraction
				// reaches 1 after 2 seconds, so each segment lasts 2 seconds.
				float currentTimer = (Time.time - lerpStartTime) * lerpDuration;
				transform.position = Vector3.Lerp(posis[posiCounter], posis[posiCounter + 1], currentTimer);
				// Restarting the clock and advancing the counter makes the next segment begin at
				// the point just reached.
				if(currentTimer >= 1)
				{
					lerpStartTime = Time.time;
					posiCounter ++;
				}
			}
		}

	}

	void OnGUI()
	{
		GUILayout.Label(Time.time.ToString());

		if(GUI.Button(new Rect(100, 100, 100, 100), "Start"))
		{
			isLerpStarted = true;
			lerpStartTime = Time.time;
		}
	

		if(GUI.Button(new Rect(200, 200, 100, 100), "Pause Toggle"))
		{
			// Only the exact values 0 and 1 are swapped; any other time scale is left unchanged.
			if(Time.timeScale == 0)
				Time.timeScale = 1;
			else if(Time.timeScale == 1)
				Time.timeScale = 0;
		}

	}
}
