/*
 * Launches the home screen through a Session and checks what saved preferences carry into the next
 * launch: the language of the art and labels, the reminder notification, and sound muting. It also
 * checks how the language buttons switch labels, pictures and word lists.
 */
using Xunit;

public class LaunchTests {

	[Fact]
	public void HomeScreenIsInTheSavedLanguage () {
		using (Session game = new Session ()) {
			string screen = game.Launch ();
			Assert.Contains ("GameName: [GameName_English]", screen);
			Assert.Contains ("Button_LanguageEN (disabled)", screen);
			// 86400 s is one day; the reminder text follows the saved language, as the French
			// launch below shows.
			Assert.Contains ("[notification] in 86400 s: Hangman misses you - Come back and guess a new word today!", screen);

			// Relaunching with the same Session reuses its prefs file, so the French choice must
			// have been saved.
			game.Do ("tap Button_LanguageFR");
			screen = game.Launch ();
			Assert.Contains ("GameName: [GameName_French]", screen);
			Assert.Contains ("Button_Rate: [BtnRate_French]", screen);
			Assert.Contains ("[notification] in 86400 s: Le pendu t'attend", screen);
		}
	}

	[Fact]
	public void SoundButtonsMuteAndTheChoiceHolds () {
		using (Session game = new Session ()) {
			game.Launch ();
			// Tapping the sound button swaps it in the button list for its opposite.
			Assert.Contains ("buttons: Button_Start, Button_ShareFacebook, Button_ShareTwitter, Button_HighScore, Button_Rate, Button_MoreGame, Button_SoundOFF,", game.Do ("tap Button_SoundON"));
			Assert.DoesNotContain ("[sound]", game.Do ("tap Button_Start"));

			string screen = game.Launch ();
			Assert.Contains ("Button_SoundOFF", screen);
			Assert.DoesNotContain ("Button_SoundON", screen);
			// Do runs its commands in order and returns all their output together, so the click
			// sound is looked for after the Start tap.
			Assert.Contains ("[sound] soundButton", game.Do ("tap Button_SoundOFF", "tap Button_Start"));
		}
	}

	[Fact]
	public void LanguageButtonsSwitchLabelsArtAndWords () {
		using (Session game = new Session ()) {
			game.Launch ();
			string screen = game.Do ("tap Button_LanguageFR", "tap Button_Start");
			Assert.Contains ("GameName: [GameName_French]", screen);
			Assert.Contains ("Button_MoreGame: [BtnMore_French]", screen);
			Assert.Contains ("Button_LanguageEN, Button_LanguageGE, Button_LanguageFR (disabled)", screen);
			Assert.Contains ("category_txt: Choisis une catégorie", screen);
			Assert.Contains ("category_01: Santé et Anatomie", screen);

			game.Do ("tap Button_Back");
			screen = game.Do ("tap Button_LanguageGE");
			Assert.Contains ("iconChooseGE: [iconChooseGE]", screen);
			Assert.DoesNotContain ("iconChooseFR", screen);
			Assert.Contains ("GameName: [GameName_German]", screen);
			Assert.Contains ("Button_Rate: [BtnRate_German]", screen);
			Assert.Contains ("Button_MoreGame: [BtnMore_German]", screen);
			screen = game.Do ("tap Button_LanguageFR");
			Assert.Contains ("GameName: [GameName_French]", screen);
			Assert.DoesNotContain ("iconChooseGE", screen);
			game.Do ("tap Button_LanguageGE");
			screen = game.Do ("tap Button_Start", "tap Category4");
			// These are the German words of Category4; the last check in this test shows the
			// English list for the same category.
			Assert.Contains (game.Word, new[] { "TIGER", "LACHS", "HASE", "HAI", "BÄR" });
			Assert.Contains ("letters_txt: Buchstaben", screen);

			game.Do ("tap buttonMenu", "tap buttonHome", "tap Button_LanguageEN");
			Assert.Contains ("category_txt: Choose a category", game.Do ("tap Button_Start"));
			game.Do ("tap Category4");
			Assert.Contains (game.Word, new[] { "TIGER", "SALMON", "RABBIT", "SHARK", "HORSE" });
		}
	}
}
