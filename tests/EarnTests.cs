/*
 * Checks how coins are earned by tapping, by income, by raining coins, by the x2 booster and under
 * pause, and what the coin cap does. Each test sets Data fields directly, drives the game with
 * Play's typed commands, and checks the printed screen and sounds or the Data values.
 */
using System.Text.RegularExpressions;
using Xunit;

public class EarnTests : Play {
	[Fact]
	public void tappingEarnAddsACoinWithItsSoundABigCoinAndTheFirstHint() {
		Assert.Contains("plays coin", run("tap Canvas/Earn"));
		Assert.Equal(1, data.totalCoins);
		string screen = run("tap Canvas/Earn 9", "screen");
		Assert.Contains("Canvas/Shed/BigCoins/BigCoin(Clone): image coin", screen);
		Assert.Contains("CustomMessage/Panel/Text: Good / Earn 70 to buy your first squad", screen);
		// The hint is gone once four seconds have passed.
		Assert.DoesNotContain("CustomMessage/Panel", run("wait 4", "screen"));
	}

	[Fact]
	public void incomeIsAddedEachFrameAndTheLevelTimerCountsDown() {
		// The 70 coins pay exactly for one squad, so the balance starts again from 0.
		data.totalCoins = 70;
		string screen = run("tap Canvas/Army/0/Buy", "wait 3", "screen");
		// Income is added frame by frame at 1 a second, so three seconds give 3 plus a fraction of
		// a frame's income.
		Assert.InRange(data.totalCoins, 3, 3.1);
		Assert.Contains("Canvas/Coins: 3", screen);
		Assert.Contains("Canvas/PerSecond: 1/s", screen);
		Assert.Contains("Canvas/ArmyTab/Owned: 1", screen);
		// The slider shows 3.07 seconds of the 80-second level gone, so 76.93 seconds are left,
		// shown as 1 minute 16.
		Assert.Contains("Canvas/Timer: 1 : 16", screen);
		Assert.Contains("Canvas/LevelSlider: slider 3.07 of 0 to 80", screen);
	}

	[Fact]
	public void coinsRainAtTheIncomesRateAndTheCollectorRemovesThem() {
		data.coinsPerSecond = 1;
		Assert.Equal(3, Regex.Matches(run("wait 2.9", "screen"), "Rain/Coin").Count);
		// Above five coins a second the rain is capped at five a second.
		data.coinsPerSecond = 10;
		// The three earlier coins are still falling, and the second at the 5-a-second cap adds
		// five, giving eight.
		Assert.Equal(8, Regex.Matches(run("wait 1", "screen"), "Rain/Coin").Count);
		// Each coin takes about six seconds to fall into the Collector.
		data.coinsPerSecond = 0;
		Assert.DoesNotContain("Rain/Coin", run("wait 7", "screen"));
	}

	[Fact]
	public void theX2BoosterRunsSixtySecondsThenDoublesTheCoins() {
		data.totalCoins = 100;
		Assert.Contains("ad: rewarded video watched", run("tap Canvas/x2"));
		// With no income the balance stays at 100 while the slider counts 300 down to 150 halfway
		// through.
		Assert.Contains("Canvas/x2Slider: slider 150 of 0 to 300", run("wait 30", "screen"));
		Assert.Equal(100, data.totalCoins);
		Assert.Contains("Canvas/x2Slider: slider 0 of 0 to 300", run("wait 30", "screen"));
		Assert.Equal(200, data.totalCoins);
	}

	[Fact]
	public void pauseStopsTapsIncomeTimerAndBooster() {
		data.coinsPerSecond = 30;
		Assert.Contains("Canvas/Pause/Image: image play", run("tap Canvas/x2", "tap Canvas/Pause", "screen"));
		double coins = data.totalCoins;
		// This snapshot is taken after the pause, so an equal screen after 70 seconds shows that
		// nothing moved.
		string screen = run("screen");
		string paused = run("tap Canvas/Earn", "wait 70", "screen");
		Assert.Equal(coins, data.totalCoins);
		Assert.Equal(screen, paused);
		Assert.Contains("Canvas/Pause/Image: image pause", run("tap Canvas/Pause", "screen"));
		// After the pause ends, the income of 30 a second adds coins again.
		Assert.True(data.totalCoins > coins);
	}

	[Fact]
	public void theCoinCapStartsANewGame() {
		// This amount prints as 9.9B, which is past the cap.
		data.totalCoins = 9900000000;
		data.name = "Ann";
		run("wait 0.2");
		Assert.Equal(0, data.totalCoins);
		Assert.Equal("Ann", data.name);
		// The level is back to the first one, whose length is 80 seconds, as the level slider
		// showed.
		Assert.Equal(80, data.levels[data.currentLevel]);
	}
}
