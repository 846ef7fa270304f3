using UnityEngine;

/// <summary>
/// Level select for the morning theme. It unlocks buttons from the saved completion count and
/// starts a level by number.
/// </summary>
public class Morning_Levels : MonoBehaviour {

	public ALl_refernce all_ref;
	public Camera UIcam;

	// levels completed (saved as "Number_of_level_completed")
	public int counter_for_level_completion_data;
	// zero-based index of the level being played: its completion raises the counter only from the frontier
	public static int terminator_comparator_1;

	// the level being played's environment, made from Level_prefab when the level starts; the level destroys it on leaving
	public GameObject Level_1;
	public GameObject Level_prefab;

	// each level's root; the level deactivates its own in OnDisable
	public GameObject[] levels_Active_inactive;

	// the level buttons' materials: unlocked at full alpha
	public Material[] Theme1_mats;

	// Level select: Theme_Selection.Action_Morning and the levels' Levels button enable this script
	void OnEnable ()
	{
		int completed;
		// With no saved key the count is 0, so only level 1 is unlocked.
		if (PRIDALIN.PlayerPrefsX.GetInt ("Number_of_level_completed", out completed) == true) 
		{
			counter_for_level_completion_data = completed;
		}
		else 
		{
			counter_for_level_completion_data = 0;
		}

		for (int i = 0; i < Theme1_mats.Length; i++) 
		{
			// Buttons up to and including the count are unlocked. Example: a count of 3 shows
			// indices 0 to 3 (levels 1 to 4) at full alpha.
			if (i <= counter_for_level_completion_data) 
			{
				Theme1_mats [i].SetColor ("_Color", new Color (1.0f, 1.0f, 1.0f, 1.0f));
			}
			else 
			{
				Theme1_mats [i].SetColor ("_Color", new Color (1.0f, 1.0f, 1.0f, 0.5f));
			}
		}
	}

	/// <summary>
	/// N is one-based. With a count of 3, levels 1 to 4 start; for N = 5, 4 &gt; 3, so the call
	/// returns.
	/// </summary>
	void Start_Level (int N, MonoBehaviour level_script)
	{
		// locked: nothing happens
		if (N - 1 > counter_for_level_completion_data) 
		{
			return;
		}

		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		// The level reads this on completion to decide whether to raise the saved count.
		terminator_comparator_1 = N - 1;

		// The previous environment is removed before a new one is instantiated, so only one
		// exists.
		Destroy (Level_1);
		Level_1 = Instantiate (Level_prefab);
		Level_1.SetActive (true);

		// N - 1 must be a valid index into levels_Active_inactive.
		levels_Active_inactive [N - 1].SetActive (true);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive (false);
		// x 0 frames the play area; -50 is home, -100 is morning select.
		UIcam.transform.position = new Vector3 (0, 1f, -5);
		Main_Screen_UI.ScreenID = 5;

		level_script.enabled = true;
		all_ref.morning_levels_select_script.enabled = false;
	}

	public void Action_Level1_1 () { Start_Level (1, all_ref.morning_level_1_script); }
	public void Action_Level2_1 () { Start_Level (2, all_ref.morning_level_2_script); }
	public void Action_Level3_1 () { Start_Level (3, all_ref.morning_level_3_script); }
	public void Action_Level4_1 () { Start_Level (4, all_ref.morning_level_4_script); }
	public void Action_Level5_1 () { Start_Level (5, all_ref.morning_level_5_script); }
	public void Action_Level6_1 () { Start_Level (6, all_ref.morning_level_6_script); }
	public void Action_Level7_1 () { Start_Level (7, all_ref.morning_level_7_script); }
	public void Action_Level8_1 () { Start_Level (8, all_ref.morning_level_8_script); }
	public void Action_Level9_1 () { Start_Level (9, all_ref.morning_level_9_script); }
	public void Action_Level10_1 () { Start_Level (10, all_ref.morning_level_10_script); }
	public void Action_Level11_1 () { Start_Level (11, all_ref.morning_level_11_script); }
	public void Action_Level12_1 () { Start_Level (12, all_ref.morning_level_12_script); }
	public void Action_Level13_1 () { Start_Level (13, all_ref.morning_level_13_script); }
	public void Action_Level14_1 () { Start_Level (14, all_ref.morning_level_14_script); }
	public void Action_Level15_1 () { Start_Level (15, all_ref.morning_level_15_script); }
	public void Action_Level16_1 () { Start_Level (16, all_ref.morning_level_16_script); }
	public void Action_Level17_1 () { Start_Level (17, all_ref.morning_level_17_script); }
	public void Action_Level18_1 () { Start_Level (18, all_ref.morning_level_18_script); }
	public void Action_Level19_1 () { Start_Level (19, all_ref.morning_level_19_script); }
	public void Action_Level20_1 () { Start_Level (20, all_ref.morning_level_20_script); }
	public void Action_Level21_1 () { Start_Level (21, all_ref.morning_level_21_script); }
	public void Action_Level22_1 () { Start_Level (22, all_ref.morning_level_22_script); }
	public void Action_Level23_1 () { Start_Level (23, all_ref.morning_level_23_script); }
	public void Action_Level24_1 () { Start_Level (24, all_ref.morning_level_24_script); }
	public void Action_Level25_1 () { Start_Level (25, all_ref.morning_level_25_script); }
	public void Action_Level26_1 () { Start_Level (26, all_ref.morning_level_26_script); }
	public void Action_Level27_1 () { Start_Level (27, all_ref.morning_level_27_script); }
	public void Action_Level28_1 () { Start_Level (28, all_ref.morning_level_28_script); }
	public void Action_Level29_1 () { Start_Level (29, all_ref.morning_level_29_script); }
	public void Action_Level30_1 () { Start_Level (30, all_ref.morning_level_30_script); }

	// HardwareBack calls both Backs on ScreenID 4: each leaves the game on the home screen,
	// and only the select screen that was showing (this script enabled) clicks
	public void Action_Back_level_to_home_1 ()
	{
		if (all_ref.main_screen_script.soundON == true && enabled == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		UIcam.transform.position = new Vector3 (-50, 1f, -5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive (true);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive (false);
		all_ref.main_screen_script.enabled = true;
		all_ref.morning_levels_select_script.enabled = false;
		Main_Screen_UI.ScreenID = 0;
	}

}
