// The engine's part for the scripts in src/: builds the scene's objects, calls their Start and
// per-frame methods, feeds input and button presses read from standard input, a command a line,
// and prints what a player would see.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds per simulated frame: Frame sets deltaTime to it and advances Time.time by it times
	/// timeScale, and each touch carries it as its deltaTime.
	/// </summary>
	public const float FrameTime = 0.02f;
	/// <summary>
	/// StartScene sets LerpObject, and only Finish sets WinScreenObject, so a press command needs
	/// an earlier finish.
	/// </summary>
	public static GameObject WinScreenObject, LerpObject;

	public static void Main()
	{
		StartScene();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	// What the first scene holds: the services, started first, the main camera orbiting its pivot,
	// and the lerp test.
	public static void StartScene()
	{
		GameObject services = new GameObject("Services");
		UDServices ud = services.AddComponent<UDServices>();
		ud.BannerID = "banner-unit";
		ud.InterstitialID = "interstitial-unit";
		ud.UnityVideoAdsID = "unity-game";
		ud.VungleAdsID = "vungle-app";
		// The IDs are assigned before Start is sent, so Start runs with them in place.
		services.SendMessage("Start");

		Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
		Camera.main.gameObject.AddComponent<AudioSource>();
		TouchRotateCamera orbit = Camera.main.gameObject.AddComponent<TouchRotateCamera>();
		orbit.pivotObject = new GameObject("Pivot").transform;
		orbit.minY = 0;
		orbit.maxY = 15;
		orbit.sensitivity = new Vector2(0.5f, 0.5f);
		orbit.transform.position = new Vector3(0, 5, -20);
		orbit.gameObject.SendMessage("Start");

		LerpObject = new GameObject("Lerp Test");
		LerpObject.AddComponent<TestLERP>();
		LerpObject.SendMessage("Start");
	}

	public static void Run(string line)
	{
		// Empty runs are dropped, so repeated spaces do no harm; a blank line gives no words and
		// falls through to the help text.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch(word.Length == 0 ? string.Empty : word[0])
		{
		case "finish":
			// word[1] to word[3] are read without a length check, so a short or non-numeric finish
			// command throws out of Main's loop.
			Finish(int.Parse(word[1]), int.Parse(word[2]), Number(word[3]));
			break;
		case "press":
			if(word.Length > 2)
				WinScreenObject.SendMessage(word[1], word[2]);
			else
				WinScreenObject.SendMessage(word[1]);
			break;
		case "drag":
			Input.MouseHeld = true;
			Input.Axes["Mouse X"] = Number(word[1]);
			Input.Axes["Mouse Y"] = Number(word[2]);
			Frame();
			PrintCamera();
			break;
		case "touch":
			Input.Touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(word[1]), Number(word[2])), deltaTime = FrameTime });
			Frame();
			PrintCamera();
			break;
		case "hud":
			HUD.IsHudIconsTouched = word[1] == "on";
			break;
		case "click":
			GUI.Click = new Vector2(Number(word[1]), Number(word[2]));
			Frame();
			Console.WriteLine("Time.timeScale: {0}, lerp test at {1}", Time.timeScale, LerpObject.transform.position);
			break;
		default:
			Console.WriteLine("commands: finish LEVEL STARS SECONDS, press NAME [ARG], drag DX DY, touch DX DY, hud on|off, click X Y");
			break;
		}
	}

	// One frame: the per-frame methods run with this frame's input, which then ends.
	public static void Frame()
	{
		Time.deltaTime = FrameTime;
		// At timeScale 0 the clock stands still; at 1 it gains 0.02 a frame, so fifty frames make
		// one second.
		Time.time += FrameTime * Time.timeScale;
		LerpObject.SendMessage("Update");
		Camera.main.gameObject.SendMessage("LateUpdate");
		LerpObject.SendMessage("OnGUI");
		// Input is cleared only after every method has run, so each command's drag, touch or click
		// lasts exactly one frame.
		Input.MouseHeld = false;
		Input.Axes.Clear();
		Input.Touches.Clear();
		GUI.Click = null;
	}

	// The level scene has ended: its result is stored, then the win screen is loaded.
	static void Finish(int level, int stars, float seconds)
	{
		Level.Number = level;
		Level.Stars = stars;
		Level.timeTaken = seconds;
		Game.SetStarsFor(level, stars);

		WinScreenObject = new GameObject("Win Screen");
		WinScreenObject.AddComponent<AudioSource>();
		WinScreen screen = WinScreenObject.AddComponent<WinScreen>();
		// Each public field of WinScreen gets its own GameObject named after the field: a
		// Transform field takes that object's transform, and any other field a new component of
		// the field's type.
		foreach(FieldInfo field in typeof(WinScreen).GetFields())
		{
			GameObject part = new GameObject(field.Name);
			field.SetValue(screen, field.FieldType == typeof(Transform) ? part.transform : part.AddComponent(field.FieldType));
		}
		// These two are hidden before Start, so the printout shows them only if Start itself turns
		// them on.
		screen.GhostPanel.gameObject.SetActive(false);
		screen.BeatGhostNow.gameObject.SetActive(false);
		WinScreenObject.SendMessage("Start");

		// Fields that are neither Transform nor tk2dTextMesh are cast to tk2dSprite, so every
		// public field of WinScreen must be one of these three types.
		foreach(FieldInfo field in typeof(WinScreen).GetFields())
		{
			object part = field.GetValue(screen);
			if(part is Transform shown)
				Console.WriteLine("{0}: {1}", field.Name, shown.gameObject.activeSelf ? "shown" : "hidden");
			else if(part is tk2dTextMesh mesh)
				Console.WriteLine("{0}: \"{1}\" in {2}", field.Name, mesh.text, mesh.color);
			else
				Console.WriteLine("{0}: {1}", field.Name, ((tk2dSprite)part).color);
		}
	}

	static void PrintCamera()
	{
		Transform camera = Camera.main.transform;
		Console.WriteLine("Camera at {0}, {1:0.00} from the pivot", camera.position, System.Numerics.Vector3.Distance(camera.position, Camera.main.GetComponent<TouchRotateCamera>().pivotObject.position));
	}

	static float Number(string text)
	{
		// Invariant culture keeps '.' as the decimal point, so 2.5 parses the same under any
		// locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
