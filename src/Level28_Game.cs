/*
 * Runs one timed level. OnEnable records each prop's starting pose, loads the level's time limit
 * and clears the shared score counter. Update then counts the timer down and watches for a win
 * (counter_prop reaching 8) or a loss (timer at zero). End and pause panels slide complete_screen
 * to local y 0 with curve_screen, and the button handlers slide it back to y -15.
 * Main_Screen_UI.ScreenID carries the current screen between methods so that Escape can act on it.
 * The two *_once flags latch the end state, so each outcome fires one time until a reset clears
 * them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level28_Game : MonoBehaviour {

	public MultiTouch MT;
	public ALl_refernce all_ref;
	public Ground_Target[] GT_script;
	public GameObject[] GT_props;
	/// <summary>
	/// Filled in OnEnable and read back by Active and OnDisable. It must have at least as many
	/// entries as GT_script, and so must GT_props and initial_euler_.
	/// </summary>
	public Vector3[] initial_pos_;
	public Vector3[] initial_euler_;
	public PRIDALIN.PRIDALINAnimationCurve[] prop_Curves;

	GameObject[] gameObjects;

	public Camera UIcam;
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
	/// True while an end or pause panel is up, which stops the countdown in Update.
	/// </summary>
	public bool pause_bool;
	public PRIDALIN.PRIDALINAnimationCurve curve_screen;

	/// <summary>
	/// Either outcome sets this and level_fails_once together, so whichever outcome fires first
	/// blocks the other. Only Reset_level_28 clears them.
	/// </summary>
	public bool levels_completes_once;
	public bool level_fails_once;

	//--Instance
	public static  Level28_Game InstanceLevel1_28;

	void Awake()
	{
		InstanceLevel1_28 = this;
	}

	void OnEnable()
	{
		ALl_refernce.LevelNum = 28;
		for(int i = 0; i < GT_script.Length; i++)
		{
			GT_script [i].enabled = true;

			// Poses are captured on every enable. OnDisable restores them first, so a level that
			// is entered again captures the same starting pose.
			initial_pos_[i] = GT_props[i].transform.localPosition;
			initial_euler_[i]= GT_props[i].transform.localEulerAngles;
		}
		// Index 27 is level 28 in zero-based storage, and only the first Timer_array entry is used
		// as the limit.
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[28 - 1].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		// This flag is false during play and set true whenever a menu panel is shown.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// The counter is static and shared, so it is zeroed here to keep a previous level's count
		// from carrying over.
		Score_n_timer_Script.counter_prop = 0;

	}	

	void Update () {

		if(!pause_bool)
		{
			// Clamped at zero. With 0.01 left and a 0.016 frame, the value becomes 0 rather than
			// -0.006, and the display reads 0.00.
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string value = Timer_value.ToString("f2");
			_Timer.text = value;
			_Timer_Shdw.text = value;
		}
		// This is checked before the failure test. Because it also sets level_fails_once, a win
		// and a timeout on the same frame end as a win.
		if(Score_n_timer_Script.counter_prop == 8 &&  !levels_completes_once)
		{
			levels_completes_once =true;
			level_fails_once = true;
			// Input stays off until after_levels_completes finishes its half-second wait.
			PRIDALIN.InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			StartCoroutine(after_levels_completes());
			pause_bool = true;
		}
		if(Timer_value <= 0 && !level_fails_once)
		{
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
			PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
			if(all_ref.main_screen_script.soundON)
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
		// ScreenID 5 is set by Action_Resume, 6 by Action_Pause_IN_Game and 7 by either end state.
		// Escape therefore toggles pause during play and goes to level select from an end screen.
		if(PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			switch(Main_Screen_UI.ScreenID)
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
	/// Starts half a second after the win is detected. It then plays the sound, re-enables touch
	/// and input, shows the completed panel and slides it in.
	/// </summary>
	private IEnumerator after_levels_completes()
	{
		yield return new WaitForSeconds(0.5f);
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true ;
		_level_cmpltd.SetActive(true);
		PRIDALIN.InputX.enabled = true;
		// The saved completion count advances only while terminator_comparator_1 is at least the
		// count. For example, a comparator of 28 with a count of 28 gives 29 and saves it, while a
		// count of 29 stays as it is.
		if(Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
		{
			all_ref.morning_levels_select_script.counter_for_level_completion_data ++;
			PRIDALIN.PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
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
		all_ref.OnOKClicked();

	}

	/// <summary>
	/// Returns the level to its start. It clears arrows, restores the counter and timer, clears
	/// both end latches, hides the panels and reactivates the props with their animations stopped.
	/// Poses are restored half a second later by Active.
	/// </summary>
	public void Reset_level_28()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[28 - 1].Timer_array[0];
		levels_completes_once = false;
		level_fails_once = false;

		for (int i = 0; i < GT_script.Length; i++) 
		{
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations(GT_props[i].transform);
			GT_props[i].SetActive(true);

		}	
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// Invoke looks the method up by name, so renaming Active breaks this call without a
		// compile error.
		Invoke("Active", 0.5f);
	}

	/// <summary>
	/// Restores each prop's recorded pose and re-enables its GT_script entry. Reset_level_28 calls
	/// it by name.
	/// </summary>
	public void Active()
	{
		for(int i = 0; i < GT_script.Length; i++)
		{
			GT_props[i].transform.localPosition = initial_pos_[i];
			GT_props[i].transform.localEulerAngles = initial_euler_[i];
		     	GT_script [i].enabled = true;
		}

	}
	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so inactive arrows are left in place.
	/// </summary>
	void DestroyAllObjects()
	{
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");

		foreach (GameObject target in gameObjects) {
			Destroy (target);

		}
		MT.Instant_arrow();
	}

	/// <summary>
	/// Hides the panels, moves UIcam to x -50 and destroys the level select's Level_1 object before
	/// releasing unused assets. Control then returns to main_screen_script.
	/// </summary>
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3 (-50, 1, -5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.morning_level_28_script.enabled = false;
	}
	/// <summary>
	/// Works like Action_Home, but sets ScreenID 4 and moves UIcam to x -100 to show the theme
	/// select screen.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3 (-100, 1, -5);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.morning_levels_select_script.enabled = true;
		all_ref.morning_level_28_script.enabled = false;
	}
	/// <summary>
	/// Tears this level down in the same way, then starts the next one through Action_Level29_1.
	/// </summary>
	public void Action_Next()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		pause_bool = false;
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		all_ref.morning_level_28_script.enabled = false;
		all_ref.morning_levels_select_script.Action_Level29_1();
		_level_cmpltd.SetActive(false);
	}
	public void Action_Resume()
	{

		Main_Screen_UI.ScreenID = 5;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	/// <summary>
	/// The pause panel offers Resume, Reset and Levels. Home is hidden here, unlike on the end
	/// screens.
	/// </summary>
	public void Action_Pause_IN_Game()
	{

		Main_Screen_UI.ScreenID = 6;
		if(all_ref.main_screen_script.soundON)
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
	/// Resets the level, then re-enables the scripts, reactivates the props and restores their
	/// poses at once rather than waiting for Active. Last, it hides this level's entry (index 27)
	/// in levels_Active_inactive.
	/// </summary>
	void OnDisable()
	{
		Reset_level_28();
		for(int i = 0; i < GT_script.Length; i++)
		{
			GT_script [i].enabled = true;
		}
		for (int i = 0; i < GT_script.Length; i++) 
		{
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations(GT_props[i].transform);
			GT_props[i].SetActive(true);

		}	
		for (int i = 0; i < GT_script.Length; i++)
		{
			GT_props[i].transform.localPosition = initial_pos_[i];
			GT_props[i].transform.localEulerAngles = initial_euler_[i];
		}
		all_ref.morning_levels_select_script.levels_Active_inactive[28 -1].SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	/// <summary>
	/// Going to the background during play opens the pause panel. After either end state, and on
	/// returning to the foreground, nothing changes.
	/// </summary>
	void OnApplicationPause(bool paused) 
	{
		 if (!paused) 
		{
			paused = true;
		}
		else
		{
			if(levels_completes_once || level_fails_once)
			{
				paused = true;
			}
			else if(!levels_completes_once || !level_fails_once)
			{
				Action_Pause_IN_Game();
				PRIDALIN.InputX.enabled = true;
			}
		}

	}

}
