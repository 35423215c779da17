/*
 * Checks buying and selling units, locked units, the branch tabs and the league table. Coins and
 * owned units are set directly in Data, the units are bought through tapping, and the prices,
 * income, net worth and printed screen are compared.
 */
using System.Text.RegularExpressions;
using Xunit;

public class UnitTests : Play {
	[Fact]
	public void buyingAUnitInEachBranchRaisesItsPriceIncomeAndNetWorth() {
		data.totalCoins = 100000;
		data.lockedNavyIndex = 1;
		// The panels are built again so that the navy unit unlocked just above can be bought.
		find<MachineView>().populate();
		string bought = run("tap Canvas/Army/0/Buy 3", "tap Canvas/AirforceTab", "tap Canvas/Airforce/0/Buy", "tap Canvas/NavyTab", "tap Canvas/Navy/0/Buy", "screen");
		// Three squads at 70, 81 and 94 leave the army price at 109.
		Assert.Equal(new double[] { 109, 3512, 6290 }, new[] { data.armyUnits[0].price, data.airforceUnits[0].price, data.navyUnits[0].price });
		// Three squads give 1 each, the first air unit 23 and the first navy unit 43.
		Assert.Equal(3 + 23 + 43, data.coinsPerSecond);
		// Net worth is the sum of the prices paid.
		Assert.Equal(70 + 81 + 94 + 3010 + 5390, data.netWorth);
		Assert.Contains("Canvas/Navy/0/Price/Text: 6.29K", bought);
		// The third army unit brings an interstitial; the first of the other branches none.
		Assert.Single(Regex.Matches(bought, "ad: interstitial"));
		Assert.Contains("Canvas/Table/Row3/Squad/Text: 3", bought);
	}

	[Fact]
	public void aUnitIsNotBoughtWithoutTheMoneyOrWhileLocked() {
		string refused = run("tap Canvas/Army/0/Buy", "screen");
		Assert.Contains("CustomMessage/Panel/Text: Not enough money to buy it", refused);
		Assert.Contains("plays locked", refused);
		data.totalCoins = 100000;
		// Army unit 3 is locked at the start, so its button refuses the tap even with enough
		// money.
		Assert.Contains("Canvas/Army/3/Buy is not interactable", run("tap Canvas/Army/3/Buy"));
		Assert.Equal(0, data.ownedArmyUnits);
	}

	[Fact]
	public void sellingAUnitRefundsItAndLowersTheIncome() {
		data.totalCoins = 70;
		run("tap Canvas/Army/0/Buy");
		data.totalCoins = 0;
		run("tap Canvas/Army/0/Sell");
		// The sale refunds 67 and the price falls to 67, so 3 of the 70 paid stays in net worth.
		Assert.Equal((67.0, 0.0, 67.0, 3.0), (data.totalCoins, data.coinsPerSecond, data.armyUnits[0].price, data.netWorth));
		Assert.Contains("CustomMessage/Panel/Text: You don't own it", run("tap Canvas/Army/0/Sell", "screen"));
		Assert.Equal(67, data.totalCoins);
		// Prices past the 32-bit integer range keep rising and falling.
		data.armyUnits[0].price = 3e9;
		data.totalCoins = 4e9;
		run("tap Canvas/Army/0/Buy");
		Assert.Equal(3500999936, data.armyUnits[0].price);
		run("tap Canvas/Army/0/Sell");
		Assert.Equal(2916333056, data.armyUnits[0].price);
	}

	[Fact]
	public void theTabsShowOneUnitPanelAtATime() {
		string screen = run("tap Canvas/AirforceTab", "screen");
		Assert.Contains("Canvas/Airforce/0/Name: missiles", screen);
		Assert.DoesNotContain("Canvas/Army/", screen);
		screen = run("tap Canvas/NavyTab", "screen");
		Assert.Contains("Canvas/Navy/0/Name: assault boat", screen);
		Assert.DoesNotContain("Canvas/Airforce/", screen);
	}

	[Fact]
	public void theLeagueTableRanksTheTeamsByPointsWithTheirFlags() {
		data.armyUnits[7].own = 2;
		data.totalCoins = 70;
		string screen = run("tap Canvas/Army/0/Buy", "screen");
		// A squad and two tanks make 1 + 2 * 3 points: behind the first rival's 14, ahead of the second's 6.
		Assert.Contains("Canvas/Table/Row1/Flag/Image: image usa\nCanvas/Table/Row1/Squad/Text: 4", screen);
		Assert.Contains("Canvas/Table/Row2/Rank/Text: 2\nCanvas/Table/Row2/Flag/Image: image 100\nCanvas/Table/Row2/Squad/Text: 1\nCanvas/Table/Row2/Tank/Text: 2", screen);
		Assert.Contains("Canvas/Table/Row2/Points/Text: 7", screen);
		Assert.Contains("Canvas/Table/Row3/Flag/Image: image russia", screen);
		// The user's team moved from index 4 to 1, matching its second row.
		Assert.Equal(1, data.userIndex);
	}
}
