/*
 * Runs one timed level with three target props. On enable it records where the props start,
 * enables their Ground_Target scripts, loads the time limit from the shared score table and zeroes
 * the shared static hit counter. Each frame, Update counts the timer down while unpaused and ends
 * the level. The level is completed once that counter reaches three, or failed when the timer
 * reaches zero. The button actions slide the shared complete_screen panel in or out and choose
 * which buttons show, and Main_Screen_UI.ScreenID decides what Escape does next.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level1_Game : MonoBehaviour {

	public ALl_refernce all_ref;
	
	public MultiTouch MT;

	public bool started_the_timer;

	public Ground_Target prop1_script;
	public Ground_Target prop2_script;
	public Ground_Target prop3_script;

	//Game
	
	public Transform _prop1;
	public Transform _prop2;
	public Transform _prop3;
	 /// <summary>
	 /// Captured in OnEnable so Reset_level_1 can move each prop back to where it stood when the
	 /// level started.
	 /// </summary>
	 public Vector3 _intial_pos_prop1;
	 public Vector3 _intial_pos_prop2;
	 public Vector3 _intial_pos_prop3;
	/// <summary>
	/// Scratch array refilled on every DestroyAllObjects call; nothing else reads it.
	/// </summary>
	GameObject[] gameObjects; 
	public Camera UIcam;

	//Ingame Buttons
	
	public bool pause_bool;
	/// <summary>
	/// levels_completes_once and level_fails_once guard the two end-of-level branches in Update.
	/// Each branch sets both flags, so whichever outcome fires first blocks the other until
	/// Reset_level_1 clears them.
	/// </summary>
	public bool levels_completes_once;
	/// <summary>
	/// Seconds left on the clock; Update clamps it so it never goes below zero.
	/// </summary>
	public float Timer_value;
	public TextMesh _Timer;
	public TextMesh _Timer_Shdw;
	public GameObject _level_cmpltd;
	public GameObject _level_Failed;
	public GameObject _pause;
	public Transform complete_screen;
	public Vector3 intial_pos_cmplt_screen;
	public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;

	//Curve
	public PRIDALINAnimationCurve curve_screen;
	
	public bool level_fails_once;

	/// <summary>
	/// Static handle to the instance whose Awake ran most recently.
	/// </summary>
	public static Level1_Game InstanceLevel1_1 = null;
	
	//Awake
	void Awake()
	{
		InstanceLevel1_1 = this;
	}

	void OnEnable()
	{
		ALl_refernce.LevelNum = 1;
		_intial_pos_prop1 = _prop1.localPosition;
		_intial_pos_prop2 = _prop2.localPosition;
		_intial_pos_prop3 = _prop3.localPosition;


		// Target scripts are switched on here and switched off again in OnDisable.
		prop1_script.enabled = true;
		prop2_script.enabled = true;
		prop3_script.enabled = true;
		//Timer
		Timer_value = all_ref.score_n_time.GameNo_morning_Time [0].Timer_array [0];
		//Pause Complete Screen
		intial_pos_cmplt_screen = complete_screen.localPosition;

		// Touch stays off during play. The pause, failed and completed paths turn it back on while
		// their panel is shown.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		
		// Clears hits carried over from an earlier run, so the completion check starts from zero.
		Score_n_timer_Script.counter_prop = 0; 

	
		
	}
	
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {





		// The clock only runs while unpaused. Mathf.Max clamps it: with 0.01 left and a 0.02
		// frame, the result is 0 rather than -0.01, so the failure check below matches cleanly.
		if(pause_bool == false)
		{
						//Timer Display
						Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
						// Two decimals, so 12.3 seconds displays as "12.30" on both the text and
						// its shadow.
						string _Timer_data =  Timer_value.ToString("f2");
						_Timer.text = _Timer_data; 
						_Timer_Shdw.text = _Timer_data; 
		}

		// Completion: pauses the clock and disables InputX. The coroutine turns input back on 0.5
		// seconds later, when the completed panel appears.
		if(Score_n_timer_Script.counter_prop >= 3 && levels_completes_once == false)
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
						// Failure path. It is reached only if completion has not already set
						// level_fails_once.
						level_fails_once = true;
						levels_completes_once = true;
						pause_bool = true;
						Timer_value = 0;
						
						if(all_ref.main_screen_script.soundON == true)
						{
										all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
										all_ref.MultiTouch.Bow_arrow_audioSource.Play();
						} 
						Main_Screen_UI.ScreenID = 7;
						
						_level_Failed.SetActive(true); 
						// Slides the panel to y 0 over 0.25 seconds along curve_screen. Every
						// hiding action slides it back to y -15.
						Animation2D.DoAnimate (complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1f, 1f, 1f)); 
						
						// The failed panel offers retry, home and levels, but no resume or next.
						resume_btn.SetActive (false); 
						Resetter_btn.SetActive (true); 
						Home_btn.SetActive (true); 
						levels_btn.SetActive (true); 
						next_btn.SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;

					
		}

		// Escape follows the screen ID: 5 (playing) pauses, 6 (paused) resumes, 7 (level ended)
		// goes to the level list.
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
	/// Waits 0.5 seconds, then shows the completed panel and re-enables input, possibly saving
	/// progress.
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
  
						// Progress rises by one only if terminator_comparator_1 is at least the
						// stored count. For example, comparator 3 and count 3 saves 4; a replay
						// with count 4 leaves it at 4.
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


	
	public void Action_Resetter()
	{
		all_ref.OnOKClicked ();
	}
	//Reset LEVELS
	/// <summary>
	/// Resets the level1.
	/// </summary>
	public void Reset_level_1()
	{
		// Puts the level back to its opening state: props, arrows, counter, panels, clock and both
		// end flags.
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		} 
		_prop1.localPosition = _intial_pos_prop1;
		_prop2.localPosition = _intial_pos_prop2;
		_prop3.localPosition = _intial_pos_prop3;
		
		// Every prop is reset to a y rotation of 180 degrees.
		_prop1.localEulerAngles = new Vector3 (0,180,0);
		_prop2.localEulerAngles = new Vector3 (0,180,0);
		_prop3.localEulerAngles = new Vector3 (0,180,0); 
		 
		// Arrows are cleared before the counter is zeroed.
		DestroyAllObjects ();

		Score_n_timer_Script.counter_prop = 0; 


		Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
		
		
		//Booleans
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false); 

			
		//Timer
		Timer_value = all_ref.score_n_time.GameNo_morning_Time [0].Timer_array [0];
		

		 
		// LEVELS COMPLETES
		levels_completes_once = false;

		//LEVELS FAILS
		level_fails_once = false;

		// Active is called by its string name after 0.5 seconds, so renaming Active breaks this
		// call without a compile error.
		Invoke("Active",0.5f);
		 

		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}

	public void Active()
	{

		prop1_script.enabled = true;
		prop2_script.enabled = true;
		prop3_script.enabled = true;
	}

	/// <summary>
	/// Destroies the all objects.
	/// </summary>
	public void DestroyAllObjects()
	{
					// Collects everything tagged "Arrow" and destroys it, then asks MT for a new
					// arrow.
					gameObjects = GameObject.FindGameObjectsWithTag ("Arrow");
					foreach(GameObject arrow in gameObjects)
					{
									Destroy (arrow);
					}
					MT.Instant_arrow (); 
					 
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

		// The camera moves to x -50 for the home screen; Action_Levels uses x -100 instead.
		UIcam.transform.localPosition = new Vector3 (-50f, 1f, -5f); 
		
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true); 
		
		// Destroys the level object held by the select script and frees the assets it no longer
		// uses.
		Destroy (all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		
				all_ref.main_screen_script.enabled = true;
		all_ref.morning_level_1_script.enabled = false;

		
	}
	
	public void Action_Levels()
	{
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
		
		UIcam.transform.localPosition = new Vector3 (-100f, 1f, -5f);
		
		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true); 
		
		Destroy (all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		
		all_ref.morning_levels_select_script.enabled = true;
		all_ref.morning_level_1_script.enabled = false;
		
	}
	
	public void Action_Next()
	{ 
						if(all_ref.main_screen_script.soundON == true)
						{
										all_ref.MultiTouch.UI_button_source.Play();
						} 
		pause_bool = false;
		Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));  
		_level_cmpltd.SetActive(false);
		
		Destroy (all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();

		
		all_ref.morning_level_1_script.enabled = false;
		// Hands control to the select script, which starts the following level.
		all_ref.morning_levels_select_script.Action_Level2_1();
	}
	
	public void Action_Resume()
	{
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		} 
		// Resuming turns touch off again and sets screen 5, so Escape pauses next time.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		
		Main_Screen_UI.ScreenID = 5;
		
		Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
		
		pause_bool = false;
		
		_pause.SetActive(false);
		
		
	}
	
	/// <summary>
	/// Pausing sets screen 6, stops the clock and shows the panel with resume, retry and levels;
	/// home is hidden.
	/// </summary>
	public void Action_Pause_IN_Game()
	{ 
		Main_Screen_UI.ScreenID = 6;
		
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}  


		all_ref.MultiTouch.universal_touch_enable_disable = true; 

		
		Animation2D.DoAnimate (complete_screen, new Vector3 (0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
		
		pause_bool = true;
		
		_pause.SetActive(true);
		
		resume_btn.SetActive (true); 
		Resetter_btn.SetActive (true); 
		Home_btn.SetActive (false); 
		levels_btn.SetActive (true); 
		next_btn.SetActive (false);
		

	}
	
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	public void OnDisable()
	{
		// The level is reset before its target scripts are switched off.
		Reset_level_1 ();
		prop1_script.enabled = false;
		prop2_script.enabled = false;
		prop3_script.enabled = false;

		// Hides entry 0 of the select script's level objects.
		all_ref.morning_levels_select_script.levels_Active_inactive [0].SetActive(false); 

		all_ref.MultiTouch.universal_touch_enable_disable = true; 

		GameUIGetBtns.GetBtninstance = null;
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
		else if(levels_completes_once != true || level_fails_once != true )
		{
			Action_Pause_IN_Game ();
			InputX.enabled = true;
		}
	}

}
