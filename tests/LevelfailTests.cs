/*
 * Tests the fail screen and the Guitexscale helper. They check the fail flag, the controls sent
 * off screen, the items brought in, the GPLUS call, and the Home and Restart buttons.
 */
using UnityEngine;
using Xunit;

public class LevelfailTests : Play
{
	[Fact]
	public void Guitexscale_KeepsProportionsAndScalesWithTheScreenWidth()
	{
		// A 200 by 100 button on a 1280-wide screen gives divisors that rebuild 200 and 100 from
		// 1280. At 1920 the same divisors give 300 by 150, keeping the 2:1 shape.
		Guitexscale.buttoncalculations(200, 100, 1280, 720);
		Assert.Equal(200, 1280 / Guitexscale.widthdivisor, 3);
		Assert.Equal(100, 1280 / Guitexscale.heightdivisor, 3);
		Assert.Equal(300, 1920 / Guitexscale.widthdivisor, 3);
		Assert.Equal(150, 1920 / Guitexscale.heightdivisor, 3);
	}

	[Fact]
	public void FailScreenMarksTheFailBringsItsItemsInAndCallsTheAd()
	{
		Host.Start("LEVEL2");
		Run("wait 0.1");
		Leveltarget.mee.Checkcrash();
		// The crash loads LevelFailed within the first 0.6 s, and the next 0.3 s lets the fail
		// screen move its items in.
		Run("wait 0.6", "wait 0.3");
		Assert.Equal("true", PlayerPrefs.GetString("isLevelFailed"));
		foreach (string control in new[] { "Left", "Accel", "Right", "Basetexture" })
			Assert.Equal(10, GameObject.Find(control).transform.position.x);
		Assert.Equal(new Rect(0, 0, 200, 60), Texture("Home").pixelInset);
		Assert.Equal(new Rect(0, 0, 1280, 720), Texture("Bg").pixelInset);
		// Home has come up from y -1.5 to 0.325.
		Assert.Equal(0.325f, GameObject.Find("Home").transform.position.y, 3);
		Assert.Contains("Java com.example.passmsg.MainActivity.GPLUS(true)", Run("wait 0.4"));

		PlayerPrefs.SetString("isLevelCompleted", "true");
		Host.Start("LevelFailed");
		// When the level was completed, the fail screen makes no GPLUS call and leaves the
		// controls at x 0.
		Assert.DoesNotContain("GPLUS", Run("wait 1"));
		Assert.Equal(0, GameObject.Find("Left").transform.position.x);
	}

	[Fact]
	public void HomeGoesToTheMenuAndRestartPlaysTheFailedLevelAgain()
	{
		Host.Start("LEVEL1");
		// The tap on Speedlever ends the tutorial's slow time, so the 60 s timer runs out within
		// the next 52 s.
		Assert.Contains("Loaded scene LevelFailed", Run("wait 10", "click Speedlever", "wait 52"));
		Assert.Contains("Loaded scene LEVEL1", Run("wait 0.3", "click Restart"));
		string again = Run("wait 10", "click Speedlever", "wait 52");
		// The restarted level's timer starts again from 60, so 00:52 shows once more.
		Assert.Contains("Label: 00:52", again);
		Assert.Contains("Loaded scene LevelFailed", again);
		Assert.Contains("Loaded scene Menu", Run("wait 0.3", "click Home"));
	}

	[Fact]
	public void ARestartedLevelCountsItsFinishesAgain()
	{
		// Level 2 needs two finishes; one is reached, then the crash. After the restart the first
		// finish no longer completes the level, so the count has started over.
		Host.Start("LEVEL2");
		Run("wait 9", "finish");
		Leveltarget.mee.Checkcrash();
		Run("wait 1", "click Restart", "wait 9");
		Assert.DoesNotContain("Level Completed", Run("finish"));
		Assert.Contains("Level Completed", Run("finish"));
	}
}
