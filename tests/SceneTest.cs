using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's scene from cleared state and reads what it prints.
public abstract class SceneTest
{
	readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Game.VideoAdCounter = 2;
		HUD.IsHudIconsTouched = false;
		UDServices.CallbackGO = null;
		UDServices.CallbackFunction = null;
		Application.loadedLevelName = null;
		Time.time = 0;
		Time.timeScale = 1;
		Console.SetOut(output);
		Program.StartScene();
	}

	// Runs one command of the example and returns what it printed.
	protected string Run(string command)
	{
		output.GetStringBuilder().Clear();
		Program.Run(command);
		return output.ToString();
	}
}
