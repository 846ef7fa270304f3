/*
 * Tests the level selects of both themes: what a first run opens, refusing locked levels,
 * unlocking by a win, keeping progress after a restart, and the two ways back home. A level is
 * counted as unlocked when its material in Theme1_mats or Theme2_mats has alpha 1, and locked when
 * alpha is 0.5. Win_morning_level_1 shoots all three targets of morning level 1 and waits 3 s
 * after each.
 */
using UnityEngine;
using Xunit;

[Collection ("scene")]
public class LevelSelectTests
{
	static void Win_morning_level_1 (Play play)
	{
		foreach (string target in new[] { "prop1_script", "prop2_script", "prop3_script" })
			play.Do ("press Fire_Button", "release Fire_Button", "hit " + target, "wait 3");
	}

	static Material[] Mats (Play play, string theme)
	{
		// Any theme other than "Morning" reads the evening select's materials.
		return theme == "Morning" ? play.all_ref.morning_levels_select_script.Theme1_mats : play.all_ref.evening_levels_select_script.Theme2_mats;
	}

	[Fact]
	public void Both_selects_open_with_only_level_1_unlocked_on_a_first_run ()
	{
		using (Play play = new Play ())
		{
			foreach (string theme in new[] { "Morning", "Evening" })
			{
				string shown = play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_" + theme, "show");
				Assert.Contains ("screen 4 | screens " + theme.ToLower () + "_theme_select_screen |", shown);
				// Index 0 is level 1, fully opaque; levels 2 and 30 (indices 1 and 29) are half
				// faded.
				Assert.Equal (1f, Mats (play, theme) [0].color.a);
				Assert.Equal (0.5f, Mats (play, theme) [1].color.a);
				Assert.Equal (0.5f, Mats (play, theme) [29].color.a);
				// Escape goes back home, so the next theme starts again from the main screen.
				play.Do ("key escape");
			}
		}
	}

	[Fact]
	public void A_tap_on_a_locked_level_is_refused_and_level_1_starts ()
	{
		using (Play play = new Play ())
		{
			foreach (string theme in new[] { "Morning", "Evening" })
			{
				string suffix = theme == "Morning" ? "_1" : "_2";
				play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_" + theme);
				// Tapping level 2 keeps the select on screen 4, with no level started.
				Assert.Contains ("screen 4 | screens " + theme.ToLower () + "_theme_select_screen | level none", play.Do ("click " + theme + "_Levels Action_Level2" + suffix, "show"));
				// Evening level classes end in "2" (Level1_Game2), so the name is built to fit the
				// theme.
				Assert.Contains ("screen 5 | screens  | level Level1_Game" + (theme == "Morning" ? "" : "2") + " timer", play.Do ("click " + theme + "_Levels Action_Level1" + suffix, "show"));
				play.Do ("click Level1_Game" + (theme == "Morning" ? "" : "2") + " Action_Home");
			}
		}
	}

	[Fact]
	public void Winning_level_1_unlocks_level_2_which_its_Next_starts ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
			Win_morning_level_1 (play);
			// The win's show reports level 2 as unlocked in the morning theme.
			Assert.Contains ("panel _level_cmpltd | unlocked morning 2", play.Do ("show"));
			Assert.Contains ("screen 5 | screens  | level Level2_Game timer", play.Do ("click Level1_Game Action_Next", "show"));
		}
	}

	[Fact]
	public void Progress_is_still_there_when_the_start_is_run_again ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
			Win_morning_level_1 (play);
			// The quit comes before the same folder is opened again, so progress saved by the win
			// is read back on the second start.
			play.Do ("quit");
			using (Play again = new Play (play.folder))
			{
				again.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning");
				// After the restart, level 2 (index 1) is opaque and level 3 (index 2) is still
				// faded.
				Assert.Equal (1f, Mats (again, "Morning") [1].color.a);
				Assert.Equal (0.5f, Mats (again, "Morning") [2].color.a);
				Assert.Contains ("level Level2_Game timer", again.Do ("click Morning_Levels Action_Level2_1", "show"));
			}
		}
	}

	[Fact]
	public void Back_and_the_back_key_return_home_from_both_selects ()
	{
		using (Play play = new Play ())
		{
			foreach (string theme in new[] { "Morning", "Evening" })
				foreach (string back in new[] { "click " + theme + "_Levels Action_Back_level_to_home" + (theme == "Morning" ? "_1" : "_2"), "key escape" })
				{
					play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_" + theme);
					Assert.Contains ("screen 0 | screens itself_play_button_screen | level none", play.Do (back, "show"));
					// Back home, the UI camera is at x -50.
					Assert.Equal (-50f, play.scene.UIcam.transform.position.x);
				}
		}
	}
}
