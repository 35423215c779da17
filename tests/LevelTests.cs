/*
 * Checks how a level ends, which depends on the user's rank in the table. Each test puts one
 * second before the level's end and waits past it.
 */
using System.Linq;
using Xunit;

public class LevelTests : Play {
	// The player buys a third squad, which ranks third in the table.
	void rankThird() {
		data.armyUnits[0].own = 2;
		data.totalCoins = 70;
		run("tap Canvas/Army/0/Buy");
	}

	// One second of the level is left.
	static void lastSecond() {
		find<SceneView>().currentLevelSlider.value = find<SceneView>().currentLevelSlider.maxValue - 1;
	}

	[Fact]
	public void aLevelEndedInTheFirstFourLevelsUp() {
		rankThird();
		data.currentLevel = 2;
		// These are the points of the four rivals, kept so that they can be compared after the
		// level ends.
		int rivals = data.teams.Sum(t => t.points) - data.teams[data.userIndex].points;
		lastSecond();
		string screen = run("wait 0.1", "screen");
		// Level 2 becomes 3, and the first locked army unit moves to index 5.
		Assert.Equal((3, 5), (data.currentLevel, data.lockedArmyIndex));
		Assert.Contains("LevelUpMessage/Panel/Text: Level up! / New units unlocked", screen);
		Assert.Contains("Canvas/Army/3/Buy: button\n", screen);
		// The new level lasts 110 seconds, and 0.03 of it has already passed.
		Assert.Contains("Canvas/LevelSlider: slider 0.03 of 0 to 110", screen);
		Assert.Contains("Rate/Rate: button", screen);
		Assert.True(data.teams.Sum(t => t.points) - data.teams[data.userIndex].points > rivals);
		Assert.DoesNotContain("LevelUpMessage/Panel", run("tap LevelUpMessage/Panel/Close", "screen"));
	}

	[Fact]
	public void aLevelEndedLastIsLostAndANewGameStarts() {
		data.name = "Ann";
		data.totalCoins = 50;
		lastSecond();
		// With 50 coins and no units the user is last.
		string screen = run("wait 0.2", "screen");
		Assert.Contains("LevelUpMessage/Panel/Text: You lost", screen);
		Assert.Contains("Canvas/Earn: button", screen);
		Assert.Equal((0.0, "Ann"), (data.totalCoins, data.name));
	}

	[Fact]
	public void theLastLevelEndedInTheFirstFourIsWonAndANewGameStarts() {
		rankThird();
		// Level 19 is the last of the 20 levels.
		data.currentLevel = 19;
		lastSecond();
		string screen = run("wait 0.2", "screen");
		Assert.Contains("LevelUpMessage/Panel/Text: You won!", screen);
		Assert.Equal((0, 0), (data.currentLevel, data.armyUnits[0].own));
	}
}
