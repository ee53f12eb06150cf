/*
 * Checks that the back button example lists Back, and that tapping it loads the Main scene, whose
 * screen then lists no buttons.
 */
using Xunit;

public class BackButtonTests {

	[Fact]
	public void BackButtonShowsInAnotherLevelAndLoadsTheFirstAgain () {
		using (Session session = new Session ()) {
			Player player = Player.BackButtonExample (session.prefs);
			Assert.EndsWith ("buttons: Back", player.Screen ());
			Assert.Null (player.Command ("tap Back"));
			Assert.Equal ("Main", UnityEngine.Application.loadedLevelName);
			Assert.EndsWith ("buttons: ", player.Screen ());
		}
	}
}
