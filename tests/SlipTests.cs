/*
 * Checks screen and counter details that other tests pass over: the back key after Back or Play,
 * the round count, the French category name and the unlock on the fifth ad view.
 */
using System.IO;
using Xunit;

public class SlipTests {

	[Fact]
	public void BackKeyOnHomeAfterCategoryBackOpensQuitConfirm () {
		using (Session game = new Session ()) {
			game.Launch ();
			// Leaving the category screen with Button_Back must leave home in the state where back
			// opens the quit confirm.
			game.Do ("tap Button_Start", "tap Button_Back");
			Assert.Contains ("buttons: Button_Cancel, Button_Quit", game.Do ("back"));
		}
	}

	[Fact]
	public void BackKeyInARoundFromPlayOpensTheMenuBox () {
		using (Session game = new Session ()) {
			game.Launch ();
			game.Do ("tap Button_Start", "tap Button_Play");
			Assert.Contains ("buttons: buttonBack, buttonHome, buttonNew_Box", game.Do ("back"));
		}
	}

	[Fact]
	public void RoundRisesByOneForEachRoundWon () {
		using (Session game = new Session ()) {
			game.Launch ();
			game.Do ("tap Button_Start", "tap Category1");
			game.Win ();
			// Each won round adds one to intRound.
			Assert.Contains ("intRound: 1", game.Do ("tap buttonNext", "tap DECLINED"));
			game.Win ();
			Assert.Contains ("intRound: 2", game.Do ("tap buttonNext"));
		}
	}

	[Fact]
	public void FrenchRoundShowsTheFrenchCategoryName () {
		using (Session game = new Session ()) {
			game.Launch ();
			string screen = game.Do ("tap Button_LanguageFR", "tap Button_Start", "tap Category3");
			Assert.Contains ("category_03: Plante", screen);
			Assert.Contains ("txtCategory: Plante", screen);
		}
	}

	[Fact]
	public void FifthAdViewUnlocksAsTheCategoryListCounts () {
		using (Session game = new Session ()) {
			// Seeds four saved ad views, so the next confirmed view, the fifth, unlocks Category6
			// at once and lets it open a round.
			File.WriteAllText (game.prefs, "int\tCate06CountLock\t4\n");
			game.Launch ();
			game.Do ("tap Button_Start", "tap Category6");
			string screen = game.Do ("tap buttonOK");
			Assert.Contains ("Category6: [spriteCategoryUnLock]", screen);
			Assert.DoesNotContain ("buttonOK", screen);
			Assert.Contains ("txtCategory: Transportation", game.Do ("tap Category6"));
		}
	}
}
