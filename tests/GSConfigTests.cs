using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GSConfigTests : Play
{
	[Fact]
	public void G1_StartWritesEighteenZerosOrTakesTheStoredArray()
	{
		Host.Start("Menu");
		Run("wait 0.1");
		Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));

		PlayerPrefsX.SetIntArray("objCollectedCount", new[] { 4, 7 });
		Host.Start("Menu");
		Run("wait 0.1");
		Assert.Equal(new[] { 4, 7 }, GSConfig.objCollectList);
	}

	string[] Unlocked(int bestScore)
	{
		PlayerPrefs.SetInt("BestScore", bestScore);
		GSConfig.CheckAchievments();
		return Regex.Matches(Printed(), @"unlockAchievement YOUR_ACHIEVEMENT_ID_(\d)").Select(m => m.Groups[1].Value).ToArray();
	}

	[Fact]
	public void G2_BestScoreUnlocksEachAchievementFromItsMark()
	{
		Assert.Equal(new[] { "1", "2", "3" }, Unlocked(60));
		Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Unlocked(200));
		Assert.Empty(Unlocked(5));
	}

	[Fact]
	public void G6_SaveJoinsDistanceCoinsAndGems()
	{
		GSConfig.SaveMyDataSavedGames();
		Assert.Contains("saveSnapshot trainsimSavedKey: 1_1_1 ", Printed());

		PlayerPrefs.SetInt("bestDistance", 120);
		PlayerPrefs.SetInt("totalCoins", 300);
		PlayerPrefs.SetInt("totalGems", 5);
		GSConfig.SaveMyDataSavedGames();
		Assert.Contains("saveSnapshot trainsimSavedKey: 120_300_5 (120 Best Distance, 300 Coins, 5 Total Gems, MostRecentlyModified)", Printed());
	}
}
