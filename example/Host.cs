// The engine's part for the scripts: builds each scene they load by name (just the objects they find,
// with the components they need; labels are plain texts, sprites blank), runs frames at a fixed frame
// time, and turns typed commands into touches and app pauses.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Each Step advances one frame of 1/60 s, so commands count in frames: "wait 0.2" gives 0.2 /
	/// (1/60) = 12 frames.
	/// </summary>
	const float frameTime = 1 / 60f;

	/// <summary>
	/// BuildScene has to be set before Load, because Load calls it to create the scene's objects;
	/// the one Step then runs Start and a first Update before anything is shown.
	/// </summary>
	public static void Start ()
	{
		Engine.BuildScene = Build;
		Engine.Load ("Home");
		Step (1);
	}

	// tap NAME, hold NAME SECONDS, wait SECONDS, pause, resume
	public static void Run (string line)
	{
		// Empty entries are dropped, so extra spaces are harmless, and a blank line gives no words
		// at all; FirstOrDefault is then null and the command is ignored.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault ()) {
			// A missing name or seconds word throws IndexOutOfRangeException, a seconds word that
			// isn't a number throws FormatException, and an unknown word throws FormatException
			// below; all three end at the usage line, while any other exception passes out of Run.
			case "tap": Press (words[1], 1); break;
			case "hold": Press (words[1], Frames (words[2])); break;
			case "wait": Step (Frames (words[1])); break;
			// Every behaviour on an active object gets OnApplicationPause, with true for pause and
			// false for resume.
			case "pause": case "resume": Engine.Send ("OnApplicationPause", words[0] == "pause"); break;
			case null: break;
			default: throw new FormatException ();
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine ("commands: tap NAME, hold NAME SECONDS, wait SECONDS, pause, resume");
		}
	}

	public static void Show ()
	{
		Console.WriteLine (Engine.scene);
		// Positions are world coordinates centred on the origin, so the edge lies at half the
		// screen: with width 1080 the Background panel at x 10000 is past 540 and is marked off
		// screen.
		foreach (var o in Engine.objects.Where (o => o.active)) {
			var label = (exSpriteFont)o.GetComponent (typeof(exSpriteFont));
			var p = o.transform.position;
			if (label != null)
				Console.WriteLine ("  " + o.name + ": " + label.text + (Math.Abs (p.x) > Screen.width / 2 || Math.Abs (p.y) > Screen.height / 2 ? " (off screen)" : ""));
		}
	}

	/// <summary>
	/// The text is parsed with the invariant culture, so "0.5" reads the same under any locale; the
	/// result is rounded to the nearest frame, and "hold X 0" gives 0 frames, so no press is seen
	/// at all.
	/// </summary>
	static int Frames (string seconds) => (int)Math.Round (float.Parse (seconds, CultureInfo.InvariantCulture) / frameTime);

	static void Step (int frames)
	{
		for (var i = 0; i < frames; i++)
			Engine.Step (frameTime);
	}

	static void Press (string name, int frames)
	{
		// Find only sees active objects, so a hidden button can't be pressed.
		var target = GameObject.Find (name);
		if (target == null) {
			Console.WriteLine (name + " is not an active object of " + Engine.scene);
			return;
		}
		// This is the inverse of Camera.ScreenToWorldPoint: button_accel at (300, -700) becomes
		// (840, 260) on a 1080 x 1920 screen.
		Input.mousePosition = target.transform.position + new Vector3 (Screen.width / 2f, Screen.height / 2f, 0);
		Input.held = true;
		// The first held frame reports a button down, because the frame before left Input.was
		// false; the extra frame after release reports the button up, so a tap takes two frames.
		Step (frames);
		Input.held = false;
		Step (1);
	}

	/// <summary>
	/// Creating a GameObject adds it to Engine.objects, so Build needs no other step to put objects
	/// into the scene.
	/// </summary>
	static GameObject Put (string name, float x, float y, params Component[] components) =>
		new GameObject (name, components) { transform = { localPosition = new Vector3 (x, y, 0) } };

	static GameObject Label (string name, float x, float y, string text, params Component[] components) =>
		Put (name, x, y, components.Append (new exSpriteFont { text = text }).ToArray ());

	/// <summary>
	/// Find and Physics.Raycast take the first match in creation order, so the order of these calls
	/// decides ties; an unknown scene name builds nothing, but it is still taken as the scene.
	/// </summary>
	static void Build (string scene)
	{
		switch (scene) {
		case "Home":
			Label ("button_start", 0, 200, "START", new Collider ());
			Label ("button_highscore", 0, 0, "HIGH SCORE", new Collider ());
			Label ("button_moregames", 0, -200, "MORE GAMES", new Collider ());
			Label ("button_worldranking", 0, -400, "WORLD RANKING", new Collider ());
			Put ("Main", 0, 0, new Home (), new Button (), new GameFeat ());
			break;
		case "Game":
			Put ("Main", 0, 0, new GameController (), new AudioSource ());
			Label ("Score", 0, 800, "0秒");
			Label ("Kyori", 0, 700, "");
			Put ("Car", 0, -80, new exSprite (), new Car ());
			var panel = Label ("Background", 10000, 0, "PAUSE").transform;
			// The local position stays (0, 100), so the world position follows the panel: (10000,
			// 100) while the panel is at 10000.
			Put ("button_resume", 0, 100, new Collider ()).transform.parent = panel;
			Put ("button_home", 0, -100, new Collider ()).transform.parent = panel;
			var countdown = Put ("BackgroundCountdown", 0, 0).transform;
			for (var i = 1; i <= 3; i++)
				Label ("Countdown" + i, 0, 0, "" + i).transform.parent = countdown;
			Put ("button_pause", 440, 880, new Collider ());
			Put ("button_accel", 300, -700, new exSprite (), new Collider ());
			Put ("button_break", -300, -700, new exSprite (), new Collider ());
			break;
		case "GameOver":
			Put ("Main", 0, 0, new GameOver (), new Button ());
			Label ("Score", 0, 300, "");
			Label ("NewRecord", 0, 150, "");
			Label ("button_home", -200, -300, "HOME", new Collider ());
			Label ("button_retry", 200, -300, "RETRY", new Collider ());
			break;
		case "HighScore":
			Put ("Main", 0, 0, new HighScore (), new Button ());
			for (var i = 1; i <= 5; i++)
				Label ("ScoreNum" + i, 0, 500 - 100 * i, "");
			Label ("button_home", 0, -500, "HOME", new Collider ());
			break;
		}
	}
}
