/*
 * Replays one full session from the home screen through all three targets of morning level 1 and
 * checks the final show text.
 */
using Xunit;

[Collection ("scene")]
public class StartTests
{
	[Fact]
	public void The_README_session_goes_from_home_to_level_1_and_wins_it ()
	{
		using (Play play = new Play ())
		{
			Assert.StartsWith ("screen 0 | screens itself_play_button_screen | level none", play.Do ("show"));
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
			// Each target gets one shot and a 3 s wait, so the next arrow is ready.
			foreach (string target in new[] { "prop1_script", "prop2_script", "prop3_script" })
				play.Do ("press Fire_Button", "release Fire_Button", "hit " + target, "wait 3");
			string shown = play.Do ("show");
			Assert.Contains ("screen 7", shown);
			// Three hits at 100 each give 300 and unlock morning level 2.
			Assert.Contains ("score 300 | panel _level_cmpltd | unlocked morning 2", shown);
		}
	}
}
