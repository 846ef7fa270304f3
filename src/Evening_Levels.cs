using UnityEngine;

public class Evening_Levels : MonoBehaviour {

	public ALl_refernce all_ref;
	public Camera UIcam;

	// levels completed (saved as "Number_of_level_completed_2")
	public int counter_for_level_completion_data_2;
	// zero-based index of the level being played: its completion raises the counter only from the frontier
	public static int terminator_comparator_2;

	// the level being played's environment, made from Level_prefab when the level starts; the level destroys it on leaving
	public GameObject Level_1;
	public GameObject Level_prefab;

	// each level's root; the level deactivates its own in OnDisable
	public GameObject[] levels_Active_inactive;

	// the level buttons' materials: unlocked at full alpha
	public Material[] Theme2_mats;

	// Level select: Theme_Selection.Action_Evening and the levels' Levels button enable this script
	void OnEnable ()
	{
		// with no saved count the player starts at 0, so only the first level is open
		int completed;
		if (PRIDALIN.PlayerPrefsX.GetInt ("Number_of_level_completed_2", out completed) == true) 
		{
			counter_for_level_completion_data_2 = completed;
		}
		else 
		{
			counter_for_level_completion_data_2 = 0;
		}

		for (int i = 0; i < Theme2_mats.Length; i++) 
		{
			// button i (zero-based) is open while i <= completed: with 3 completed, levels 1 to 4
			// show at full alpha and the rest at half
			if (i <= counter_for_level_completion_data_2) 
			{
				Theme2_mats [i].SetColor ("_Color", new Color (1.0f, 1.0f, 1.0f, 1.0f));
			}
			else 
			{
				Theme2_mats [i].SetColor ("_Color", new Color (1.0f, 1.0f, 1.0f, 0.5f));
			}
		}
	}

	void Start_Level (int N, MonoBehaviour level_script)
	{
		// locked: nothing happens
		if (N - 1 > counter_for_level_completion_data_2) 
		{
			return;
		}

		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		// set before the level script wakes, so its completion can be compared with the counter
		terminator_comparator_2 = N - 1;

		// the previous environment goes before a fresh copy is made, so only one exists and a
		// replay never starts from a used one
		Destroy (Level_1);
		Level_1 = Instantiate (Level_prefab);
		Level_1.SetActive (true);

		levels_Active_inactive [N - 1].SetActive (true);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive (false);
		// x = 0 faces the levels; the home screen's camera sits at x = -50
		UIcam.transform.position = new Vector3 (0, 1f, -5);
		Main_Screen_UI.ScreenID = 5;

		// enabled last, once its root and environment are active, since its OnEnable runs at once
		level_script.enabled = true;
		all_ref.evening_levels_select_script.enabled = false;
	}

	/// <summary>
	/// level N plays with the evening script of the same number
	/// </summary>
	public void Action_Level1_2 () { Start_Level (1, all_ref.evening_level_1_script); }
	public void Action_Level2_2 () { Start_Level (2, all_ref.evening_level_2_script); }
	public void Action_Level3_2 () { Start_Level (3, all_ref.evening_level_3_script); }
	public void Action_Level4_2 () { Start_Level (4, all_ref.evening_level_4_script); }
	public void Action_Level5_2 () { Start_Level (5, all_ref.evening_level_5_script); }
	public void Action_Level6_2 () { Start_Level (6, all_ref.evening_level_6_script); }
	public void Action_Level7_2 () { Start_Level (7, all_ref.evening_level_7_script); }
	public void Action_Level8_2 () { Start_Level (8, all_ref.evening_level_8_script); }
	public void Action_Level9_2 () { Start_Level (9, all_ref.evening_level_9_script); }
	public void Action_Level10_2 () { Start_Level (10, all_ref.evening_level_10_script); }
	public void Action_Level11_2 () { Start_Level (11, all_ref.evening_level_11_script); }
	public void Action_Level12_2 () { Start_Level (12, all_ref.evening_level_12_script); }
	public void Action_Level13_2 () { Start_Level (13, all_ref.evening_level_13_script); }
	public void Action_Level14_2 () { Start_Level (14, all_ref.evening_level_14_script); }
	public void Action_Level15_2 () { Start_Level (15, all_ref.evening_level_15_script); }
	public void Action_Level16_2 () { Start_Level (16, all_ref.evening_level_16_script); }
	public void Action_Level17_2 () { Start_Level (17, all_ref.evening_level_17_script); }
	public void Action_Level18_2 () { Start_Level (18, all_ref.evening_level_18_script); }
	public void Action_Level19_2 () { Start_Level (19, all_ref.evening_level_19_script); }
	public void Action_Level20_2 () { Start_Level (20, all_ref.evening_level_20_script); }
	public void Action_Level21_2 () { Start_Level (21, all_ref.evening_level_21_script); }
	public void Action_Level22_2 () { Start_Level (22, all_ref.evening_level_22_script); }
	public void Action_Level23_2 () { Start_Level (23, all_ref.evening_level_23_script); }
	public void Action_Level24_2 () { Start_Level (24, all_ref.evening_level_24_script); }
	public void Action_Level25_2 () { Start_Level (25, all_ref.evening_level_25_script); }
	public void Action_Level26_2 () { Start_Level (26, all_ref.evening_level_26_script); }
	public void Action_Level27_2 () { Start_Level (27, all_ref.evening_level_27_script); }
	public void Action_Level28_2 () { Start_Level (28, all_ref.evening_level_28_script); }
	public void Action_Level29_2 () { Start_Level (29, all_ref.evening_level_29_script); }
	public void Action_Level30_2 () { Start_Level (30, all_ref.evening_level_30_script); }

	// HardwareBack calls both Backs on ScreenID 4: each leaves the game on the home screen,
	// and only the select screen that was showing (this script enabled) clicks
	public void Action_Back_level_to_home_2 ()
	{
		if (all_ref.main_screen_script.soundON == true && enabled == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		// back to x = -50, where Scene.Load put the home camera; ScreenID 0 is home
		UIcam.transform.position = new Vector3 (-50, 1f, -5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive (true);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive (false);
		all_ref.main_screen_script.enabled = true;
		all_ref.evening_levels_select_script.enabled = false;
		Main_Screen_UI.ScreenID = 0;
	}

}
