using System.IO;
using System.Text.RegularExpressions;
using Xunit;

[Collection ("scene")]
public class InGameTests
{
	static void Shoot (Play play, params string[] targets)
	{
		foreach (string target in targets)
			play.Do ("press Fire_Button", "release Fire_Button", "hit " + target, "wait 3");
	}

	// Reset through the level's own button (ALl_refernce.OnOKClicked, by LevelNumMurtu) and through
	// GameUIGetBtns (by LevelNumTeltanor): both reach the level being played, whichever name it set
	static void Both_resets_reach (Play play, string level, string target)
	{
		foreach (string reset in new[] { "click " + level + " Action_Resetter", "click GameUIGetBtns Action_Resetter" })
		{
			Shoot (play, target);
			Assert.Equal (1, Score_n_timer_Script.counter_prop);
			Assert.Contains ("level " + level + " timer 59.95", play.Do (reset, "show"));
			Assert.Equal (0, Score_n_timer_Script.counter_prop);
			// the targets come back half a second after the reset
			play.Do ("wait 0.5");
		}
	}

	[Fact]
	public void Reset_reaches_a_level_that_sets_LevelNumTeltanor ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
			Both_resets_reach (play, "Level1_Game", "prop1_script");
		}
	}

	[Fact]
	public void Reset_reaches_a_level_that_sets_LevelNumMurtu ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Evening", "click Evening_Levels Action_Level1_2");
			Both_resets_reach (play, "Level1_Game2", "GT_scripts[0]");
		}
	}

	// what show prints, but the timer's value
	static string Shown (Play play)
	{
		string shown = play.Do ("show");
		return Regex.Replace (shown.Substring (shown.IndexOf ("screen ")), @"timer -?[\d.]+ ", "timer ");
	}

	[Fact]
	public void Pause_Resume_Levels_Next_and_Home_by_button_and_back_key ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
			foreach (string[] pause_resume in new[] { new[] { "key escape", "key escape" }, new[] { "click Level1_Game Action_Pause_IN_Game", "click Level1_Game Action_Resume" } })
			{
				play.Do (pause_resume [0]);
				string paused = play.Do ("show");
				Assert.Contains ("screen 6 | screens  | level Level1_Game timer", paused);
				Assert.Contains ("panel _pause", paused);
				Assert.Equal (paused, play.Do ("wait 1", "show"));
				play.Do (pause_resume [1]);
				Assert.StartsWith ("screen 5 | screens  | level Level1_Game timer | score 0 | panel none", Shown (play));
			}
			Shoot (play, "prop1_script", "prop2_script", "prop3_script");
			Assert.StartsWith ("screen 7 | screens  | level Level1_Game timer | score 300 | panel _level_cmpltd", Shown (play));
			play.Do ("key escape");
			Assert.StartsWith ("screen 4 | screens morning_theme_select_screen | level none", Shown (play));
			play.Do ("click Morning_Levels Action_Level1_1");
			Shoot (play, "prop1_script", "prop2_script", "prop3_script");
			play.Do ("click Level1_Game Action_Next");
			Assert.StartsWith ("screen 5 | screens  | level Level2_Game timer | score 600 | panel none", Shown (play));
			play.Do ("click Level2_Game Action_Levels");
			Assert.StartsWith ("screen 4 | screens morning_theme_select_screen | level none", Shown (play));
			play.Do ("click Morning_Levels Action_Level2_1", "click Level2_Game Action_Home");
			Assert.StartsWith ("screen 0 | screens itself_play_button_screen | level none", Shown (play));
		}
	}

	[Fact]
	public void The_background_pauses_a_level_being_played_not_one_whose_result_shows ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1", "background");
			Assert.StartsWith ("screen 6 | screens  | level Level1_Game timer | score 0 | panel _pause", Shown (play));
			play.Do ("click Level1_Game Action_Resume");
			Shoot (play, "prop1_script", "prop2_script", "prop3_script");
			play.Do ("background");
			Assert.StartsWith ("screen 7 | screens  | level Level1_Game timer | score 300 | panel _level_cmpltd", Shown (play));
		}
	}

	[Fact]
	public void The_score_grows_by_each_targets_points_and_outlives_the_run ()
	{
		string folder = Path.Combine (Path.GetTempPath (), "bow-tests-" + System.Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (folder);
		File.WriteAllText (Path.Combine (folder, "PlayerPrefs.txt"), "Number_of_level_completed\t2\nFinal_Score\t1000\n");
		using (Play play = new Play (folder))
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level3_1");
			Shoot (play, "prop1_script_Left");
			Assert.Contains ("score 1100 |", play.Do ("show"));
			Shoot (play, "prop4_script_Center");
			Assert.Contains ("score 1400 |", play.Do ("show"));
			play.Do ("quit");
			using (Play again = new Play (folder))
				Assert.Contains ("score 1400 |", again.Do ("show"));
		}
	}
}
