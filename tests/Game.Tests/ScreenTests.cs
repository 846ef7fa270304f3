/*
 * Drives the menu screens through Play commands and checks the text that a "show" command returns,
 * and the UI camera's x position, after each step. Every test builds a fresh Play inside a using
 * block, so it is disposed even when an assertion fails.
 */
using Xunit;

/// <summary>
/// Sharing the "scene" collection makes xUnit run these tests one at a time together with the shoot
/// and start tests, never in parallel.
/// </summary>
[Collection ("scene")]
public class ScreenTests
{
	[Fact]
	public void Play_opens_theme_selection_and_its_Back_returns_home ()
	{
		using (Play play = new Play ())
		{
			Assert.Contains ("screen 1 | screens theme_selection_screen |", play.Do ("click Main_Screen_UI Action_Play", "show"));
			// Each screen has its own camera x, -200 for theme selection and -50 once back home.
			Assert.Equal (-200f, play.scene.UIcam.transform.position.x);
			Assert.Contains ("screen 0 | screens itself_play_button_screen |", play.Do ("click Theme_Selection Action_Back_Home", "show"));
			Assert.Equal (-50f, play.scene.UIcam.transform.position.x);
		}
	}

	[Fact]
	public void Help_opens_and_the_back_key_closes_it ()
	{
		using (Play play = new Play ())
		{
			Assert.Contains ("screen 3 | screens help_screen |", play.Do ("click Main_Screen_UI Action_Help", "show"));
			// The escape key works as Back and lands on screen 0.
			Assert.Contains ("screen 0 | screens itself_play_button_screen |", play.Do ("key escape", "show"));
		}
	}

	[Fact]
	public void The_shops_Back_returns_where_the_shop_was_opened ()
	{
		using (Play play = new Play ())
		{
			Assert.Contains ("screen 2 | screens shop_screen |", play.Do ("click Main_Screen_UI Action_Shop", "show"));
			Assert.Contains ("screen 0 | screens itself_play_button_screen |", play.Do ("click Shop_Screen Action_Back", "show"));
			// Do runs several commands in order, so this reaches the shop a second way, through
			// theme selection.
			Assert.Contains ("screen 2 | screens shop_screen |", play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Shop", "show"));
			// Back from the shop returns to the screen that opened it, not always to home.
			Assert.Contains ("screen 1 | screens theme_selection_screen |", play.Do ("click Shop_Screen Action_Back", "show"));
			// the way home from theme selection is still open
			Assert.Contains ("screen 0 | screens itself_play_button_screen |", play.Do ("key escape", "show"));
		}
	}

	[Fact]
	public void With_the_sound_off_a_tap_plays_nothing ()
	{
		using (Play play = new Play ())
		{
			// The tap on the sound button still reports its own sound; only the taps after it are
			// silent.
			Assert.Contains ("Play Button_sound", play.Do ("click Main_Screen_UI Action_Sound"));
			// No "Play " anywhere in the output means none of the three taps played a sound.
			Assert.DoesNotContain ("Play ", play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1"));
			// Screen 5 shows the silent taps still did their work.
			Assert.Contains ("screen 5", play.Do ("show"));
		}
	}
}
