using Xunit;

public class LaunchTests {

	[Fact]
	public void HomeScreenIsInTheSavedLanguage () {
		using (Session game = new Session ()) {
			string screen = game.Launch ();
			Assert.Contains ("GameName: [GameName_English]", screen);
			Assert.Contains ("Button_LanguageEN (disabled)", screen);

			game.Do ("tap Button_LanguageFR");
			screen = game.Launch ();
			Assert.Contains ("GameName: [GameName_French]", screen);
			Assert.Contains ("Button_Rate: [BtnRate_French]", screen);
		}
	}
}
