/*
 * Plays every level of both themes three times: won after one hit and a reset, won again when
 * replayed from the select, and lost when the timer runs out. Targets reads the level's target
 * names from show, and Win keeps shooting the first of them until the complete panel is active.
 * Problems are gathered in a list and asserted once at the end, so one run reports every level
 * that fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection ("scene")]
public class LevelTests
{
	// the names that `show` lists as targets of the level being played, the ones that score first
	static List<string> Targets (Play play)
	{
		string show = play.Do ("show").Trim ();
		// The text after "| targets" (9 characters) is split on spaces, and empty entries are
		// dropped.
		List<string> found = new List<string> (show.Substring (show.IndexOf ("| targets") + 9).Split (' ', StringSplitOptions.RemoveEmptyEntries));
		// The comparison puts names whose script has a score_script field first, since true sorts
		// above false.
		found.Sort ((a, b) => Scores (b).CompareTo (Scores (a)));
		return found;
	}

	static bool Scores (string target)
	{
		// GetField returns null when the field is missing, so true means the script has a
		// score_script field.
		return GameObject.Find (target).GetComponent<MonoBehaviour> ().GetType ().GetField ("score_script") != null;
	}

	static GameObject Panel (MonoBehaviour level, string name)
	{
		// The field is found by name through reflection and cast to GameObject; an unknown name
		// throws.
		return (GameObject)level.GetType ().GetField (name).GetValue (level);
	}

	// shoots and hits the level's targets until its complete panel shows
	static void Win (Play play, MonoBehaviour level)
	{
		// At most 40 shots, so a level that never completes cannot hold up the test.
		for (int shot = 0; shot < 40 && !Panel (level, "_level_cmpltd").activeSelf; shot++)
		{
			List<string> targets = Targets (play);
			// If show lists no targets, there is nothing left to shoot and the loop ends.
			if (targets.Count == 0)
				return;
			play.Do ("press Fire_Button", "release Fire_Button", "hit " + targets [0], "wait 3");
		}
	}

	[Fact]
	public void Every_level_is_won_after_a_reset_won_again_when_replayed_and_lost_on_time ()
	{
		List<string> faults = new List<string> ();
		using (Play play = new Play ())
		{
			foreach (string theme in new[] { "Morning", "Evening" })
			{
				string select = theme + "_Levels", suffix = theme == "Morning" ? "_1" : "_2", key = theme == "Morning" ? "Number_of_level_completed" : "Number_of_level_completed_2";
				play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_" + theme);
				for (int N = 1; N <= 30; N++)
				{
					string name = theme + " level " + N, start = "click " + select + " Action_Level" + N + suffix;
					play.Do (start);
					// Playing returns null when the click started no level; that is recorded and
					// the next level is tried.
					MonoBehaviour level = play.host.Playing ();
					if (level == null)
					{
						faults.Add (name + " did not start");
						continue;
					}
					string levels = "click " + level.GetType ().Name + " Action_Levels";
					// One target is hit before the reset, so the win that follows also tests that
					// the reset undid that hit.
					play.Do ("press Fire_Button", "release Fire_Button", "hit " + Targets (play) [0], "wait 3", "click " + level.GetType ().Name + " Action_Resetter");
					Win (play, level);
					int completed;
					PRIDALIN.PlayerPrefsX.GetInt (key, out completed);
					// After winning level N, the saved count of completed levels must equal N.
					if (!Panel (level, "_level_cmpltd").activeSelf || completed != N)
					{
						faults.Add (name + " was not won after a reset: " + Score_n_timer_Script.counter_prop + " hit, " + play.Do ("show"));
						// The count is set to N anyway, so the next level can still be started
						// after a failure.
						PRIDALIN.PlayerPrefsX.SetInt (key, N);
					}
					play.Do (levels, start);
					Win (play, level);
					if (!Panel (level, "_level_cmpltd").activeSelf)
						faults.Add (name + " was not won when played again: " + Score_n_timer_Script.counter_prop + " hit, " + play.Do ("show"));
					play.Do (levels, start);
					// Waiting one second longer than Scene.Level_time must show the failed panel
					// with the timer at 0.00.
					string lost = play.Do ("wait " + (Scene.Level_time + 1), "show");
					if (!Panel (level, "_level_Failed").activeSelf || !lost.Contains (" timer 0.00 |"))
						faults.Add (name + " was not lost on time at 0.00: " + lost);
					play.Do (levels);
				}
				play.Do ("click " + select + (theme == "Morning" ? " Action_Back_level_to_home_1" : " Action_Back_level_to_home_2"));
			}
		}
		Assert.True (faults.Count == 0, string.Join ("\n", faults));
	}
}
