/*
 * Tests GSConfig's stored progress, achievements, saved-game snapshot and Play Games sign-in flow.
 * Each test drives the menu or a static GSConfig method, then reads PlayerPrefs, GSConfig's
 * statics or the text from Printed. Printed is treated as the output since its last call: the
 * exact match after a second ShowLeaderBoard depends on that.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

public class GSConfigTests : Play
{
	/// <summary>
	/// With nothing stored, Start writes eighteen zeros. A stored array of two values is taken as
	/// it stands, not padded to eighteen.
	/// </summary>
	[Fact]
	public void StartWritesEighteenZerosOrTakesTheStoredArray()
	{
		Host.Start("Menu");
		Run("wait 0.1");
		Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));

		PlayerPrefsX.SetIntArray("objCollectedCount", new[] { 4, 7 });
		Host.Start("Menu");
		Run("wait 0.1");
		Assert.Equal(new[] { 4, 7 }, GSConfig.objCollectList);
	}

	/// <summary>
	/// Sets BestScore, runs the check and returns the digits of the achievement ids it printed, in
	/// order. Because Printed only returns new output, each call counts only its own check.
	/// </summary>
	string[] Unlocked(int bestScore)
	{
		PlayerPrefs.SetInt("BestScore", bestScore);
		GSConfig.CheckAchievments();
		return Regex.Matches(Printed(), @"unlockAchievement YOUR_ACHIEVEMENT_ID_(\d)").Select(m => m.Groups[1].Value).ToArray();
	}

	[Fact]
	public void BestScoreUnlocksEachAchievementFromItsMark()
	{
		Assert.Equal(new[] { "1", "2", "3" }, Unlocked(60));
		Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Unlocked(200));
		Assert.Empty(Unlocked(5));
	}

	[Fact]
	public void SaveJoinsDistanceCoinsAndGems()
	{
		// With none of the three keys set, each part of the snapshot is 1. The joined key text is
		// distance, coins and gems separated by underscores.
		GSConfig.SaveMyDataSavedGames();
		Assert.Contains("saveSnapshot trainsimSavedKey: 1_1_1 ", Printed());

		PlayerPrefs.SetInt("bestDistance", 120);
		PlayerPrefs.SetInt("totalCoins", 300);
		PlayerPrefs.SetInt("totalGems", 5);
		GSConfig.SaveMyDataSavedGames();
		// The description repeats the three values with their labels.
		Assert.Contains("saveSnapshot trainsimSavedKey: 120_300_5 (120 Best Distance, 300 Coins, 5 Total Gems, MostRecentlyModified)", Printed());
	}

	// GSConfig started in the Menu as the game does, signed out, then asked to show something.
	string AskedSignedOut(Action show)
	{
		Host.Start("Menu");
		Run("wait 0.1");
		show();
		return Printed();
	}

	[Fact]
	public void AchievementsShowOnceSignInSucceeds()
	{
		Assert.Contains("GPG authenticate: signed in\nGPG showAchievements", AskedSignedOut(GSConfig.ShowAchievements));
		// Once the achievements have been shown after sign-in, the flag is back to false.
		Assert.False(GameConfigs2015.ShowAchievementsOnSignIn);
	}

	[Fact]
	public void LeaderBoardShowsOnceSignInSucceedsOrAtOnceWhenSignedIn()
	{
		Assert.Contains("GPG authenticate: signed in\nGPG showLeaderboard YOUR_LEADERBOARD_ID", AskedSignedOut(GSConfig.ShowLeaderBoard));
		Assert.True(GSConfig.isSignG);
		// Already signed in, the leaderboard shows at once with no authenticate line before it.
		GSConfig.ShowLeaderBoard();
		Assert.Equal("GPG showLeaderboard YOUR_LEADERBOARD_ID\n", Printed());
	}

	[Fact]
	public void SavedGamesShowOnceSignInSucceedsAndLoadTheSave()
	{
		Assert.Contains("GPG authenticate: signed in\nGPG showSnapshotList 5, Saved Game Progress.., creation False, delete False\n"
			+ "GPG loadSnapshot trainsimSavedKey", AskedSignedOut(GSConfig.ShowSavedGames));
	}

	[Fact]
	public void FailedSignInLeavesSignedOutAndShowsNothing()
	{
		// Makes the stubbed sign-in fail. The show request must then print the failure and nothing
		// else.
		PlayGameServices.signInFails = true;
		string failed = AskedSignedOut(GSConfig.ShowLeaderBoard);
		Assert.Contains("Sign in failed GPG", failed);
		Assert.DoesNotContain("showLeaderboard", failed);
		Assert.False(GSConfig.isSignG);
	}
}
