/*
 * Runs one timed bow-and-arrow level. OnEnable turns on the pot, stand and rope target scripts,
 * saves the rope's starting pose and loads the time limit. Update then counts down and decides the
 * outcome: a win when the shared Score_n_timer_Script.counter_prop reaches 5, a loss when the
 * timer reaches zero. Both once-flags are set on either outcome, so only one result screen appears
 * until Reset_level_37 clears them. The button handlers slide complete_screen in or out and pass
 * control by enabling or disabling other scripts. Disabling this component resets the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level7_Game2 : MonoBehaviour
{
	/// <summary>
	/// DestroyAllObjects calls Instant_arrow on this after the tagged arrows are destroyed.
	/// </summary>
	public MultiTouch MT;
	public ALl_refernce all_ref;

	/// <summary>
	/// pot_script, stand_scripts and pots_prop are walked with pot_script's length, so the other
	/// two need at least that many entries. DestroyAllObjects also reads pots_prop[0] through [3].
	/// </summary>
	public Pot_Target[] pot_script;
	public _Stand_Target[] stand_scripts;
	public Rope_hang_Target rope_target_script;
	public GameObject[] pots_prop;
	public Transform rope_prop;
	/// <summary>
	/// Captured in OnEnable and written back to rope_prop by Reset_level_37.
	/// </summary>
	public Vector3 initial_rope_pos;
	public Vector3 initial_euler_rope;
	GameObject[] gameObjects;

	public Camera UIcam;

	/// <summary>
	/// Seconds left, shown with two decimals in both timer text meshes.
	/// </summary>
	public float Timer_value;
	public TextMesh _Timer;
	public TextMesh _Timer_Shdw;
	public GameObject _level_cmpltd;
	public GameObject _level_Failed;
	public GameObject _pause;
	public Transform complete_screen;
	public Vector3 intial_pos_cmplt_screen;
	public GameObject resume_btn;
	public GameObject Resetter_btn;
	public GameObject Home_btn;
	public GameObject levels_btn;
	public GameObject next_btn;

	/// <summary>
	/// Only stops the countdown; the win, loss and Escape checks in Update still run.
	/// </summary>
	public bool pause_bool;
	public PRIDALIN.PRIDALINAnimationCurve curve_screen;

	public bool levels_completes_once;
	public bool level_fails_once;

	/// <summary>
	/// Set in Awake, so it holds whichever instance awoke last.
	/// </summary>
	public static Level7_Game2 InstanceLevel2_7;

	void Awake()
	{
		InstanceLevel2_7 = this;
	}

	/// <summary>
	/// This function is called when the object becomes enabled and active.
	/// </summary>
	void OnEnable()
	{
		ALl_refernce.LevelNum = 37;
		for (int y = 0; y < pot_script.Length; y++)
		{
			pot_script[y].enabled = true;
			stand_scripts[y].enabled = true;
		}
		rope_target_script.enabled = true;
		// The rope's pose is taken on every enable, so Reset_level_37 returns it to the pose it
		// had when the level was last entered.
		initial_euler_rope = rope_prop.localEulerAngles;
		initial_rope_pos = rope_prop.localPosition;

		// The time limit comes from the score_n_time entry at index 6; Reset_level_37 reads the
		// same entry.
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[6].Timer_array[0];

		intial_pos_cmplt_screen = complete_screen.localPosition;
		// Touch input is off (false) while the level is played and on (true) while a panel is
		// showing.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// counter_prop is static and shared with other code, so it is cleared here to stop a count
		// carried over from another level.
		Score_n_timer_Script.counter_prop = 0;
	}

	void Update()
	{
		if (!pause_bool)
		{
			// Clamped at zero. For example, with 0.01 s left and a 0.016 s frame, the value
			// becomes 0 and the text shows "0.00".
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string timerString = Timer_value.ToString("f2");
			_Timer.text = timerString;
			_Timer_Shdw.text = timerString;
		}
		// The win is checked before the loss. If both happen in one frame, the win sets
		// level_fails_once, so the loss branch below is skipped.
		if (Score_n_timer_Script.counter_prop == 5 && !levels_completes_once)
		{
			levels_completes_once = true;
			level_fails_once = true;
			// Input stays off for the 0.5 s wait in after_levels_completes, which turns it back
			// on.
			PRIDALIN.InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			StartCoroutine(after_levels_completes());
			pause_bool = true;

		}
		if (Timer_value <= 0 && !level_fails_once)
		{
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
			// Slides complete_screen to local (0, 0, -2.5) to show the panel. The hide calls below
			// move it to y = -15.
			PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
			if (all_ref.main_screen_script.soundON)
			{
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play();
			}
			Main_Screen_UI.ScreenID = 7;
			resume_btn.SetActive(false);
			Resetter_btn.SetActive(true);
			Home_btn.SetActive(true);
			levels_btn.SetActive(true);
			next_btn.SetActive(false);
			all_ref.MultiTouch.universal_touch_enable_disable = true;
		}
		// ScreenID 5 pauses, 6 resumes and 7 (a result panel) leaves for the level list.
		if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			switch (Main_Screen_UI.ScreenID)
			{
				case 5:
					Action_Pause_IN_Game();
					break;
				case 6:
					Action_Resume();
					break;
				case 7:
					Action_Levels();
					break;
			}
		}
	}
	/// <summary>
	/// Waits 0.5 s, then plays the completion sound and shows the completion panel with Next
	/// enabled.
	/// </summary>
	IEnumerator after_levels_completes()
	{
		yield return new WaitForSeconds(0.5f);
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true;
		_level_cmpltd.SetActive(true);
		PRIDALIN.InputX.enabled = true;
		// The stored count rises only while terminator_comparator_2 is at least the current count.
		// For example, 6 and 6 saves 7; a count already at 8 stays unchanged.
		if (Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2)
		{
			all_ref.evening_levels_select_script.counter_for_level_completion_data_2 = all_ref.evening_levels_select_script.counter_for_level_completion_data_2 + 1;
			PRIDALIN.PlayerPrefsX.SetInt("Number_of_level_completed_2", all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
			PRIDALIN.PlayerPrefsX.Save();
		}
		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
	}
	public void Action_Resetter()
	{
		// Resetting is delegated entirely to all_ref.OnOKClicked.
		all_ref.OnOKClicked();
	}
	/// <summary>
	/// Puts the level back to its start: restores the rope, clears arrows and stuck children,
	/// resets the counter, timer and flags, and hides the panels.
	/// </summary>
	public void Reset_level_37()
	{
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		rope_prop.localEulerAngles = initial_euler_rope;
		rope_prop.localPosition = initial_rope_pos;
		// Runs before the counter is zeroed so that objects from the last attempt do not remain.
		DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[6].Timer_array[0];
		levels_completes_once = false;
		level_fails_once = false;
		// Pots come back 0.5 s later through Invoke, which finds Active by its name string, so
		// renaming Active stops this call.
		Invoke("Active", 0.5f);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	public void Active()
	{
		for (int y = 0; y < pot_script.Length; y++)
		{
			pot_script[y].enabled = true;
			pots_prop[y].SetActive(true);
		}
		rope_target_script.enabled = true;
	}
	/// <summary>
	/// Destroy is deferred until the end of the frame, so the child counts read here stay valid
	/// while each pot's children are removed from the last index down.
	/// </summary>
	void DestroyAllObjects()
	{
		GameObject[] arrows = GameObject.FindGameObjectsWithTag("Arrow");

		foreach (GameObject arrow in arrows)
		{
			UnityEngine.Object.Destroy(arrow);
		}
		int childC0 = pots_prop[0].transform.childCount;
		for (int j = childC0 - 1; j >= 0; j--)
		{
			UnityEngine.Object.Destroy(pots_prop[0].transform.GetChild(j).gameObject);
		}
		int childC1 = pots_prop[1].transform.childCount;
		for (int j = childC1 - 1; j >= 0; j--)
		{
			UnityEngine.Object.Destroy(pots_prop[1].transform.GetChild(j).gameObject);
		}
		int childC2 = pots_prop[2].transform.childCount;
		for (int j = childC2 - 1; j >= 0; j--)
		{
			UnityEngine.Object.Destroy(pots_prop[2].transform.GetChild(j).gameObject);
		}
		int childC3 = pots_prop[3].transform.childCount;
		for (int j = childC3 - 1; j >= 0; j--)
		{
			UnityEngine.Object.Destroy(pots_prop[3].transform.GetChild(j).gameObject);
		}

		MT.Instant_arrow();
	}

	/// <summary>
	/// Hides every panel, moves the UI camera to the home view at x = -50 and hands control back to
	/// main_screen_script.
	/// </summary>
	public void Action_Home()
	{
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-50, 1, -5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		// Destroys the loaded Level_1 object before Resources.UnloadUnusedAssets, so its assets
		// can be unloaded.
		Object.Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		// When evening_level_7_script is this component, disabling it runs OnDisable below, which
		// resets the level.
		all_ref.evening_level_7_script.enabled = false;

	}
	/// <summary>
	/// Same as Action_Home, except ScreenID becomes 4, the camera moves to x = -150, the theme
	/// screen is shown and the level select script takes over.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-150, 1, -5);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);
		Object.Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.evening_levels_select_script.enabled = true;
		all_ref.evening_level_7_script.enabled = false;
	}
	/// <summary>
	/// Leaves this level and starts the next one through Action_Level8_2.
	/// </summary>
	public void Action_Next()
	{
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Object.Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		pause_bool = false;
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		all_ref.evening_level_7_script.enabled = false;
		all_ref.evening_levels_select_script.Action_Level8_2();
		_level_cmpltd.SetActive(false);
	}
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	/// <summary>
	/// Shows the pause panel with Resume, Reset and Levels. Home is hidden here, unlike the result
	/// panels.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = true;
		_pause.SetActive(true);
		resume_btn.SetActive(true);
		Resetter_btn.SetActive(true);
		Home_btn.SetActive(false);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	/// <summary>
	/// This function is called when the behaviour becomes disabled.
	/// </summary>
	void OnDisable()
	{
		// Called first, so every exit path leaves the level in its start state.
		Reset_level_37();
		for (int y = 0; y < pot_script.Length; y++)
		{
			pot_script[y].enabled = false;
			stand_scripts[y].enabled = false;
		}
		rope_target_script.enabled = false;
		// Hides the level object at index 6 of levels_Active_inactive.
		all_ref.evening_levels_select_script.levels_Active_inactive[6].SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	/// <summary>
	/// When the app is paused during play, with neither outcome reached, it shows the in-game pause
	/// panel. When a result panel is already up, the panel is left as it is.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (!paused)
		{
			paused = true;
		}
		else
		{
			if (levels_completes_once || level_fails_once)
			{
				paused = true;
			}
			else if (!levels_completes_once || !level_fails_once)
			{
				Action_Pause_IN_Game();
				PRIDALIN.InputX.enabled = true;
			}
		}
	}
}
