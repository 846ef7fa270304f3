/*
 * Mirrors Level7_Game for a round with four ground targets and no pendulum, pot or stands.
 * OnEnable records the props' positions and loads the countdown from entry 7 of the time table.
 * Update counts the timer down and ends the round at four hits through counter_prop, or on
 * timeout. Result flags, the ScreenID-driven Escape handling and the overlay slides work the same
 * way. Reset_level_8 restores the props and clears arrows, and OnDisable calls it before switching
 * the target scripts off.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;


public class Level8_Game : MonoBehaviour 
{
	public MultiTouch MT;
	public ALl_refernce all_ref;
	
	
	public Ground_Target _1_prop_script;
	public Ground_Target _2_prop_script;
	public Ground_Target _3_prop_script;
	public Ground_Target _4_prop_script;
		
	
	public Transform _1_prop;
	public Transform _2_prop;
	public Transform _3_prop;
	public Transform _4_prop;
	
	/// <summary>
	/// These are captured on every enable and written back by Reset_level_8.
	/// </summary>
	public Vector3 initial_pos_1_prop;
	public Vector3 initial_pos_2_prop;
	public Vector3 initial_pos_3_prop;
	public Vector3 initial_pos_4_prop;
	
	GameObject[] gameObjects; 	

	public Camera UIcam;

	/// <summary>
	/// Awake sets this, so it refers to the most recently awoken instance.
	/// </summary>
	public static Level8_Game InstanceLevel1_8;               //Access this script from other script

	/// <summary>
	/// Seconds remaining. It is loaded from Timer_array[0] of entry 7, lowered in Update while not
	/// paused and never below zero.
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
	public bool pause_bool;
	
	public PRIDALINAnimationCurve curve_screen;
	/// <summary>
	/// Either outcome sets both flags, which keeps the win and fail branches from both firing; only
	/// Reset_level_8 clears them.
	/// </summary>
	public bool levels_completes_once;
	public bool level_fails_once;
	
	void Awake()
	{
		InstanceLevel1_8 = this;          //assigning script to instance
	}

	void OnEnable()
	{
		
		// LevelNum is a static shared with the rest of the game.
		ALl_refernce.LevelNum = 8;
		
		_1_prop_script.enabled = true;
		_2_prop_script.enabled = true;
		_3_prop_script.enabled = true;
		_4_prop_script.enabled = true;

		initial_pos_1_prop = _1_prop.localPosition;
		initial_pos_2_prop = _2_prop.localPosition;
		initial_pos_3_prop = _3_prop.localPosition;
		initial_pos_4_prop = _4_prop.localPosition;

		Timer_value = all_ref.score_n_time.GameNo_morning_Time[7].Timer_array[0];
		
		intial_pos_cmplt_screen = complete_screen.localPosition;

		all_ref.MultiTouch.universal_touch_enable_disable = false;
		
		// counter_prop is static, so zeroing it here keeps a count left from another level from
		// meeting the win check.
		Score_n_timer_Script.counter_prop = 0;
	}
	
	void Update()
	{
		if(!pause_bool)
		{
			// The clamp to zero lets the fail check fire on the frame the time runs out. For
			// example, 0.015 s left and a deltaTime of 0.02 gives 0.
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);

			string str_timer = Timer_value.ToString("f2"); 
			
			_Timer.text = str_timer; 
			_Timer_Shdw.text = str_timer;
		}

		// Win check. It runs once; InputX is disabled until after_levels_completes turns it back
		// on.
		if(Score_n_timer_Script.counter_prop == 4 && !levels_completes_once)
			
		{ 	
			
			levels_completes_once = true;
			level_fails_once = true;
			InputX.enabled = false;
			
			Main_Screen_UI.ScreenID = 7;
			
			StartCoroutine(after_levels_completes());
			
			
			// The timer freezes now, while the win screen waits for the coroutine's 0.5 s delay.
			pause_bool = true;
		}


		
		// Timeout path. level_fails_once blocks repeats, and a win recorded earlier also blocks
		// it.
		if(Timer_value <= 0 && !level_fails_once)
		{
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
			
			
			Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
			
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
		
		// The back key uses ScreenID: playing pauses, paused resumes, and a result page returns to
		// level selection.
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			// Back functionality in mobile for in-game pages
			switch(Main_Screen_UI.ScreenID)
			{
			case 5://5 IngamePages
				Action_Pause_IN_Game();
				break;
			case 6://6 outGamePages
				Action_Resume();
				break;
			case 7://7 clrlvl-fai-pg 
				Action_Levels();
				break;
			}
		}
		
	}
	

	/// <summary>
	/// Plays the win sound, shows the win screen, restores touch and input, and may save progress.
	/// </summary>
	IEnumerator after_levels_completes()
	{
		yield return new WaitForSeconds(0.5f);
		
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		
		all_ref.MultiTouch.universal_touch_enable_disable = true;

		_level_cmpltd.SetActive(true);
		
		InputX.enabled = true; 
		
		// The stored count rises by one and is saved only when terminator_comparator_1 is at least
		// the current count. With 7 and 7 it becomes 8; with 7 and 9 it stays 9.
		if(Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
		{
			all_ref.morning_levels_select_script.counter_for_level_completion_data++;
			PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
			PlayerPrefsX.Save();	
		}
		
		
		
		// The win screen offers home, levels and next, without resume or reset.
		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
	}
	
	public void Action_Resetter()
	{
		all_ref.OnOKClicked();
	}
	
	/// <summary>
	/// Restores the props' positions and their (0,180,0) rotation, removes arrows, zeroes
	/// counter_prop, hides overlays, reloads the timer and clears the result flags.
	/// </summary>
	public void Reset_level_8()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		_1_prop.localPosition = initial_pos_1_prop;
		_2_prop.localPosition = initial_pos_2_prop;
		_3_prop.localPosition = initial_pos_3_prop;
		_4_prop.localPosition = initial_pos_4_prop;

		
		_1_prop.localEulerAngles = new Vector3(0,180,0);
		_2_prop.localEulerAngles = new Vector3(0,180,0);
		_3_prop.localEulerAngles = new Vector3(0,180,0);
		_4_prop.localEulerAngles = new Vector3(0,180,0);
		
		DestroyAllObjects();
		
		Score_n_timer_Script.counter_prop = 0;
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
		
		pause_bool = false;
		
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
				
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[7].Timer_array[0];

		levels_completes_once = false;
		level_fails_once = false;
		
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		
		// Invoke looks up "Active" by name, so the string must match the method name; the target
		// scripts come back on after 0.5 s.
		Invoke("Active", 0.5f);	
	}
	
	public void Active()
	{
		_1_prop_script.enabled = true;
		_2_prop_script.enabled = true;
		_3_prop_script.enabled = true;
		_4_prop_script.enabled = true;
	}
	
	/// <summary>
	/// foreach visits every tagged arrow, and an empty array is simply skipped. MT.Instant_arrow is
	/// called afterwards regardless.
	/// </summary>
	public void DestroyAllObjects()
	{
		GameObject[] arrows = GameObject.FindGameObjectsWithTag("Arrow"); 

		
		foreach (GameObject tgo in arrows) 
			Destroy(tgo); 
		
		MT.Instant_arrow();
	}
	
	/// <summary>
	/// Goes to the play-button screen. Unlike Level7_Game, it also re-enables main_screen_script
	/// before disabling morning_level_8_script.
	/// </summary>
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
		
		pause_bool = false;
		
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		
		UIcam.transform.localPosition = new Vector3(-50, 1, -5);
		
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		
		all_ref.main_screen_script.enabled = true;
		
		all_ref.morning_level_8_script.enabled = false; 

	}
	
	/// <summary>
	/// Returns to level selection. It hides all overlays, moves the UI camera, destroys the Level_1
	/// object and re-enables the selection script.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);

		UIcam.transform.localPosition = new Vector3(-100, 1, -5);
		
		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		
		Resources.UnloadUnusedAssets();
		
		all_ref.morning_levels_select_script.enabled = true;	
		
		
		all_ref.morning_level_8_script.enabled = false; 	
	}
	
	/// <summary>
	/// Dismisses the win screen, destroys the current level object and hands off to Action_Level9_1
	/// on the selection script.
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
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
		
		all_ref.morning_level_8_script.enabled = false; 
		all_ref.morning_levels_select_script.Action_Level9_1();

		_level_cmpltd.SetActive(false);
		
	}
	
	/// <summary>
	/// Dismisses the pause overlay, restarts the countdown and turns universal touch back off for
	/// gameplay.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
		pause_bool = false;
		
		_pause.SetActive(false);
		
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	
	/// <summary>
	/// Stops the timer and shows the pause overlay with resume, reset and levels available.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
		pause_bool = true;
		_pause.SetActive(true);
		
		all_ref.MultiTouch.universal_touch_enable_disable = true;
		
		resume_btn.SetActive(true);
		Resetter_btn.SetActive(true);
		Home_btn.SetActive(false);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
		
	}
	
	/// <summary>
	/// Runs Reset_level_8 first, so positions and flags are clean before the target scripts are
	/// disabled.
	/// </summary>
	void OnDisable()
	{
		Reset_level_8();
	
		_1_prop_script.enabled = false;
		_2_prop_script.enabled = false;
		_3_prop_script.enabled = false;
		_4_prop_script.enabled = false;

		// Hides entry 7 of levels_Active_inactive.
		all_ref.morning_levels_select_script.levels_Active_inactive[7].SetActive(false);
	

		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}	
	
	/// <summary>
	/// On going to the background with no result yet, this opens the pause overlay and re-enables
	/// InputX; after a win or fail, it does nothing.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(!paused)
		{
			paused = true;
		}
		else
		{
			if(levels_completes_once || level_fails_once)
			{
				paused = true;
			}
			else
			{
				if(!levels_completes_once || !level_fails_once)
				{
					Action_Pause_IN_Game();
					InputX.enabled = true;
				}
			}	
		}
	}
}
