/*
 * Checks the settings panel and its switches, and the rate prompt its Close opens, plus the
 * sharing, the remove-ads purchase and the reset. The tests drive them by tapping through Play and
 * check the printed ads, sounds, store and browser lines and the Data flags.
 */
using Xunit;

public class SettingsTests : Play {
	/// <summary>
	/// The id at the end is Application.identifier.
	/// </summary>
	const string storePage = "http://play.google.com/store/apps/details?id=com.example.idlewar";

	[Fact]
	public void settingsOpenWithAnInterstitialAndTheirCloseBringsTheRatePrompt() {
		string opened = run("tap Canvas/Settings", "screen");
		Assert.Contains("ad: interstitial", opened);
		Assert.Contains("Settings/Sound/Text: ON", opened);
		Assert.DoesNotContain("Settings/Restore", opened);
		string closed = run("tap Settings/Close", "screen");
		Assert.DoesNotContain("Settings/", closed);
		Assert.Contains("Rate/Rate: button", closed);
	}

	[Fact]
	public void theMusicFollowsItsSwitchAndTheSoundsTheirs() {
		run("tap Canvas/Settings");
		// AudioSource prints a volume change only while the clip is playing.
		Assert.Contains("music now at volume 0", run("tap Settings/Music"));
		// With Sound off, the tap of Close plays at volume 0.
		Assert.Contains("plays tap at volume 0", run("tap Settings/Sound", "tap Settings/Close"));
		// A restart on the same saves starts the music at volume 0, so the switch was saved.
		Assert.Contains("plays music in a loop at volume 0", restart());
	}

	[Fact]
	public void theRatePromptRatesOnceOrCloses() {
		run("tap Canvas/Settings", "tap Settings/Close");
		// Closing the prompt does not rate, so it comes back after the next visit to the settings.
		Assert.DoesNotContain("Rate/", run("tap Rate/Close", "screen"));
		Assert.False(data.isRated);
		run("tap Canvas/Settings", "tap Settings/Close");
		Assert.Contains("open " + storePage, run("tap Rate/Rate"));
		Assert.True(data.isRated);
		// Once rated, the prompt no longer appears.
		Assert.DoesNotContain("Rate/", run("tap Canvas/Settings", "tap Settings/Close", "screen"));
	}

	[Fact]
	public void settingsRateAndShareTheStorePage() {
		string output = run("tap Canvas/Settings", "tap Settings/Rate", "tap Settings/Share");
		Assert.Contains("open " + storePage, output);
		Assert.Contains("share: " + storePage, output);
		Assert.True(data.isRated);
	}

	[Fact]
	public void removeAdsIsUnpaidUntilTheStoreIsPaidAndThenSurvivesAReset() {
		string unpaid = run("tap Canvas/Settings", "tap Settings/RemoveAds", "screen");
		Assert.Contains("store: remove_ads not paid", unpaid);
		Assert.Contains("CustomMessage/Panel/Text: The purchase did not go through", unpaid);
		// With nothing paid, a restore buys nothing.
		IapManager.instance._restore();
		Assert.False(data.iapData.adsBought);
		// Play's Dispose clears AppStore.paid, so this payment does not carry into other tests.
		AppStore.paid.Add("remove_ads");
		run("tap Settings/RemoveAds");
		Assert.True(data.iapData.adsBought);
		// No interstitial after the reset shows that adsBought outlived the new game.
		Assert.DoesNotContain("ad: interstitial", run("tap Settings/Reset", "wait 0.2", "tap Canvas/Settings"));
		Assert.True(data.iapData.adsBought);
	}

	[Fact]
	public void resetStartsANewGameWithTheNameAndEmblemThatUpdateUserPrefsSet() {
		data.updateUserPrefs("Ann", "101");
		data.totalCoins = 500;
		try {
			Assert.Contains("Canvas/Earn: button", run("tap Canvas/Settings", "tap Settings/Reset", "wait 0.2", "screen"));
			Assert.Equal(("Ann", "101", 0.0), (data.name, data.emblem, data.totalCoins));
			// The user's team is the fifth and last of the teams, as in a first start.
			Assert.Equal((4, "101"), (data.userIndex, data.teams[4].emblem));
		} finally {
			// Puts back the emblem "100" that the other tests expect on the user's flag.
			data.updateUserPrefs("John", "100");
		}
	}
}
