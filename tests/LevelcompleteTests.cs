/*
 * Tests the level-complete screen: its rewards, the unlock counter, the delayed video button, the
 * ad or its fallback action, and the Next, Share and Restart buttons. Levels are played through
 * the host and the results read from PlayerPrefs, statics, object positions and printed text. Won
 * reaches the screen directly by setting the time left and the completed flag, without playing to
 * the station.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelcompleteTests : Play
{
	// A level started and won with the given time left, then the complete screen, its buttons in.
	string Won(int level, float timeLeft)
	{
		Host.Start("LEVEL" + level);
		Run("wait 0.1");
		Leveltarget.mee.Finishedtime = timeLeft;
		PlayerPrefs.SetString("isLevelCompleted", "true");
		Host.Start("Levelcomplete");
		return Run("wait 0.3");
	}

	[Fact]
	public void WinRewardsTwoAndAHalfOrTwoTimesTheScore()
	{
		PlayerPrefs.SetInt(gameEnum.Money, 100);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		PlayerPrefs.SetInt("BestScore", 10);
		Host.Start("LEVEL3");
		// Finishing after 9 s leaves about 51 s, which earns 2.5 × 100 = 250 and money 100 + 250 =
		// 350, and unlocks level 4. The 8.1 s wait covers the delay between the finish and the
		// Levelcomplete load.
		string won = Run("wait 9", "finish", "wait 8.1", "wait 0.3");
		Assert.Contains("Sound: win\nLevelscore: 100\nTotalscore: 250\nCash: 350\n", won);
		Assert.Contains("Totalscore: 350", won);
		Assert.Contains("unlockAchievement YOUR_ACHIEVEMENT_ID_1", won);
		Assert.Equal((350, 4), (PlayerPrefs.GetInt(gameEnum.Money), PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)));
		Assert.Equal(new Rect(0, 0, 1280, 720), Texture("Bg").pixelInset);
		// Next has moved in from y -1 to 0.08.
		Assert.Equal(0.08f, GameObject.Find("Next").transform.position.y, 3);

		// With 20 s left the reward is 2 × 100 = 200, so money goes from 350 to 550.
		Won(3, 20);
		Assert.Equal(550, PlayerPrefs.GetInt(gameEnum.Money));

		// With the fail flag set, the screen plays no win sound and pays nothing.
		PlayerPrefs.SetString("isLevelFailed", "true");
		Host.Start("Levelcomplete");
		Assert.DoesNotContain("Sound: win", Run("wait 0.3"));
		Assert.Equal(550, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Contains("Loaded scene Menu", Run("click Restart"));
	}

	[Fact]
	public void UnlockCounterRisesWhenTheLevelPlayedIsAtOrPastItUpTo10()
	{
		// The first open raises the counter from 0 to 1, and the second leaves it there. With
		// level 12 played and the counter at 10, it stays at 10.
		Host.Start("Levelcomplete");
		Run("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevels"));
		Host.Start("Levelcomplete");
		Run("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevels"));
		LevelSelection.clickedLevel = 12;
		PlayerPrefs.SetInt("unlockLevels", 10);
		Host.Start("Levelcomplete");
		Run("wait 0.1");
		Assert.Equal(10, PlayerPrefs.GetInt("unlockLevels"));
	}

	[Fact]
	public void VideoButtonComesAfterOneAndAHalfSeconds()
	{
		Host.Start("Levelcomplete");
		// VideoBtn is inactive until about 1.5 s, and Find skips inactive objects, so it returns
		// null until then.
		Run("wait 1.4");
		Assert.Null(GameObject.Find("VideoBtn"));
		Run("wait 0.2");
		Assert.NotNull(GameObject.Find("VideoBtn"));
	}

	[Fact]
	public void AnAdReadyIsShownOtherwiseTheAdActionRuns()
	{
		Host.Start("Levelcomplete");
		// The ad check falls between 0.6 and 0.7 s. With no ad ready, the LEVELFAIL_page action
		// runs. With an ad ready, the ad is shown and no action runs.
		Assert.DoesNotContain("runActions", Run("wait 0.6"));
		Assert.Contains("runActions LEVELFAIL_page 2", Run("wait 0.1"));

		Advertisement.ready = true;
		Host.Start("Levelcomplete");
		string shown = Run("wait 0.7");
		Assert.Contains("Ad shown", shown);
		Assert.DoesNotContain("runActions", shown);
	}

	[Fact]
	public void NextGoesToLevelSelectionAndMarksTheLevelCompleteBelowLevel10()
	{
		// Next from level 3 sets Menu.islevelcomplete, and from level 10 it leaves it false.
		Won(3, 40);
		Assert.Contains("Loaded scene LevelSelection", Run("click Next"));
		Assert.True(Menu.islevelcomplete);
		Won(10, 40);
		Run("click Next");
		Assert.False(Menu.islevelcomplete);
	}

	[Fact]
	public void ShareSendsTheAndroidIntent()
	{
		Won(3, 40);
		// Share prints the Java calls that build and start a plain-text send intent.
		Assert.Contains("Java android.content.Intent.setAction(ACTION_SEND)\nJava android.content.Intent.setType(text/plain)\n"
			+ "Java android.content.Intent.putExtra(EXTRA_SUBJECT, Indian Train Racing 2017)\n"
			+ "Java android.content.Intent.putExtra(EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.trainracing)\n"
			+ "Java currentActivity.startActivity(android.content.Intent)", Run("click Share"));
	}

	[Fact]
	public void RestartGoesToTheMenu()
	{
		Won(3, 40);
		Assert.Contains("Loaded scene Menu", Run("click Restart"));
	}
}
