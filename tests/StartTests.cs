/*
 * Checks the first start, the reading back of a saved game and the offline reward it pays, and the
 * short coin format. Each test restarts on the same save folder to prove what was saved.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StartTests : Play {
	[Fact]
	public void aFirstStartSeedsAndSavesANewGameAndOpensIt() {
		Assert.Equal(20, data.levels.Count);
		Assert.Equal(new[] { 11, 10, 8 }, new[] { data.armyUnits.Count, data.airforceUnits.Count, data.navyUnits.Count });
		Assert.Equal(5, data.teams.Count);
		Assert.Equal(4, data.userIndex);
		Assert.True(ES2.Exists("data wwic"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Assert.Contains("Canvas/Earn: button", run("screen"));
	}

	[Fact]
	public void aSavedGameThatEarnsIsReadBackAndPaysItsRewardOnce() {
		data.totalCoins = 70;
		run("tap Canvas/Army/0/Buy");
		data.totalCoins = 0;
		restart();
		Assert.Equal(1, data.armyUnits[0].own);
		// One bought squad raised the price from 70 to 81.
		Assert.Equal(81, data.armyUnits[0].price);
		double reward = double.Parse(Regex.Match(run("screen"), @"Canvas/Reward: (\d+)").Groups[1].Value);
		Assert.InRange(reward, 50, 99);
		run("tap Canvas/TakeIt");
		Assert.Equal(reward, data.totalCoins);
		Assert.Contains("Canvas/Earn: button", run("wait 0.1", "screen"));

		restart();
		reward = double.Parse(Regex.Match(run("screen"), @"Canvas/Reward: (\d+)").Groups[1].Value);
		double coins = data.totalCoins;
		Assert.Contains("ad: rewarded video watched", run("tap Canvas/x2"));
		// Tapping x2 on the reward screen pays the reward twice.
		Assert.Equal(coins + 2 * reward, data.totalCoins);
	}

	[Fact]
	public void coinAmountsAreWrittenShortAndRewardsRoundUp() {
		// Amounts are cut, not rounded: 999.9 gives "999" and 1239 gives "1.23K".
		Assert.Equal(new[] { "999", "1.23K", "2.5M", "9.9B" }, new[] { MyUtils.toString(999.9), MyUtils.toString(1239), MyUtils.toString(2500000), MyUtils.toString(9900000000) });
		Assert.Equal(1.1, MyUtils.RoundUp(1.1, 2));
		// RoundUp goes up at the second decimal, so 12.341 gives 12.35.
		Assert.Equal(12.35, MyUtils.RoundUp(12.341, 2));
	}
}
