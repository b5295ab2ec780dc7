// Each job of the game through the example's scenes and the stand-in's frame loop, and the high-score
// rules they rest on. The engine's state is shared, so the tests run one at a time.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this resets shared state before every test:
	/// the time scale a pause may have changed, and all stored keys, so scores from earlier tests
	/// don't leak in.
	/// </summary>
	public GameTests ()
	{
		Time.timeScale = 1;
		PlayerPrefs.DeleteAll ();
	}

	static void Play (params string[] lines)
	{
		foreach (var line in lines)
			Host.Run (line);
	}

	/// <summary>
	/// Find gives null for an inactive or absent object, which makes this throw, so only call it on
	/// labels that are shown.
	/// </summary>
	static string Text (string name) => ((exSpriteFont)GameObject.Find (name).GetComponent (typeof(exSpriteFont))).text;

	/// <summary>
	/// A distance such as "15.00m" becomes 15.
	/// </summary>
	static float Kyori () => float.Parse (Text ("Kyori").TrimEnd ('m'), CultureInfo.InvariantCulture);

	[Fact]
	public void HighScoreTableKeepsTheFiveBestAndRanksOnlyScoresInIt ()
	{
		// Six scores go into five places, so 1 drops out; the table stores each score as eight
		// zero-padded digits, best first.
		foreach (var score in new[] { "3", "12", "7", "9", "5", "1" })
			HighScoreLib.SaveHighScore (score, 5);
		Assert.Equal ("00000012|00000009|00000007|00000005|00000003", PlayerPrefs.GetString ("HighScores"));
		// 9 is second, behind 12.
		Assert.Equal (2, HighScoreLib.CheckRankIn ("9", 5));
		Assert.Equal ("1", HighScoreLib.NewRecordText ("12", 5));
		Assert.Equal ("", HighScoreLib.NewRecordText ("1", 5));
		PlayerPrefs.DeleteAll ();
		// An empty table gives no new record for 0, and neither does one holding only 0.
		Assert.Equal ("", HighScoreLib.NewRecordText ("0", 5));
		HighScoreLib.SaveHighScore ("0", 5);
		Assert.Equal ("", HighScoreLib.NewRecordText ("0", 5));
	}

	[Fact]
	public void HomeOpensGameAndHighScoreAndWorldRankingDoesNothing ()
	{
		Host.Start ();
		// Build put the button at x 0, so the first frame moved it to 1000; the tap still reaches
		// it, because Raycast ignores the screen's bounds.
		Assert.Equal (1000, GameObject.Find ("button_worldranking").transform.position.x);
		Play ("tap button_worldranking");
		Assert.Equal ("Home", Engine.scene);
		Play ("tap button_highscore");
		Assert.Equal ("HighScore", Engine.scene);
		// Starting again reloads Home directly, without going back through a button.
		Host.Start ();
		Play ("tap button_start", "wait 0.2");
		Assert.Equal ("Game", Engine.scene);
	}

	[Fact]
	public void GameHidesTheCarForTheCountdownThenCountsSeconds ()
	{
		Host.Start ();
		Play ("tap button_start", "wait 2.9");
		// The car stays inactive for the countdown, so Find returns null until about three seconds
		// have passed.
		Assert.Null (GameObject.Find ("Car"));
		Assert.Equal ("15.00m", Text ("Kyori"));
		Play ("wait 0.1");
		Assert.NotNull (GameObject.Find ("Car"));
		Assert.Equal ("0秒", Text ("Score"));
		// The score counts whole seconds of play: about 1.5 s here shows "1秒".
		Play ("hold button_break 0.5", "hold button_accel 1");
		Assert.Equal ("1秒", Text ("Score"));
		Play ("hold button_break 1");
		Assert.Equal ("2秒", Text ("Score"));
		// The distance must stay between 10.00 and 19.99.
		Assert.Matches (@"^1\d\.\d\dm$", Text ("Kyori"));
	}

	[Fact]
	public void AccelClosesBreakOpensAndLeavingTheRangeEndsTheGameWithItsRank ()
	{
		HighScoreLib.SaveHighScore ("100", 5);
		Host.Start ();
		Play ("tap button_start", "wait 3", "hold button_accel 0.5");
		var near = Kyori ();
		Assert.True (near < 15);
		Play ("hold button_break 1");
		Assert.True (Kyori () > near);
		Play ("hold button_accel 5");
		Assert.Equal ("GameOver", Engine.scene);
		var score = PlayerPrefs.GetInt ("Score");
		Assert.True (score > 0);
		Assert.Equal (score + "秒", Text ("Score"));
		Assert.Equal ("新記録 2位", Text ("NewRecord"));
		// Three places take 8 × 3 digits plus two separators, which is 26 characters; the third
		// holds zeros, so empty places are filled with 0.
		Assert.Equal ($"00000100|{score:D8}|00000000", PlayerPrefs.GetString ("HighScores").Substring (0, 26));
	}

	[Fact]
	public void PauseFreezesScoreAndCarUntilResumeAndHomeSetsTimeRunning ()
	{
		Host.Start ();
		Play ("tap button_start", "wait 3", "hold button_break 0.5", "hold button_accel 0.6", "tap button_pause");
		// Pausing brings the panel from 10000 to 0, on screen.
		Assert.Equal (0, GameObject.Find ("Background").transform.position.x);
		var y = GameObject.Find ("Car").transform.position.y;
		Play ("wait 2");
		// Two seconds paused leave the car's y unchanged.
		Assert.Equal (y, GameObject.Find ("Car").transform.position.y);
		Assert.Equal ("1秒", Text ("Score"));
		Play ("tap button_resume", "hold button_break 1");
		Assert.Equal (10000, GameObject.Find ("Background").transform.position.x);
		Assert.Equal ("2秒", Text ("Score"));
		Play ("tap button_pause", "tap button_home");
		Assert.Equal ("Home", Engine.scene);
		// Going home from a paused game must leave time running.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void GameOverRetryStartsFromZeroAndHomeReturns ()
	{
		Host.Start ();
		Play ("tap button_start", "wait 3", "hold button_accel 3");
		Assert.Equal ("GameOver", Engine.scene);
		Assert.True (GameController.score > 0);
		Play ("tap button_retry");
		Assert.Equal ("Game", Engine.scene);
		// GameController.score is static, so the retry must reset it to 0 itself.
		Assert.Equal (0, GameController.score);
		Assert.Null (GameObject.Find ("Car"));
		Play ("wait 3", "hold button_accel 3", "tap button_home");
		Assert.Equal ("Home", Engine.scene);
	}

	[Fact]
	public void HighScoreShowsTheSavedScoresBestFirstAndZeroForEmptyPlaces ()
	{
		// The query is lazy, so each Select (Text) below runs Find again and reads the scene
		// loaded at that moment.
		var places = Enumerable.Range (1, 5).Select (i => "ScoreNum" + i);
		Host.Start ();
		Play ("tap button_highscore");
		Assert.All (places, place => Assert.Equal ("0秒", Text (place)));
		Play ("tap button_home");
		Assert.Equal ("Home", Engine.scene);
		foreach (var score in new[] { "12", "30", "7" })
			HighScoreLib.SaveHighScore (score, 5);
		Play ("tap button_highscore");
		Assert.Equal (new[] { "30秒", "12秒", "7秒", "0秒", "0秒" }, places.Select (Text));
	}

	[Fact]
	public void AdsArePlacedAndLoadedOnceAtHomeActivatedOnResumeAndMoreGamesShown ()
	{
		// The Android stubs write through Debug.Log to the console; the finally block restores it
		// even if a step throws.
		var stdout = Console.Out;
		var log = new StringWriter ();
		Console.SetOut (log);
		try {
			Host.Start ();
			Play ("pause", "resume", "tap button_moregames");
		} finally {
			Console.SetOut (stdout);
		}
		// Trim also removes the '\r' of Windows line ends.
		var lines = log.ToString ().Split ('\n').Select (l => l.Trim ()).ToArray ();
		var plugin = "AndroidJavaClass jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin.";
		var activity = "com.unity3d.player.UnityPlayer.currentActivity";
		// Starting Home, pausing and resuming must give exactly two activations.
		Assert.Equal (2, lines.Count (l => l == plugin + "activateGF(" + activity + ", True, True, True)"));
		// Eight icons, with x going 0, 135, …, 945 in order.
		Assert.Equal (Enumerable.Range (0, 8).Select (i => plugin + "setIconAd(" + activity + ", 135, 135, " + 135 * i + ", 0)"),
			lines.Where (l => l.Contains ("setIconAd")));
		Assert.Single (lines, plugin + "loadIconAd(" + activity + ")");
		Assert.Contains ("AndroidJavaObject jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController.show(" + activity + ")", lines);
	}
}
