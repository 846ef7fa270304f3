/*
 * Tests play inside a level: shooting, the two reset paths, pause and resume, Next, Home, going to
 * the background, score saving, and the curves that shape animations. Shoot fires at named targets
 * and waits 3 s after each one. With_prefs starts a run on a PlayerPrefs file it writes itself, so
 * later levels can be opened. Shown removes the timer's value so that show output can be compared
 * as text. At_once swaps in a curve that is already at its end, so a tween lands on its final
 * value at once and exact end values can be asserted.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[Collection ("scene")]
public class InGameTests
{
	/// <summary>
	/// Each shot is press, release, hit, then a 3 s wait before the next target.
	/// </summary>
	static void Shoot (Play play, params string[] targets)
	{
		foreach (string target in targets)
			play.Do ("press Fire_Button", "release Fire_Button", "hit " + target, "wait 3");
	}

	// Reset through the level's own button (ALl_refernce.OnOKClicked) and through
	// GameUIGetBtns: both reach the level being played, by ALl_refernce.LevelNum
	static void Both_resets_reach (Play play, string level, string target)
	{
		// The level's own reset is tried first and the shared GameUIGetBtns reset second; each
		// round shoots first, so both resets start with one hit to undo.
		foreach (string reset in new[] { "click " + level + " Action_Resetter", "click GameUIGetBtns Action_Resetter" })
		{
			Shoot (play, target);
			// The target just shot counts as one in the static counter_prop.
			Assert.Equal (1, Score_n_timer_Script.counter_prop);
			// Right after either reset, show prints the timer at 59.95 again, whatever it had run
			// down to during the 3 s shot.
			Assert.Contains ("level " + level + " timer 59.95", play.Do (reset, "show"));
			// The reset also brings the hit counter back to zero.
			Assert.Equal (0, Score_n_timer_Script.counter_prop);
			// the targets come back half a second after the reset
			play.Do ("wait 0.5");
		}
	}

	[Fact]
	public void Reset_reaches_the_morning_level_being_played ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
			Both_resets_reach (play, "Level1_Game", "prop1_script");
		}
	}

	[Fact]
	public void Reset_reaches_the_evening_level_being_played ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Evening", "click Evening_Levels Action_Level1_2");
			Both_resets_reach (play, "Level1_Game2", "GT_scripts[0]");
		}
	}

	// a run that starts on PlayerPrefs a run has left
	static Play With_prefs (string prefs)
	{
		// The GUID in "N" format (32 hex digits, no hyphens) gives each call its own temp folder.
		string folder = Path.Combine (Path.GetTempPath (), "bow-tests-" + System.Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (folder);
		// Each line of PlayerPrefs.txt is a key, a tab, then a value; the new Play reads this file
		// when it starts.
		File.WriteAllText (Path.Combine (folder, "PlayerPrefs.txt"), prefs);
		return new Play (folder);
	}

	[Fact]
	public void A_reset_clears_the_shot_arrows_and_brings_back_doors_and_hitmarks_that_work_again ()
	{
		// 29 completed levels in both themes lets every level this test opens, up to 30, be
		// started.
		using (Play play = With_prefs ("Number_of_level_completed\t29\nNumber_of_level_completed_2\t29\n"))
		{
			// the arrows stuck in the ground go, one arrow is left on the bow
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning");
			// Morning levels 2 to 7 in turn: two shots into All_ENV leave arrows stuck in the
			// ground, then a reset.
			for (int N = 2; N <= 7; N++)
			{
				play.Do ("click Morning_Levels Action_Level" + N + "_1");
				Shoot (play, "All_ENV", "All_ENV");
				play.Do ("click Level" + N + "_Game Action_Resetter", "wait 0.5");
				// Half a second after the reset, the only object tagged Arrow is the one on the
				// bow.
				Assert.Equal (new[] { play.all_ref.MultiTouch.Arrow }, GameObject.FindGameObjectsWithTag ("Arrow"));
				play.Do ("click Level" + N + "_Game Action_Levels");
			}
			play.Do ("click Morning_Levels Action_Back_level_to_home_1", "click Main_Screen_UI Action_Play", "click Theme_Selection Action_Evening");

			// a knocked hitmark opens its door; after a reset the door is shut and the hitmark opens it again
			play.Do ("click Evening_Levels Action_Level15_2");
			Transform door = Level15_Game2.InstanceLevel2_15.Door_prop [0];
			Shoot (play, "small_hit_script[0]");
			// A knocked hitmark swings the door to about 120 degrees (119 to 121).
			Assert.InRange (door.localEulerAngles.y, 119f, 121f);
			play.Do ("click Level15_Game2 Action_Resetter", "wait 3");
			// Three seconds after the reset the door is shut at exactly 0 degrees.
			Assert.Equal (0f, door.localEulerAngles.y);
			// The same hitmark is shot again after the reset and must open the door once more.
			Shoot (play, "small_hit_script[0]");
			Assert.InRange (door.localEulerAngles.y, 119f, 121f);
			play.Do ("click Level15_Game2 Action_Levels");

			// a knocked target stops its door swinging (level 23) or itself jumping (level 27), after a reset too
			play.Do ("click Evening_Levels Action_Level23_2");
			door = Level23_Game2.InstanceLevel2_23.door_anime_prop [0];
			Shoot (play, "GT_script[0]");
			play.Do ("click Level23_Game2 Action_Resetter", "wait 1");
			Shoot (play, "GT_script[0]");
			// The door stops at 270 degrees, and the same reading half a second later shows it is
			// no longer swinging.
			Assert.Equal (270f, door.localEulerAngles.y, 0.01f);
			play.Do ("wait 0.5");
			Assert.Equal (270f, door.localEulerAngles.y, 0.01f);
			play.Do ("click Level23_Game2 Action_Levels", "click Evening_Levels Action_Level27_2");
			Shoot (play, "GT_red_script");
			play.Do ("click Level27_Game2 Action_Resetter", "wait 1");
			Shoot (play, "GT_red_script");
			// Carriage returns are removed first so the "red\n" check works with either kind of
			// line ending; the 4 s after the second knock must print no line that reads "red".
			Assert.DoesNotContain ("red\n", play.Do ("wait 4").Replace ("\r", ""));
			play.Do ("click Level27_Game2 Action_Levels");

			// a struck hitmark stops swinging, after a reset too
			play.Do ("click Evening_Levels Action_Level30_2");
			// Index 4 is the hitmark that this loop shoots in both rounds.
			Transform hitmark = Level30_Game2.InstanceLevel2_30.hitmark_1_prop [4];
			for (int round = 0; round < 2; round++)
			{
				// The 0.5 s wait comes before each shot, and in the second round it follows the
				// reset.
				play.Do ("wait 0.5", "press Fire_Button", "release Fire_Button", "hit hitmark_1_script[4]");
				Vector3 struck = hitmark.localEulerAngles;
				play.Do ("wait 0.1");
				// The angles after 0.1 s equal the ones taken right at the hit, so the hitmark has
				// stopped swinging.
				Assert.Equal (struck, hitmark.localEulerAngles);
				play.Do ("wait 3", "click Level30_Game2 Action_Resetter");
			}
		}
	}

	// a curve at its end from the start: what it shapes is where it goes at once
	static PRIDALIN.PRIDALINAnimationCurve At_once ()
	{
		// Both keys are 1, so the curve is already at its end at any time.
		return new PRIDALIN.PRIDALINAnimationCurve { keys = new[] { 1f, 1f } };
	}

	static void Level (Play play, string theme, string start)
	{
		play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_" + theme, "click " + theme + "_Levels " + start);
	}

	[Fact]
	public void Each_animation_follows_its_own_curve ()
	{
		using (Play play = With_prefs ("Number_of_level_completed\t29\nNumber_of_level_completed_2\t29\n"))
		{
			// the score number grows on the scale curve of every kind of target
			Transform number = GameObject.Find ("Hell_art_number").transform;
			// Each row gives the theme, the select button, the level's class name (used for Home),
			// and then the targets to shoot in that level.
			foreach (string[] level in new[] {
				new[] { "Evening", "Action_Level22_2", "Level22_Game2", "GT_1_Script", "pot_1_script", "lamp_1_script", "ballon_1_script" },
				new[] { "Evening", "Action_Level12_2", "Level12_Game2", "Rotating_strip_globe_script[0]", "rotating_ring_globe_script[0]" },
				new[] { "Morning", "Action_Level18_1", "Level18_Game", "_1_Rope_hang_script", "_1_small_hit_script" },
				new[] { "Morning", "Action_Level12_1", "Level12_Game", "_1_prop_script" },
				new[] { "Morning", "Action_Level21_1", "Level21_Game", "_Kite_script[0]" },
				new[] { "Morning", "Action_Level3_1", "Level3_Game", "prop4_script_Center" } })
			{
				Level (play, level [0], level [1]);
				for (int i = 3; i < level.Length; i++)
				{
					// The first MonoBehaviour on the object is taken as the target's script.
					MonoBehaviour target = GameObject.Find (level [i]).GetComponent<MonoBehaviour> ();
					// This is reflection on a public field named number_curve_scale; if a listed
					// script has no such field, GetField returns null and SetValue throws.
					target.GetType ().GetField ("number_curve_scale").SetValue (target, At_once ());
					play.Do ("press Fire_Button", "release Fire_Button", "hit " + level [i], "wait 0.1");
					// With the curve already at its end, the number is at its full scale of 0.015
					// on every axis 0.1 s after the hit. Unity's Vector3 == allows a tiny
					// tolerance. The target name is the failure message.
					Assert.True (new Vector3 (0.015f, 0.015f, 0.015f) == number.localScale, level [i]);
					// The 3 s wait lets this hit finish before the next target is shot.
					play.Do ("wait 3");
				}
				play.Do ("click " + level [2] + " Action_Home");
			}

			// the second door swings on its own curve (levels 9 and 15)
			ALl_refernce all_ref = play.all_ref;
			// The curves are swapped on the level scripts before those levels are started.
			all_ref.morning_level_9_script.door2_swing_curve = At_once ();
			all_ref.morning_level_15_script.door2_swing_curve = At_once ();
			Level (play, "Morning", "Action_Level9_1");
			play.Do ("press Fire_Button", "release Fire_Button", "hit _2_Ballon_script", "wait 0.5");
			// Half a second after the balloon is hit, the second door stands at 240 degrees.
			Assert.Equal (240f, all_ref.morning_level_9_script._2_door.localEulerAngles.y, 0.01f);
			play.Do ("click Level9_Game Action_Home");
			Level (play, "Morning", "Action_Level15_1");
			play.Do ("press Fire_Button", "release Fire_Button", "hit _2_Pot_script", "wait 0.5");
			Assert.Equal (240f, all_ref.morning_level_15_script._2_swing_door.localEulerAngles.y, 0.01f);
			play.Do ("click Level15_Game Action_Home");

			// each kite flies on its own curve, after a reset too (level 21)
			Level21_Game kites = all_ref.morning_level_21_script;
			// Kites 2 to 4 are indices 1 to 3 of kites_prop and _inital_pos_kites; kite 1 keeps
			// its own curve.
			kites._kite_2_curve = kites._kite_3_curve = kites._kite_4_curve = At_once ();
			// flight[i - 1] is the offset that kite i + 1 should reach from its start position,
			// for example kite 2 at start plus (-2, 2, 2).
			Vector3[] flight = { new Vector3 (-2, 2, 2), new Vector3 (2, -2, -2), new Vector3 (-2, 2, -2) };
			Level (play, "Morning", "Action_Level21_1");
			// The first round only waits after the level starts. The second round resets first, so
			// the same end positions must be reached again after a reset.
			foreach (string reset in new[] { "wait 1.1", "click Level21_Game Action_Resetter" })
			{
				play.Do (reset, "wait 1.1");
				for (int i = 1; i <= 3; i++)
					Assert.True (kites._inital_pos_kites [i] + flight [i - 1] == kites.kites_prop [i].localPosition, "kite " + (i + 1));
			}
		}
	}

	// what show prints, but the timer's value
	static string Shown (Play play)
	{
		string shown = play.Do ("show");
		// Everything before "screen " is dropped, and a timer value is removed: "timer 57.30 |
		// score" becomes "timer | score".
		return Regex.Replace (shown.Substring (shown.IndexOf ("screen ")), @"timer -?[\d.]+ ", "timer ");
	}

	[Fact]
	public void Pause_Resume_Levels_Next_and_Home_by_button_and_back_key ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
			// Pausing and resuming is tried first with escape twice, then with the pause and
			// resume buttons.
			foreach (string[] pause_resume in new[] { new[] { "key escape", "key escape" }, new[] { "click Level1_Game Action_Pause_IN_Game", "click Level1_Game Action_Resume" } })
			{
				play.Do (pause_resume [0]);
				string paused = play.Do ("show");
				Assert.Contains ("screen 6 | screens  | level Level1_Game timer", paused);
				Assert.Contains ("panel _pause", paused);
				// A second show taken 1 s later matches exactly, so nothing moves while paused,
				// not even the timer.
				Assert.Equal (paused, play.Do ("wait 1", "show"));
				play.Do (pause_resume [1]);
				Assert.StartsWith ("screen 5 | screens  | level Level1_Game timer | score 0 | panel none", Shown (play));
			}
			Shoot (play, "prop1_script", "prop2_script", "prop3_script");
			// Three targets of 100 points win the level: the result screen (7) shows with a score
			// of 300.
			Assert.StartsWith ("screen 7 | screens  | level Level1_Game timer | score 300 | panel _level_cmpltd", Shown (play));
			// Escape on the result screen goes back to the morning select (screen 4), not home.
			play.Do ("key escape");
			Assert.StartsWith ("screen 4 | screens morning_theme_select_screen | level none", Shown (play));
			play.Do ("click Morning_Levels Action_Level1_1");
			Shoot (play, "prop1_script", "prop2_script", "prop3_script");
			play.Do ("click Level1_Game Action_Next");
			// Next starts level 2, and the score carries over: 300 from each win gives 600.
			Assert.StartsWith ("screen 5 | screens  | level Level2_Game timer | score 600 | panel none", Shown (play));
			play.Do ("click Level2_Game Action_Levels");
			Assert.StartsWith ("screen 4 | screens morning_theme_select_screen | level none", Shown (play));
			play.Do ("click Morning_Levels Action_Level2_1", "click Level2_Game Action_Home");
			// Home from inside a level goes to screen 0.
			Assert.StartsWith ("screen 0 | screens itself_play_button_screen | level none", Shown (play));
		}
	}

	[Fact]
	public void The_background_pauses_a_level_being_played_not_one_whose_result_shows ()
	{
		using (Play play = new Play ())
		{
			// Going to the background during play opens the pause panel (screen 6).
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1", "background");
			Assert.StartsWith ("screen 6 | screens  | level Level1_Game timer | score 0 | panel _pause", Shown (play));
			play.Do ("click Level1_Game Action_Resume");
			Shoot (play, "prop1_script", "prop2_script", "prop3_script");
			play.Do ("background");
			// Once the result shows, going to the background leaves the complete screen (7) as it
			// is.
			Assert.StartsWith ("screen 7 | screens  | level Level1_Game timer | score 300 | panel _level_cmpltd", Shown (play));
		}
	}

	[Fact]
	public void The_score_grows_by_each_targets_points_and_outlives_the_run ()
	{
		// Two levels completed opens morning level 3, and the score starts at 1000.
		using (Play play = With_prefs ("Number_of_level_completed\t2\nFinal_Score\t1000\n"))
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level3_1");
			Shoot (play, "prop1_script_Left");
			// The left target adds 100 (1000 to 1100); the centre one adds 300 (1100 to 1400).
			Assert.Contains ("score 1100 |", play.Do ("show"));
			Shoot (play, "prop4_script_Center");
			Assert.Contains ("score 1400 |", play.Do ("show"));
			play.Do ("quit");
			// A new Play on the same folder starts from what the quit left behind, so the 1400 has
			// been saved.
			using (Play again = new Play (play.folder))
				Assert.Contains ("score 1400 |", again.Do ("show"));
		}
	}
}
