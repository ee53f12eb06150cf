/*
 * Checks features that depend on a connection or on saved counters: ad-locked categories, the ad
 * hint, banner and interstitial ads, the house popup read from a JSON feed, the rate prompt,
 * leaderboards, sharing and store links. Launch options set the connection and the feed location,
 * and the network command toggles the connection during a session.
 */
using System.IO;
using Xunit;

public class ServiceTests {

	[Fact]
	public void LockedCategoryCountsAdViewsWithACountdown () {
		using (Session game = new Session ()) {
			game.Launch (offline: true);
			// Offline, a locked category shows the no-connection box instead of the unlock offer.
			Assert.Contains ("noconnectionunlock_txt: No connection.", game.Do ("tap Button_Start", "tap Category6"));
			Assert.Contains ("buttons: Category0", game.Do ("tap buttonCancelConnectionUnlock"));

			game.Do ("network on");
			Assert.Contains ("countAdsToUnlock: 0", game.Do ("tap Category6"));
			// Confirming an unlock counts one ad view and loads an interstitial; during the
			// 4-second countdown both buttons stay disabled, and the back command leaves the
			// countdown in place.
			string screen = game.Do ("tap buttonOK", "back");
			Assert.Contains ("countAdsToUnlock: 1", screen);
			Assert.Contains ("[ads] interstitial loaded", screen);
			Assert.Contains ("timeCount: (4)\nbuttons: buttonOK (disabled), buttonCancel (disabled)", screen);
			screen = game.Do ("wait 5");
			Assert.Contains ("[ads] interstitial shown", screen);
			Assert.Contains ("timeCount: \nbuttons: buttonOK, buttonCancel", screen);
			Assert.Contains ("buttons: Category0", game.Do ("tap buttonCancel"));

			// After a relaunch the count is still 1, so it is kept in the prefs file.
			game.Launch ();
			Assert.Contains ("countAdsToUnlock: 1", game.Do ("tap Button_Start", "tap Category7", "tap buttonCancel", "tap Category6"));
			Assert.Contains ("noconnectionunlock_txt", game.Do ("network off", "tap buttonOK"));
		}
	}

	[Fact]
	public void AdHintNeedsAConnectionAndGivesOneLetter () {
		using (Session game = new Session ()) {
			game.Launch ();
			// The free hint is used first so that the ad hint button is shown.
			game.Do ("tap Button_Start", "tap Category1", "tap buttonHintFree", "network off");
			Assert.Contains ("noconnectionhint_txt: No connection.", game.Do ("tap buttonHintAds"));
			string screen = game.Do ("tap buttonCancelConnectionHint");
			Assert.Contains ("wordIndicator: " + game.Word [0] + " ", screen);

			screen = game.Do ("network on", "tap buttonHintAds");
			Assert.Contains ("[ads] interstitial shown", screen);
			Assert.Contains ("buttonHintAds (disabled)", screen);
			// A successful ad hint reveals the second letter after the first one from the free
			// hint.
			Assert.Contains (game.Word [1] + " (disabled)", screen);
		}
	}

	[Fact]
	public void AdsStartOnTheThirdConnectedLaunch () {
		using (Session game = new Session ()) {
			// The first two launches show no banner; the third does, and the interstitial waits
			// for a new word.
			game.Launch ();
			game.Launch ();
			Assert.DoesNotContain ("[ads] banner", game.Do ("tap Button_Start", "tap Category1", "tap buttonMenu"));
			game.Launch ();
			string screen = game.Do ("tap Button_Start", "tap Category1", "tap buttonMenu");
			Assert.Contains ("[ads] banner 1 shown", screen);
			Assert.DoesNotContain ("[ads] interstitial shown", screen);
			screen = game.Do ("tap buttonNew_Box", "tap buttonMenu");
			Assert.Contains ("[ads] interstitial shown", screen);
			Assert.DoesNotContain ("banner 2", screen);
			Assert.Contains ("[ads] banner 1 removed", game.Do ("tap buttonHome"));
		}
	}

	/// <summary>
	/// Writes a one-entry popup feed to a temp file: two ads, the first with an empty image and the
	/// second using the feed file itself as its image, plus the given action, a time of 10 and a
	/// timestart of 2.
	/// </summary>
	static string Feed (string action) {
		string feed = Path.GetTempFileName ();
		File.WriteAllText (feed, "{\"JaldeTra\":[{\"type\":\"popupfull\",\"ids\":0,\"action\":\"" + action + "\",\"time\":10,\"timestart\":2,\"ads\":{\"ad\":["
			+ "{\"image\":\"\",\"url\":\"https://one.test/\"},{\"image\":\"" + feed + "\",\"url\":\"https://two.test/\"}]}}]}");
		return feed;
	}

	[Fact]
	public void HousePopupShowsFromTheFourthConnectedLaunch () {
		using (Session game = new Session ()) {
			string once = Feed ("startgame"), every = Feed ("everyminutes");
			game.Launch (popupUrl: once);
			game.Launch (popupUrl: once);
			game.Launch (popupUrl: once);
			// On the third launch no popup comes even after 3 s.
			Assert.DoesNotContain ("ChooseOK_Full", game.Do ("wait 3"));
			game.Launch (popupUrl: once);
			Assert.DoesNotContain ("ChooseOK_Full", game.Do ("wait 1"));
			// From the fourth launch the popup appears once 2 s have passed, matching timestart,
			// and OK opens the first ad's link.
			Assert.Contains ("ChooseOK_Full, ChooseCancel_Full", game.Do ("wait 1"));
			Assert.Contains ("[url] https://one.test/", game.Do ("tap ChooseOK_Full"));
			// With the startgame action the popup does not return, even after 12 s.
			Assert.DoesNotContain ("ChooseOK_Full", game.Do ("wait 12"));

			game.Launch (popupUrl: every);
			// With everyminutes it comes back 10 s after Cancel, matching time.
			Assert.Contains ("ImageContent_Full: [" + Path.GetFileName (every) + "]", game.Do ("wait 4"));
			Assert.DoesNotContain ("ChooseOK_Full", game.Do ("tap ChooseCancel_Full"));
			Assert.Contains ("ChooseOK_Full, ChooseCancel_Full", game.Do ("wait 10"));
			Assert.Contains ("[url] https://one.test/", game.Do ("tap ChooseOK_Full"));

			// With id_Ad_Full saved as 5, past the feed's two ads, OK still opens the first ad's
			// link.
			File.AppendAllText (game.prefs, "int\tid_Ad_Full\t5\n");
			game.Launch (popupUrl: once);
			Assert.Contains ("[url] https://one.test/", game.Do ("wait 3", "tap ChooseOK_Full"));

			game.Launch (popupUrl: once + ".missing");
			// A missing feed file leaves no object whose name holds PopUp.
			Assert.DoesNotContain ("PopUp", string.Join (",", System.Linq.Enumerable.Select (UnityEngine.GameObject.All (), g => g.name)));
			File.Delete (once);
			File.Delete (every);
		}
	}

	static string WinAndNext (Session game) {
		game.Do ("tap Button_Start", "tap Category1");
		game.Win ();
		return game.Do ("tap buttonNext");
	}

	[Fact]
	public void RatePromptAnswersSetTheLaunchGap () {
		using (Session game = new Session ()) {
			game.Launch ();
			string screen = WinAndNext (game);
			Assert.Contains ("title: Rate this game\nmessage: If you enjoy playing", screen);
			Assert.Contains ("RATED, REMIND, DECLINED", screen);
			// REMIND brings the prompt back on the next launch as a [rate] line.
			game.Do ("tap REMIND");

			game.Launch ();
			Assert.Contains ("[rate] Rate this game", WinAndNext (game));
			Assert.Contains ("[url] " + GameController.Main.androidAppUrl, game.Do ("tap RATED"));
			// RATED opens the store link and saves checkRate as 15, and the following launch shows
			// no prompt.
			Assert.Contains ("int\tcheckRate\t15", File.ReadAllText (game.prefs));
			game.Launch ();
			Assert.DoesNotContain ("[rate]", WinAndNext (game));
		}
	}

	[Fact]
	public void LeaderboardsSharingAndStoreLinks () {
		using (Session game = new Session ()) {
			game.Launch ();
			string store = GameController.Main.androidAppUrl;
			game.Do ("tap Button_Start", "tap Category1");
			game.Win ();
			string score = Session.Text ("txtScoreGameOver");
			string screen = game.Do ("tap button_HighScore", "wait 1");
			Assert.Contains ("[game services] score " + score + " submitted", screen);
			Assert.Contains (": best " + score, screen);
			// Sharing from game over attaches a 1080x1920 screenshot, while sharing from home
			// sends the link alone.
			Assert.Contains ("[share] Facebook: " + store + " with a 1080x1920 screenshot", game.Do ("tap buttonShareFacebook"));
			Assert.Contains ("[share] Twitter: " + store + "\n", game.Do ("tap buttonShareTwitter"));

			game.Do ("tap buttonHome_GameOver");
			Assert.Contains ("[game services] leaderboards: ", game.Do ("tap Button_HighScore"));
			Assert.Contains ("[share] Facebook: " + store + "\n", game.Do ("tap Button_ShareFacebook"));
			Assert.Contains ("[share] Twitter: " + store + "\n", game.Do ("tap Button_ShareTwitter"));
			Assert.Contains ("[url] " + store, game.Do ("tap Button_Rate"));
			Assert.Contains ("[url] " + GameController.Main.androiMoreAppUrl, game.Do ("tap Button_MoreGame"));
		}
	}
}
