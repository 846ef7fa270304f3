/*
 * Runs one timed level built from spinning circles, four globe props, three ground targets and any
 * number of stand targets. It follows the same flow as the other level scripts: OnEnable enables
 * the prop scripts, records the ground targets' starting positions, reads the time limit from row
 * 19 of the shared table and zeroes the shared static counter. Update spins the circles, runs the
 * clock and finishes the level on exactly seven counted hits or on time-out. Resetting also
 * reactivates the globe props and destroys everything attached beneath them.
 */
using UnityEngine;
using System.Collections;
using System;
using PRIDALIN;

public class Level20_Game : MonoBehaviour {

		public MultiTouch MT;
		public ALl_refernce all_ref;


		/// <summary>
		/// The circle scripts are enabled in OnEnable and disabled in OnDisable; Active never
		/// re-enables them.
		/// </summary>
		public Rotating_Prop_strip_circle _1_rotate_circle_script;
		public Rotating_Prop_strip_circle _2_rotate_circle_script;
		public Rotating_Prop_strip_circle _3_rotate_circle_script;
		public Rotating_Prop_strip_circle _4_rotate_circle_script;

		/// <summary>
		/// The globe scripts are enabled in OnEnable and again by Active after each reset.
		/// </summary>
		public Rotating_prop_strips_globe _1_rotate_gloabe_script;
		public Rotating_prop_strips_globe _2_rotate_gloabe_script;
		public Rotating_prop_strips_globe _3_rotate_gloabe_script;
		public Rotating_prop_strips_globe _4_rotate_gloabe_script;
		
		public Ground_Target _1_GT_script;
		public Ground_Target _2_GT_script;
		public Ground_Target _3_GT_script;
		// Game
		public GameObject _1_rotate_globe_prop;
		public GameObject _2_rotate_globe_prop;
		public GameObject _3_rotate_globe_prop;
		public GameObject _4_rotate_globe_prop;

		/// <summary>
		/// These transforms are rotated directly in Update each frame.
		/// </summary>
		public Transform _1_circle_complete_prop;
		public Transform _2_circle_complete_prop;
		public Transform _3_circle_complete_prop;
		public Transform _4_circle_complete_prop;
		
		public Transform _1_GT_prop;
		public Transform _2_GT_prop;
		public Transform _3_GT_prop;

		/// <summary>
		/// Taken in OnEnable; Reset_level_20 moves the ground targets back to these positions.
		/// </summary>
		public Vector3 _initial_pos_1_;
		public Vector3 _initial_pos_2_;
		public Vector3 _initial_pos_3_;
		
		/// <summary>
		/// Any length works, including empty; both loops walk every element.
		/// </summary>
		public _Stand_Target[] stand_script;
		GameObject[] gameObjects; 
		public Camera UIcam;
		
		//Ingame Buttons

		
		
		public float Timer_value;
		public TextMesh _Timer;
		public TextMesh _Timer_Shdw;
		public GameObject _level_cmpltd;
		public GameObject _level_Failed;
		public GameObject _pause;
		public Transform complete_screen;
		public Vector3 intial_pos_cmplt_screen;
		public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
		public bool pause_bool;
		
		public PRIDALINAnimationCurve curve_screen;
		public bool levels_completes_once;
		
		public bool level_fails_once;

		/// <summary>
		/// Static handle to the instance whose Awake ran most recently.
		/// </summary>
		public static Level20_Game InstanceLevel1_20 = null;

		//Awake
		void Awake()
		{
			InstanceLevel1_20 = this;
		}
	
	void OnEnable()
	{
		// Sets the shared level number for the rest of the game to read.
		ALl_refernce.LevelNum = 20;

		_1_rotate_circle_script.enabled = true;
		_2_rotate_circle_script.enabled = true;
		_3_rotate_circle_script.enabled = true;
		_4_rotate_circle_script.enabled = true;

		_1_rotate_gloabe_script.enabled = true;
		_2_rotate_gloabe_script.enabled = true;
		_3_rotate_gloabe_script.enabled = true;
		_4_rotate_gloabe_script.enabled = true;

		_1_GT_script.enabled = true;
		_2_GT_script.enabled = true;
		_3_GT_script.enabled = true;

		_initial_pos_1_ = _1_GT_prop.localPosition;
		_initial_pos_2_ = _2_GT_prop.localPosition;
		_initial_pos_3_ = _3_GT_prop.localPosition;
		// Each stand target is switched on here and switched off in OnDisable.
		for(int i=0; i<stand_script.Length; i++)
		{
						stand_script[i].enabled = true;
		}
		//Timer
		Timer_value = all_ref.score_n_time.GameNo_morning_Time [19].Timer_array [0];
		//Pause Complete Screen
		intial_pos_cmplt_screen = complete_screen.localPosition;

		// Touch stays off during play. The pause, failed and completed paths turn it back on.
		all_ref.MultiTouch.universal_touch_enable_disable = false;

		// Zeroed so hits from earlier play do not count toward the seven needed.
		Score_n_timer_Script.counter_prop = 0; 

		
	}

	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {

						// rotate circles prop
						_1_circle_complete_prop.Rotate (0f, 0f, UnityEngine.Random.Range (0.0f, 1f)); 
						// Each circle turns about z by a random 0 to 1 degrees per frame, circles
						// 1 and 3 one way and circles 2 and 4 the other. The step is not scaled by
						// time, so at 60 frames a second each circle averages about 30 degrees a
						// second.
						_2_circle_complete_prop.Rotate (0f, 0f, UnityEngine.Random.Range (0.0f, -1f)); 
						_3_circle_complete_prop.Rotate (0f, 0f, UnityEngine.Random.Range (0.0f, 1f)); 
						_4_circle_complete_prop.Rotate (0f, 0f, UnityEngine.Random.Range (0.0f, -1f)); 

		
		// The clock runs only while unpaused and is clamped at zero. With 0.01 left and a 0.02
		// frame, it becomes 0 instead of -0.01.
		if(pause_bool == false)
		{
						//Timer Display
						Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
						// Two decimals, so 45.5 seconds shows as "45.50".
						string _Timer_data =  Timer_value.ToString("f2");
						_Timer.text = _Timer_data; 
						_Timer_Shdw.text = _Timer_data; 
		}
		
		// Completion needs the counter to equal exactly 7. It pauses the clock and disables InputX
		// until the coroutine runs.
		if(Score_n_timer_Script.counter_prop == 7 && levels_completes_once == false)
		{
						levels_completes_once = true;
						level_fails_once = true;
						
						InputX.enabled = false; 
						// ScreenID 7 makes Escape go to Action_Levels.
						Main_Screen_UI.ScreenID = 7;
			
			StartCoroutine(after_levels_completes());
						pause_bool = true;
		}
		
		//LEVELS FAILS
		if(Timer_value <= 0 && level_fails_once == false)
		{ 
						// Failure path, reached only if completion has not already set
						// level_fails_once. Both flags are set so neither branch runs again.
						pause_bool = true;
						Timer_value = 0; 
						level_fails_once = true;
						levels_completes_once = true;
						
						_level_Failed.SetActive(true); 
						// Slides the panel to y 0 over 0.25 seconds along curve_screen; the hiding
						// actions slide it back to y -15.
						Animation2D.DoAnimate (complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
						
						if(all_ref.main_screen_script.soundON == true)
						{
										all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
										all_ref.MultiTouch.Bow_arrow_audioSource.Play();
						} 
						Main_Screen_UI.ScreenID = 7;

			
						// The failed panel offers retry, home and levels, but no resume or next.
						resume_btn.SetActive (false); 
						Resetter_btn.SetActive (true); 
						Home_btn.SetActive (true); 
						levels_btn.SetActive (true); 
						next_btn.SetActive (false);
			all_ref.MultiTouch.universal_touch_enable_disable = true;


		}


		// Escape follows the screen ID: 5 pauses, 6 resumes, 7 returns to the level list.
		if(InputX.GetKeyUp(KeyCode.Escape))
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
	/// Waits 0.5 seconds, then plays the completion sound if enabled, shows the panel and
	/// re-enables input.
	/// </summary>
	IEnumerator  after_levels_completes()
	{
		yield return new WaitForSeconds(0.5f); 
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true;
		_level_cmpltd.SetActive(true);
		InputX.enabled = true;  
		
		// The saved count rises by one only if terminator_comparator_1 is at least the stored
		// count, and is then written through PlayerPrefsX. For example, comparator 19 with count
		// 19 saves 20.
		if(Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
		{
			all_ref.morning_levels_select_script.counter_for_level_completion_data++;
			PlayerPrefsX.SetInt("Number_of_level_completed",all_ref.morning_levels_select_script.counter_for_level_completion_data);
			PlayerPrefsX.Save();
		}
		
		resume_btn.SetActive (false); 
		Resetter_btn.SetActive (false); 
		Home_btn.SetActive (true); 
		levels_btn.SetActive (true); 
		next_btn.SetActive (true);
		Animation2D.DoAnimate (complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1f, 1f, 1f)); 
	}

	/// <summary>
	/// Delegates to all_ref.OnOKClicked.
	/// </summary>
	public void Action_Resetter()
	{
		all_ref.OnOKClicked ();
	}

	//Reset LEVELS
	/// <summary>
	/// Resets the level 20.
	/// </summary>
	public void Reset_level_20()
	{
		// Returns the level to its opening state: globes, targets, arrows, counter, panels, clock
		// and end flags.
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		} 

		//activation of all props
		_1_rotate_globe_prop.SetActive (true);
		// All four globe props are reactivated regardless of their current state.
		_2_rotate_globe_prop.SetActive (true);
		_3_rotate_globe_prop.SetActive (true);
		_4_rotate_globe_prop.SetActive (true);

		_1_GT_prop.localPosition = _initial_pos_1_ ;
		_2_GT_prop.localPosition = _initial_pos_2_;
		_3_GT_prop.localPosition = _initial_pos_3_;
		
		// Every ground target is reset to a y rotation of 180 degrees.
		_1_GT_prop.localEulerAngles = new Vector3 (0f, 180f, 0);
		_2_GT_prop.localEulerAngles = new Vector3 (0, 180f, 0);
		_3_GT_prop.localEulerAngles = new Vector3 (0, 180f, 0);
		// Arrows and globe children are cleared before the counter is zeroed.
		DestroyAllObjects ();

		Score_n_timer_Script.counter_prop = 0; 
		

		Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
		
		 
		
		//Booleans
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false); 
		
		//Timer
		Timer_value = all_ref.score_n_time.GameNo_morning_Time [19].Timer_array [0];		
		
		levels_completes_once = false;
		
		level_fails_once = false; 
		
		
		
		// Active is invoked by its string name after 0.5 seconds and touches only the globe and
		// ground target scripts.
		Invoke("Active",0.5f); 
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}


	
	public void Active()
	{ 
		_1_rotate_gloabe_script.enabled = true;
		_2_rotate_gloabe_script.enabled = true;
		_3_rotate_gloabe_script.enabled = true;
		_4_rotate_gloabe_script.enabled = true;

		 
		
		_1_GT_script.enabled = true;
		_2_GT_script.enabled = true;
		_3_GT_script.enabled = true;
	}


	

	/// <summary>
	/// Destroys every tagged arrow, then every child of the four globe props. Unity defers Destroy
	/// to the end of the frame, so childCount holds steady during each loop. For example, three
	/// children are removed at indices 2, 1 and 0.
	/// </summary>
	void DestroyAllObjects()
	{ 
			gameObjects = GameObject.FindGameObjectsWithTag ("Arrow");
			foreach(GameObject arrow in gameObjects)
			{
				Destroy (arrow);
			}


			int i = 0;
			int count_child = _1_rotate_globe_prop.transform.childCount;
			for(i = count_child - 1;i >= 0 ;i--){  
				GameObject.Destroy(_1_rotate_globe_prop.transform.GetChild(i).gameObject); 
			}  
			int j = 0;
			int count_child_2 = _2_rotate_globe_prop.transform.childCount;
			for(j = count_child_2 - 1;j >= 0 ;j--){  
				GameObject.Destroy(_2_rotate_globe_prop.transform.GetChild(j).gameObject); 
			}  
			int k = 0;
			int count_child_3 = _3_rotate_globe_prop.transform.childCount;
			for(k = count_child_3 - 1;k >= 0 ;k--){  
				GameObject.Destroy(_3_rotate_globe_prop.transform.GetChild(k).gameObject); 
			}  
			int l = 0;
			int count_child_4 = _4_rotate_globe_prop.transform.childCount;
			for(l = count_child_4 - 1;l >= 0 ;l--){  
				GameObject.Destroy(_4_rotate_globe_prop.transform.GetChild(l).gameObject); 
			}  
			// A fresh arrow is requested from MT once the cleanup is done.
			MT.Instant_arrow(); 
	} 

		
	/// <summary>
	/// Actions the home.
	/// </summary>
	/// 
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}  
		Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
		
		pause_bool = false;
		
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		
		// The camera moves to x -50 for the home screen; Action_Levels uses x -100.
		UIcam.transform.localPosition = new Vector3 (-50f, 1f, -5f); 
		
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true); 
		
		Destroy (all_ref.morning_levels_select_script.Level_1);
		// Frees assets that are no longer referenced after the destroy above.
		Resources.UnloadUnusedAssets ();
		
		all_ref.main_screen_script.enabled = true;
		all_ref.morning_level_20_script.enabled = false;
		
		
	}
	
	public void Action_Levels()
	{
		// ScreenID 4 is set before the level script is disabled.
		Main_Screen_UI.ScreenID = 4;
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}  
		Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
		
		pause_bool = false;
		
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		
		// The camera moves to x -100 for the theme select screen.
		UIcam.transform.localPosition = new Vector3 (-100f, 1f, -5f);

		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true); 
		
		Destroy (all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		
		all_ref.morning_levels_select_script.enabled = true;
		all_ref.morning_level_20_script.enabled = false;
		
		
	}
	
	/// <summary>
	/// Plays the click sound, tears down the level and starts the next one through the select
	/// script. The completed panel is hidden last.
	/// </summary>
	public void Action_Next()
	{
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}  
		Destroy (all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		
		pause_bool = false;
		
		Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));

		all_ref.morning_level_20_script.enabled = false;
		all_ref.morning_levels_select_script.Action_Level21_1();
		
		_level_cmpltd.SetActive(false);
	}
	
	public void Action_Resume()
	{ 
		// Resuming sets screen 5, so Escape pauses next time, and turns touch off again.
		Main_Screen_UI.ScreenID = 5;
		
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		} 
		
		Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
		
		pause_bool = false;
		
		_pause.SetActive(false);


		all_ref.MultiTouch.universal_touch_enable_disable = false;


	}
	
	public void Action_Pause_IN_Game()
	{  
		// Pausing sets screen 6, stops the clock and shows resume, retry and levels; home is
		// hidden.
		Main_Screen_UI.ScreenID = 6;
		
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}  
		
		Animation2D.DoAnimate (complete_screen, new Vector3 (0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
		
		pause_bool = true;
		
		_pause.SetActive(true);
		
		resume_btn.SetActive (true); 
		Resetter_btn.SetActive (true); 
		Home_btn.SetActive (false); 
		levels_btn.SetActive (true); 
		next_btn.SetActive (false);


		all_ref.MultiTouch.universal_touch_enable_disable = true;

		
	}
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable()
	{
		// Resets first, then switches off every circle, globe, ground target and stand script.
		Reset_level_20 ();
		_1_rotate_circle_script.enabled = false;
		_2_rotate_circle_script.enabled = false;
		_3_rotate_circle_script.enabled = false;
		_4_rotate_circle_script.enabled = false;
		
		_1_rotate_gloabe_script.enabled = false;
		_2_rotate_gloabe_script.enabled = false;
		_3_rotate_gloabe_script.enabled = false;
		_4_rotate_gloabe_script.enabled = false;
		
		_1_GT_script.enabled = false;
		_2_GT_script.enabled = false;
		_3_GT_script.enabled = false;
		for(int i = 0 ; i < stand_script.Length; i ++)
		{
						stand_script[i].enabled = false;
		}
		
		// Hides entry 19 of the select script's level objects.
		all_ref.morning_levels_select_script.levels_Active_inactive [19].SetActive (false); 

		// Touch is left off when this level is disabled.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	

	/// <summary>
	/// Opens the pause menu only when the app goes to the background during play with neither end
	/// flag set. In every other case nothing takes effect.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(!paused)
		{
			paused = true;
		}
		else if(levels_completes_once == true || level_fails_once == true )
		{
			paused = true;		
		}
		else if (levels_completes_once != true || level_fails_once != true )
		{
			Action_Pause_IN_Game ();
			InputX.enabled = true;
		}
	}


}
