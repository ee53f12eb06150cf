/*
 * Plays rounds through Session commands and checks the screen text: category choice, word display,
 * hits and misses, scoring and medals, hints, game-over buttons, the menu box and the back key.
 * Words come from a random draw, so checks read the current word through Session.Word and build
 * the expected text from it.
 */
using System.Linq;
using Xunit;

public class RoundTests {

	[Fact]
	public void StartShowsTheCategoriesAndBackReturnsHome () {
		using (Session game = new Session ()) {
			game.Launch ();
			string screen = game.Do ("tap Button_Start");
			Assert.Contains ("category_05: Job and Occupation", screen);
			Assert.Contains ("buttons: Category0, Category1", screen);
			Assert.Contains ("buttons: Button_Start", game.Do ("tap Button_Back"));
		}
	}

	[Fact]
	public void CategoryStartsARoundAndPlayReplaysIt () {
		using (Session game = new Session ()) {
			game.Launch ();
			string screen = game.Do ("tap Button_Start", "tap Category5");
			Assert.Contains (game.Word, new[] { "DOCTOR", "TEACHER", "BAKER", "PILOT", "FARMER" });
			// Each hidden letter shows as "_ ", and the trailing newline makes the check cover the
			// whole label rather than a prefix.
			Assert.Contains ("wordIndicator: " + string.Concat (game.Word.Select (c => "_ ")) + "\n", screen);
			Assert.Contains ("intletters:  " + game.Word.Length, screen);
			Assert.Contains ("txtCategory: Job and Occupation", screen);
			Assert.Contains ("txtScore: 0", screen);
			Assert.Contains ("txtHighScore: 0", screen);
			Assert.Contains ("intRound: 0", screen);

			// Button_Play on the category screen replays the last chosen category.
			game.Do ("tap buttonMenu", "tap buttonHome", "tap Button_Start");
			Assert.Contains ("txtCategory: Job and Occupation", game.Do ("tap Button_Play"));
		}
	}

	[Fact]
	public void KeysRevealLettersDrawPartsAndEndTheRound () {
		using (Session game = new Session ()) {
			game.Launch ();
			game.Do ("tap Button_Start", "tap Category3");
			string word = game.Word;
			// Picks the most frequent letter so that one tap reveals every place it holds; for
			// TOMATO, T and O both appear twice and the stable sort keeps T, the first seen.
			char letter = word.GroupBy (c => c).OrderByDescending (g => g.Count ()).First ().Key;
			string shown = string.Concat (word.Select (c => c == letter ? c + " " : "_ "));
			string screen = game.Do ("tap " + letter);
			Assert.Contains ("wordIndicator: " + shown + "\n", screen);
			Assert.Contains (letter + " (disabled)", screen);
			Assert.DoesNotContain ("pillars1", screen);

			// The first of Q, X, J, Z that the word lacks is a sure miss, which draws only the
			// first gallows part.
			screen = game.Do ("tap " + "QXJZ".Except (word).First ());
			Assert.Contains ("pillars1: [pillars1]", screen);
			Assert.DoesNotContain ("pillars2", screen);

			screen = game.Win ();
			// Each letter is worth 10, so a six-letter word would score 60, below 100, which the
			// medal test maps to iconMedal0.
			int score = 10 * word.Length;
			Assert.Contains ("txtWin: You win!", screen);
			Assert.Contains ("wordIndicatorGameOver: " + word, screen);
			Assert.Contains ("txtScoreGameOver: " + score, screen);
			Assert.Contains ("iconMedal: [iconMedal0]", screen);
			// The prefs file holds one tab-separated type, key and value per line, and the high
			// score is written as soon as the round is won.
			Assert.Contains ("int\thighScore\t" + score, System.IO.File.ReadAllText (game.prefs));

			// DECLINED closes the rate prompt that buttonNext brings up after a win.
			screen = game.Do ("tap buttonNext", "tap DECLINED");
			Assert.Contains ("txtHighScore: " + score, screen);
			string lost = game.Lose ();
			Assert.Contains ("txtGameOver: Game over", lost);
			Assert.Contains ("wordIndicatorGameOver: " + game.Word, lost);
			Assert.Contains ("buttons: buttonNew_GameOver,", lost);
		}
	}

	[Fact]
	public void MedalFollowsTheScoreBands () {
		using (Session game = new Session ()) {
			game.Launch ();
			// The index (i + 1) / 2 pairs each band's top with the next band's bottom: 99 gives 0,
			// 100 and 299 give 1, and so on up to 900, which gives 5.
			int[] scores = { 99, 100, 299, 300, 499, 500, 699, 700, 899, 900 };
			for (int i = 0; i < scores.Length; i++) {
				GameController.Main.score = scores [i];
				PlayGame.Play.checkMedal ();
				Assert.Equal ("iconMedal" + (i + 1) / 2, PlayGame.Play.iconMedal.sprite.name);
			}
		}
	}

	[Fact]
	public void GermanKeysPlayGermanWords () {
		using (Session game = new Session ()) {
			game.Launch ();
			game.Do ("tap Button_LanguageGE", "tap Button_Start", "tap Category4");
			// Draws new words through the menu box until the random pick is BÄR, to test a key
			// with an umlaut.
			while (game.Word != "BÄR") {
				game.Do ("tap buttonMenu", "tap buttonNew_Box");
			}
			Assert.Contains ("wordIndicator: _ Ä _ ", game.Do ("tap Ä"));
			Assert.Contains ("txtWin: Gewonnen!", game.Win ());
		}
	}

	[Fact]
	public void FreeHintRevealsOneLetterOnceThenGivesWayToTheAdHint () {
		using (Session game = new Session ()) {
			game.Launch ();
			game.Do ("tap Button_Start", "tap Category2");
			string screen = game.Do ("tap buttonHintFree");
			// The free hint reveals the word's first letter and disables its key.
			Assert.Contains ("wordIndicator: " + game.Word [0] + " ", screen);
			Assert.Contains (game.Word [0] + " (disabled)", screen);
			Assert.Contains ("txtHintNotFree: Watch an ad for a hint", screen);
			Assert.Contains ("buttonHintAds", screen);
			Assert.DoesNotContain ("buttonHintFree", screen);
		}
	}

	[Fact]
	public void GameOverButtonsGoOnStartOverOrGoHome () {
		using (Session game = new Session ()) {
			game.Launch ();
			game.Do ("tap Button_Start", "tap Category1");
			string word = game.Word;
			game.Win ();
			string screen = game.Do ("tap buttonNext", "tap DECLINED");
			Assert.Contains ("txtScore: " + 10 * word.Length, screen);
			// The letter keys listed show that a new round is in play with the score kept.
			Assert.Contains ("buttons: A, B", screen);

			game.Lose ();
			screen = game.Do ("tap buttonNew_GameOver");
			Assert.Contains ("txtScore: 0", screen);
			Assert.Contains ("intRound: 0", screen);
			Assert.Contains ("buttons: A, B", screen);

			game.Lose ();
			screen = game.Do ("tap buttonHome_GameOver");
			Assert.Contains ("buttons: Button_Start", screen);
			// Going home from game over resets the score label to 0.
			Assert.Equal ("0", Session.Text ("txtScore"));
		}
	}

	[Fact]
	public void MenuBoxResumesGoesHomeOrStartsANewWord () {
		using (Session game = new Session ()) {
			game.Launch ();
			game.Do ("tap Button_Start", "tap Category1");
			string word = game.Word;
			game.Do ("tap " + word [0]);
			Assert.Contains ("buttons: buttonBack, buttonHome, buttonNew_Box", game.Do ("tap buttonMenu"));
			string screen = game.Do ("tap buttonBack");
			Assert.Equal (word, game.Word);
			Assert.Contains (word [0] + " (disabled)", screen);

			game.Do ("tap buttonMenu");
			// A new word from the menu box re-enables every key.
			Assert.DoesNotContain (" (disabled)", game.Do ("tap buttonNew_Box"));

			game.Win ();
			game.Do ("tap buttonNext", "tap DECLINED", "tap buttonMenu");
			Assert.Contains ("buttons: Button_Start", game.Do ("tap buttonHome"));
			Assert.Equal ("0", Session.Text ("txtScore"));
			Assert.Equal ("0", Session.Text ("intRound"));
		}
	}

	[Fact]
	public void BackKeyFollowsTheScreen () {
		using (Session game = new Session ()) {
			game.Launch ();
			// On home, back opens the quit confirm and a second back closes it; in a round it
			// toggles the menu box, and after a loss or a win back still shows the round's
			// buttonMenu and buttonHintFree.
			Assert.Contains ("buttons: Button_Cancel, Button_Quit", game.Do ("back"));
			Assert.Contains ("buttons: Button_Start", game.Do ("back"));
			game.Do ("tap Button_Start");
			Assert.Contains ("buttons: Button_Start", game.Do ("back"));
			game.Do ("tap Button_Start", "tap Category1");
			Assert.Contains ("buttons: buttonBack, buttonHome, buttonNew_Box", game.Do ("back"));
			Assert.Contains ("buttonMenu, buttonHintFree", game.Do ("back"));
			game.Lose ();
			Assert.Contains ("buttonMenu, buttonHintFree", game.Do ("back"));
			game.Win ();
			Assert.Contains ("buttonMenu, buttonHintFree", game.Do ("back"));

			game.Do ("tap buttonMenu", "tap buttonHome", "back");
			// Button_Quit prints [quit] and sets the engine's hasQuit flag.
			Assert.Contains ("[quit]", game.Do ("tap Button_Quit"));
			Assert.True (UnityEngine.Application.hasQuit);
		}
	}
}
