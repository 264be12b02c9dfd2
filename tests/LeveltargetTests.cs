/*
 * Tests Leveltarget through whole level scenes: the start state, countdown, speedometer needle,
 * pause menu, cab buttons, tutorial hints, finishing and crashing. Steps given to Run wait game
 * time, click a named texture or a screen point, or finish. The asserts then read positions,
 * alpha, Time.timeScale, PlayerPrefs and the printed text. A part is off screen when its x or y
 * lies outside 0 to 1, such as 10 or -1.5.
 */
using UnityEngine;
using Xunit;

public class LeveltargetTests : Play
{
	/// <summary>
	/// The pause button is clicked by screen pixel rather than by a named object.
	/// </summary>
	const string PauseButton = "click 1098 666";

	/// <summary>
	/// X and Y throw when the object is missing or inactive, since Find then gives null.
	/// </summary>
	static float X(string name) => GameObject.Find(name).transform.position.x;
	static float Y(string name) => GameObject.Find(name).transform.position.y;

	[Fact]
	public void LevelStartsWithItsSoundsHiddenControlsAndAdAction()
	{
		Host.Start("LEVEL3");
		// By 1.9 s both flags read "false", the bell has sounded and the INGAME_page action has
		// run. Horn 1 comes between 1.9 and 2.1 s, and horn 2 by 3.1 s.
		string started = Run("wait 1.9");
		Assert.Equal(("false", "false"), (PlayerPrefs.GetString("isLevelCompleted"), PlayerPrefs.GetString("isLevelFailed")));
		Assert.Equal(3, Leveltarget.currentlevel);
		Assert.Equal(new Rect(0, 0, 200, 60), Texture("Close").pixelInset);
		Assert.Equal(new Rect(0, 0, 1280, 720), Texture("PauseBg").pixelInset);
		Assert.Contains("Sound: bell", started);
		Assert.Contains("runActions INGAME_page 1", started);
		Assert.DoesNotContain("horn 1", started);
		Assert.Contains("Sound: horn 1", Run("wait 0.2"));
		Assert.Contains("Sound: horn 2", Run("wait 1"));
		// At 7.9 s the controls are still off at x 10, the controller is disabled and the
		// speedometer is hidden. By 8.1 s all are back and the label reads 00:52, which is 60 − 8.
		Run("wait 4.8");
		Assert.Equal((10f, 10f), (X("Controls"), X("Controllersetup")));
		Assert.False(Texture("Controller").enabled);
		Assert.Null(GameObject.Find("Speedometer"));
		Assert.Contains("Label: 00:52", Run("wait 0.2"));
		Assert.Equal((0f, 0f), (X("Controls"), X("Controllersetup")));
		Assert.True(Texture("Controller").enabled);
		Assert.NotNull(GameObject.Find("Speedometer"));
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsAndFailsTheLevelAtZero()
	{
		Host.Start("LEVEL2");
		// With 133 s, 8.1 s in leaves 125 s, which shows as 02:05. At 133.1 s the label reads
		// 00:00 but the level has not failed yet; the failure loads within the next 0.5 s.
		GameObject.Find("Leveltarget").GetComponent<Leveltarget>().Timeseconds = 133;
		Assert.Contains("Label: 02:05", Run("wait 8.1"));
		string atZero = Run("wait 125");
		Assert.Contains("Label: 00:00", atZero);
		Assert.DoesNotContain("LevelFailed", atZero);
		Assert.Contains("Loaded scene LevelFailed", Run("wait 0.5"));
	}

	[Fact]
	public void NeedleFollowsSpeedUpTo158()
	{
		Host.Start("LEVEL3");
		// The needle's z angle equals Move.Speed. A speed of 200 is held to 158, and the needle
		// follows.
		Move.Speed = 90;
		Run("wait 0.1");
		Assert.Equal(90, Leveltarget.mee.speedoMeter.transform.localEulerAngles.z);
		Move.Speed = 200;
		Run("wait 0.1");
		Assert.Equal((158f, 158f), (Move.Speed, Leveltarget.mee.speedoMeter.transform.localEulerAngles.z));
	}

	[Fact]
	public void PauseMenuStopsTimeAndItsButtonsCloseRestartAndGoHome()
	{
		Host.Start("LEVEL2");
		// While paused, the time scale is 0, the controls are off at x 10 and Close has come in to
		// y 0.765. Close restores scale 1, brings the controls back to x 0 and sends Close back to
		// -1.5.
		Run("wait 9", PauseButton, "wait 2");
		Assert.Equal((0f, 10f), (Time.timeScale, X("Controls")));
		Assert.Equal(0.765f, Y("Close"), 3);
		Run("click Close", "wait 1");
		Assert.Equal((1f, 0f, -1.5f), (Time.timeScale, X("Controls"), Y("Close")));
		// Closing again after only 0.8 s also gives back time scale 1. Restart and Home both leave
		// the scale at 1.
		Run(PauseButton, "wait 0.8", "click Close", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Loaded scene LEVEL2", Run(PauseButton, "wait 2", "click PauseRestart"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Loaded scene Menu", Run("wait 9", PauseButton, "wait 2", "click PauseHome"));

		Host.Start("LEVEL1");
		// In level 1 at 9.1 s the tutorial's 0.1 scale holds, and after the pause click Close
		// still sits at -1.5.
		Run("wait 9.1", PauseButton, "wait 2");
		Assert.Equal((0.1f, -1.5f), (Time.timeScale, Y("Close")));
	}

	[Fact]
	public void CabButtonsSwitchTheHeadlightsAndSoundHornAndBell()
	{
		Host.Start("LEVEL3");
		Run("wait 0.1", "click Lights");
		var headLights = GameObject.FindGameObjectWithTag("Playerbody").GetComponent<HeadLights>().headLights;
		Assert.True(headLights.activeSelf);
		Run("click Lights");
		Assert.False(headLights.activeSelf);
		Assert.Contains("Sound: cab horn", Run("click Horn"));
		Assert.Contains("Sound: cab bell", Run("click Bell"));
	}

	[Fact]
	public void TutorialHintsComeInSlowTimeAndGoOnATap()
	{
		Host.Start("LEVEL1");
		// At 4.6 s every hint is half faded in. By 9.1 s time runs at 0.1 and Speedlever has moved
		// in from x 10 to 0.3.
		Run("wait 4.6");
		Assert.Equal(0.5f, Texture("Speedlever").color.a, 3);
		Assert.Equal((0.5f, 0.5f, 0.5f), (Texture("Finger").color.a, Texture("Brake").color.a, Texture("Finger1").color.a));
		Run("wait 4.5");
		Assert.Equal((0.1f, 0.3f, 0.4f), (Time.timeScale, X("Speedlever"), Y("Speedlever")));
		// A tap on a hint sends it to x 100 and removes its finger. Tapping Speedlever also brings
		// time back to scale 1.
		Run("click Speedlever");
		Assert.Equal((1f, 100f), (Time.timeScale, X("Speedlever")));
		Assert.Null(GameObject.Find("Finger"));
		Run("click Brake");
		Assert.Equal(100, X("Brake"));
		Assert.Null(GameObject.Find("Finger1"));

		// The hints of levels 2 and 3 start at alpha 1 and fade to 0 within 0.5 s of a tap.
		foreach (var (level, hint) in new[] { ("LEVEL2", "Turntrack"), ("LEVEL3", "Traintrack") })
		{
			Host.Start(level);
			Run("wait 0.1", "click " + hint, "wait 0.5");
			Assert.Equal(0, Texture(hint).color.a);
		}
	}

	[Fact]
	public void ReachingTheStationCompletesTheLevelOnlyAtCount()
	{
		Host.Start("LEVEL3");
		// Finishing at 53 s leaves 60 − 53 = 7 s. The finish stops the train, moves the controls
		// off and loads Levelcomplete between 7.9 and 8.1 s later.
		string finished = Run("wait 53", "finish");
		Assert.Contains("Level Completed", finished);
		Assert.Contains("Goods moved", finished);
		Assert.Equal(7, Leveltarget.mee.Finishedtime, 0);
		Assert.Equal("true", PlayerPrefs.GetString("isLevelCompleted"));
		Assert.True(Drag.Isbrake);
		Assert.Equal(10, X("Controls"));
		Assert.DoesNotContain("Loaded scene", Run("wait 7.9"));
		Assert.Contains("Loaded scene Levelcomplete", Run("wait 0.2"));

		Host.Start("LEVEL2");
		// In level 2 one finish moves the goods but does not complete the level. With
		// Menu.Trainnumber at 2, the next finish moves no goods.
		string once = Run("wait 9", "finish", "wait 9");
		Assert.Contains("Goods moved", once);
		Assert.DoesNotContain("Level Completed", once);
		Assert.DoesNotContain("Levelcomplete", once);
		Menu.Trainnumber = 2;
		Assert.DoesNotContain("Goods moved", Run("finish"));
	}

	[Fact]
	public void CrashFailsTheLevelOnceAndNotWhenComplete()
	{
		Host.Start("LEVEL3");
		Run("wait 9");
		// A crash moves the controls off. While islevelcomplete is true the crash loads nothing,
		// and a second Checkcrash after clearing the flag loads nothing either.
		Leveltarget.mee.Checkcrash();
		Assert.Equal(10, X("Controls"));
		Leveltarget.islevelcomplete = true;
		Assert.DoesNotContain("Loaded scene", Run("wait 0.6"));
		Leveltarget.islevelcomplete = false;
		Leveltarget.mee.Checkcrash();
		Assert.DoesNotContain("Loaded scene", Run("wait 0.6"));

		Host.Start("LEVEL3");
		Run("wait 0.1");
		// At half time scale the failure still loads within 1.1 s of host time, and the scale is
		// back to 1 afterwards.
		Time.timeScale = 0.5f;
		Leveltarget.mee.Checkcrash();
		Assert.Contains("Loaded scene LevelFailed", Run("wait 1.1"));
		Assert.Equal(1, Time.timeScale);
	}
}
