/*
 * Runs one timed level in which a static hit counter must reach six before a countdown ends, then
 * slides a result panel in with the buttons that fit a win, a loss or a pause. OnEnable records
 * each prop's starting rotation and loads the time limit. Update counts down and checks for a win
 * before a loss every frame, and the button handlers toggle panels, move the UI camera and enable
 * or disable level scripts. The two once-flags are shared by the win and loss paths, so only one
 * result fires until Active clears them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Level21_Game2 : MonoBehaviour
{
	public MultiTouch MT;
	public ALl_refernce all_ref;
	/// <summary>
	/// Paired by index with small_prop and initial_prop_euler; loops run to this array's length, so
	/// the other two must be at least as long.
	/// </summary>
	public Small_Hitmark_Target[] small_script;
	public Transform[] small_prop;
	/// <summary>
	/// Filled in OnEnable and read back in Active to undo any rotation the props gained during
	/// play.
	/// </summary>
	public Vector3[] initial_prop_euler;
	private GameObject[] gameObjects;
	public static Level21_Game2 InstanceLevel2_21;
	public Camera UIcam;
	/// <summary>
	/// Seconds left. Update counts it down and clamps it at zero, and OnEnable and the reset reload
	/// it from entry 20 of the evening time table.
	/// </summary>
	public float Timer_value;
	public TextMesh _Timer;
	public TextMesh _Timer_Shdw;

	public GameObject _level_cmpltd, _level_Failed;
	public GameObject _pause;
	public Transform complete_screen;
	public Vector3 intial_pos_cmplt_screen;
	public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
	/// <summary>
	/// While true the countdown stops. Pause, win and loss set it; resume, reset and navigation
	/// clear it.
	/// </summary>
	public bool pause_bool;
	public PRIDALIN.PRIDALINAnimationCurve curve_screen;
	/// <summary>
	/// Whichever of win or loss fires first sets both flags, which blocks the other branch in
	/// Update. In this class only Active clears them.
	/// </summary>
	public bool levels_completes_once, level_fails_once;

	void Awake ()
	{
		InstanceLevel2_21 = this;
	}
	
	void OnEnable ()
	{
		ALl_refernce.LevelNum = 51;
		
		for (int i = 0; i < small_script.Length; i++) {
			small_script [i].enabled = true;
			// Captures the rotation at enable time, so a reset returns the props to where they
			// were when the level opened.
			initial_prop_euler [i] = small_prop [i].localEulerAngles;
		}

	
		Timer_value = all_ref.score_n_time.GameNo_evening_Time [20].Timer_array [0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		// Touch is off while play runs; the result, pause and disable paths set it back to true.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		Score_n_timer_Script.counter_prop = 0;
	}
	
		void Update ()
	{
		if (pause_bool == false) {
			// Clamped so a long frame cannot push the time below zero; for example, 0.01 s left
			// with a 0.02 s frame gives 0.
			Timer_value = Mathf.Max (Timer_value - Time.deltaTime, 0f);
			
			// "f2" keeps two decimals, so 7.5 seconds shows as 7.50.
			string timer_string = Timer_value.ToString ("f2");
			_Timer.text = timer_string;
			_Timer_Shdw.text = timer_string;
		}

		// The win is checked first. If the sixth hit and a zero timer land in the same frame, the
		// win runs and its flags stop the loss branch.
		if (Score_n_timer_Script.counter_prop == 6 && levels_completes_once == false) {
			// Input stays off until the coroutine turns it back on half a second later.
			PRIDALIN.InputX.enabled = false;
			levels_completes_once = true;
			level_fails_once = true;

			Main_Screen_UI.ScreenID = 7;
			StartCoroutine (after_levels_completes ());
			pause_bool = true;
		}
		if (Timer_value <= 0 && level_fails_once == false) {
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive (true);
			PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0f, 0f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, .25f, new Vector3 (1f, 1f, 1f));
			if (all_ref.main_screen_script.soundON == true) {
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play ();
			}
			Main_Screen_UI.ScreenID = 7;
			resume_btn.SetActive (false);
			Resetter_btn.SetActive (true);
			Home_btn.SetActive (true);
			levels_btn.SetActive (true);
			next_btn.SetActive (false);

			all_ref.MultiTouch.universal_touch_enable_disable = true;
		}
		// Escape acts on the current screen id. At 5, set by Action_Resume, it pauses; at 6, set
		// by pause, it resumes; at 7, set on a result, it goes to the level list.
		if (PRIDALIN.InputX.GetKeyUp (KeyCode.Escape)) {
			switch (Main_Screen_UI.ScreenID) {
			case 5:
				Action_Pause_IN_Game ();
				break;
			case 6:
				Action_Resume ();
				break;
			case 7:
				Action_Levels ();
				break;
			}
		}
	}
	
	/// <summary>
	/// Delays the win sound, the panel, the progress save and the slide to local position (0, 0,
	/// -2.5) by half a second after the frame that detected the win.
	/// </summary>
	IEnumerator after_levels_completes ()
	{
		yield return new WaitForSeconds (.5f);
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play ();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true;
		_level_cmpltd.SetActive (true);
		PRIDALIN.InputX.enabled = true;

		// Progress rises by one only while the stored count has not passed the comparator, and it
		// is saved at once. With a comparator of 21, a count of 21 becomes 22, while a count of 22
		// stays put.
		if (Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2) {
			all_ref.evening_levels_select_script.counter_for_level_completion_data_2++;
			PRIDALIN.PlayerPrefsX.SetInt ("Number_of_level_completed_2", all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
			PRIDALIN.PlayerPrefsX.Save ();
		}
		resume_btn.SetActive (false);
		Resetter_btn.SetActive (false);
		Home_btn.SetActive (true);
		levels_btn.SetActive (true);
		next_btn.SetActive (true);
		PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0f, 0f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, .25f, new Vector3 (1f, 1f, 1f));
	}
	
	#region action->reset
	
	/// <summary>
	/// Only forwards to all_ref.OnOKClicked; no reset work happens here.
	/// </summary>
	public void Action_Resetter ()
	{
		all_ref.OnOKClicked ();
	}
	
	public void Reset_level_51 ()
	{
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		DestroyAllObjects ();
		Score_n_timer_Script.counter_prop = 0;
		// A y of -15 moves the panel off screen; 0 is the visible spot used by the result and
		// pause paths.
		PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, .25f, new Vector3 (1f, 1f, 1f));
		pause_bool = false;
		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive (false);
		
		Timer_value = all_ref.score_n_time.GameNo_evening_Time [20].Timer_array [0];
		// The once-flags stay set until Active runs, so for this half second the running timer
		// cannot trigger a win or a loss.
		Invoke ("Active", .5f);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}

	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the reset without a compile error.
	/// </summary>
	public void Active(){
		
		for (int i = 0; i < small_script.Length; i++) {
			small_script [i].enabled = true;
			small_prop [i].localEulerAngles = initial_prop_euler [i];
		}
		levels_completes_once = false;
		level_fails_once = false;
	}
	
	
	/// <summary>
	/// Destroys every object tagged Arrow, then calls MT.Instant_arrow.
	/// </summary>
	void DestroyAllObjects ()
	{
		gameObjects = GameObject.FindGameObjectsWithTag ("Arrow");
		
		foreach (GameObject target in gameObjects) {
			Destroy (target);
		}
		MT.Instant_arrow ();
	}
	
	#endregion
	
	#region action->navigation
	
	/// <summary>
	/// Hides all panels, points the UI camera at (-50, 1, -5), shows the play-button screen,
	/// destroys the level object held as Level_1 and re-enables the main screen script.
	/// </summary>
	public void Action_Home ()
	{
		
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}

		PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, .25f, new Vector3 (1f, 1f, 1f));
		pause_bool = false;
		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive (false);

		UIcam.transform.localPosition = new Vector3 (-50f, 1f, -5f);
		all_ref.main_screen_script.itself_play_button_screen.SetActive (true);
		Destroy (all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		all_ref.main_screen_script.enabled = true;
		all_ref.evening_level_21_script.enabled = false;
	}
	
	/// <summary>
	/// Does the same teardown as Action_Home, but sets screen id 4, moves the camera to (-150, 1,
	/// -5) and shows the evening theme screen.
	/// </summary>
	public void Action_Levels ()
	{
		Main_Screen_UI.ScreenID = 4;
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, .25f, new Vector3 (1f, 1f, 1f));
		pause_bool = false;
		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive (false);

		UIcam.transform.localPosition = new Vector3 (-150f, 1f, -5f);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive (true);
		Destroy (all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		all_ref.evening_levels_select_script.enabled = true;
		all_ref.evening_level_21_script.enabled = false;
	}
	
	/// <summary>
	/// Destroys the current level object and starts the next one through Action_Level22_2. _pause
	/// and _level_Failed are left as they are.
	/// </summary>
	public void Action_Next ()
	{
		
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		Destroy (all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		pause_bool = false;
		PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, .25f, new Vector3 (1f, 1f, 1f));
		all_ref.evening_level_21_script.enabled = false;
		all_ref.evening_levels_select_script.Action_Level22_2 ();
		_level_cmpltd.SetActive (false);
		
	}
	
	public void Action_Resume ()
	{
		
		Main_Screen_UI.ScreenID = 5;
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, .25f, new Vector3 (1f, 1f, 1f));
		pause_bool = false;
		_pause.SetActive (false);
		// Touch is turned off again for play.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	
	
	/// <summary>
	/// Shows resume, reset and level-list buttons but hides home and next, sets screen id 6 and
	/// stops the countdown.
	/// </summary>
	public void Action_Pause_IN_Game ()
		{
		Main_Screen_UI.ScreenID = 6;
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
			PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0f, 0f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, .25f, new Vector3 (1f, 1f, 1f));
			pause_bool = true;
			_pause.SetActive (true);
			resume_btn.SetActive (true);
			Resetter_btn.SetActive (true);
			Home_btn.SetActive (false);
			levels_btn.SetActive (true);
			next_btn.SetActive (false);

		all_ref.MultiTouch.universal_touch_enable_disable = true;
		}

	/// <summary>
	/// Calls Reset_level_51 on every disable, clearing arrows, the counter, panels and timer, then
	/// turns off the targets and hides entry 20 of the level objects.
	/// </summary>
	void OnDisable(){
		Reset_level_51 ();
		for (int i = 0; i < small_script.Length; i++) {
			small_script [i].enabled = false;
		}
		all_ref.evening_levels_select_script.levels_Active_inactive [20].SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}

	/// <summary>
	/// Only going into the background with neither flag set opens the pause panel. On return, or
	/// once a result is up, the assignments to paused change nothing outside this method.
	/// </summary>
	void OnApplicationPause (bool paused) {
		if (!paused) {
			paused = true;
		} else if (levels_completes_once == true || level_fails_once == true) {
			paused = true;
		} else if (levels_completes_once == false || level_fails_once == false) {
			Action_Pause_IN_Game ();
			PRIDALIN.InputX.enabled = true;
		}
	}
	#endregion
	}
