/*
 * Runs one timed level in which three props must be cleared before a countdown runs out. OnEnable
 * records each target prop's starting pose, loads the time limit and sets the shared level number.
 * Update then counts the timer down, declares a win when the shared prop counter reaches 3 or a
 * loss when the timer reaches zero, and routes the Escape key by the shared screen ID. Win, loss
 * and pause all slide one overlay panel into view and pick which buttons it shows, while the menu
 * actions slide it back out to y -15. Reset_level_31 clears the arrows, timer and flags, then
 * restores the targets half a second later.
 */
using UnityEngine;
using System.Collections;

public class Level1_Game2 : MonoBehaviour {

	public MultiTouch MT;
	public ALl_refernce all_ref;
	public Ground_Target[] GT_scripts;
	public Transform[] GT_props;
	/// <summary>
	/// Kept index-aligned with GT_props and filled in OnEnable; the loops run to GT_scripts.Length,
	/// so both arrays must be at least that long.
	/// </summary>
	public Vector3[] initial_pos;
	public Vector3[] initial_euler;
	GameObject[] gameObjects;
	public Camera UIcam;
	
	/// <summary>
	/// Seconds left in the level; Update lowers it every unpaused frame and it never drops below 0.
	/// </summary>
	public float Timer_value;
	public TextMesh _Timer;
	public TextMesh _Timer_Shdw;

	public GameObject _level_cmpltd;
	public GameObject _level_Failed;
	public GameObject _pause;

	public Transform complete_screen;
	public Vector3 intial_pos_cmplt_screen;
	public GameObject 				resume_btn;
	public GameObject 				Resetter_btn;
	public GameObject 				Home_btn;
	public GameObject 				levels_btn;
	public GameObject 				next_btn;
	
	/// <summary>
	/// While true the countdown stops; pause, win and loss all set it.
	/// </summary>
	public bool pause_bool;
	public PRIDALIN.PRIDALINAnimationCurve curve_screen;//A CURVE
	
	/// <summary>
	/// Each outcome branch sets both once-flags, so after a win or a loss neither branch can fire
	/// again until Reset_level_31 clears them.
	/// </summary>
	public bool levels_completes_once;
	public bool level_fails_once;
	
	/// <summary>
	/// Set in Awake, so it points at whichever instance awoke last.
	/// </summary>
	public static Level1_Game2 InstanceLevel2_1;
	
	void Awake()
	{
		InstanceLevel2_1 = this;
	}
	
	void OnEnable()
	{
		// Publishes this level's number to a shared static for other scripts.
		ALl_refernce.LevelNum = 31;
		for(int i = 0;i<GT_scripts.Length;i++)
		{
			GT_scripts[i].enabled = true;
			// The pose is recaptured on every enable so that Active can put each prop back where
			// it started.
			initial_euler[i] = GT_props[i].localEulerAngles;
			initial_pos[i] = GT_props[i].localPosition;
		}
		
		// The time limit is the first entry of the first evening time row.
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[0].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		
		// The flag is cleared during play and set while an overlay is showing.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// This shared counter is compared with 3 in Update, so it must start each run at zero.
		Score_n_timer_Script.counter_prop = 0;
	}
	
	void Update()
	{

		
		if(pause_bool == false)
		{
			// Mathf.Max clamps the value: with 0.01 left and a deltaTime of 0.016 the result is 0
			// instead of -0.006.
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			// "f2" always shows two decimals, so 7.5 displays as "7.50".
			var value_string = Timer_value.ToString("f2");
			_Timer.text = value_string;
			_Timer_Shdw.text = value_string;	
		}
		
		// The win check runs before the loss check. If the third prop falls in the same frame the
		// timer hits zero, the win sets level_fails_once and the loss branch is skipped.
		if(Score_n_timer_Script.counter_prop == 3 && levels_completes_once == false)
		{
			levels_completes_once = true;
			level_fails_once = true;
			// Input stays off until after_levels_completes turns it back on half a second later.
			PRIDALIN.InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			
			StartCoroutine(after_levels_completes());
			
			
			pause_bool = true;
			
		}
		
		// A loss shows the panel at once, with no delay, unlike a win.
		if(Timer_value <= 0 && level_fails_once == false)
		{
			
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
			
			// Slides the panel to y 0 over 0.25 seconds; the dismiss actions send it back to y
			// -15.
			PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f), //TO WHERE? 
		                          PRIDALIN.Animation2D.AnimationMode.LocalPosition, //WHAT KIND? 
		                          false, //ISABSOLUTE? 
		                          0.0f,
			                      curve_screen, //OPTIONAL CURVER 
		        	              0.25f, // What is the duration? 
		                          new Vector3(1,1,1)//Scale
		  );  
			
			if (all_ref.main_screen_script.soundON)
			{
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;  
				all_ref.MultiTouch.Bow_arrow_audioSource.Play();
			}
			
			// The screen ID is set to 7 so that Escape now leads to the levels screen.
			Main_Screen_UI.ScreenID = 7; // Complete screen
			resume_btn.SetActive(false);
			Resetter_btn.SetActive(true);
			Home_btn.SetActive(true);
			levels_btn.SetActive(true);
			next_btn.SetActive(false);
			//// Touch enabler///
			all_ref.MultiTouch.universal_touch_enable_disable = true;
			

			
		}
		
		
		// Screen 5 (playing) opens the pause menu, 6 (paused) resumes and 7 (result) goes to the
		// levels screen; any other ID is ignored.
		if(PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			switch	(Main_Screen_UI.ScreenID)
			{
				case 5:		//PAUSE SCREEN IN GAMEPLAY
				{
					Action_Pause_IN_Game();
					break;
				}
			
				case 6:		//RESUME SCREEN IN GAMEPLAY
				{
					Action_Resume();

					break;
				}
				
				case 7:		//COMPLETE SCREEN IN GAMEPLAY
				{
					Action_Levels();

					break;
				}
			
			}
		
		}
	}
	//After the levels completes
	IEnumerator after_levels_completes()
	{
		// The delay gives the final hit a moment before the result panel appears.
		yield return new WaitForSeconds(0.5f);
		if (all_ref.main_screen_script.soundON) 
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;  
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}

		all_ref.MultiTouch.universal_touch_enable_disable = true;
		_level_cmpltd.SetActive(true);
		PRIDALIN.InputX.enabled = true;
		//////////////////////////////
		if (Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2) 
		{
			all_ref.evening_levels_select_script.counter_for_level_completion_data_2 ++;
			PRIDALIN.PlayerPrefsX.SetInt("Number_of_level_completed_2", all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
			PRIDALIN.PlayerPrefsX.Save();
		}
		//////////////////////////////
		resume_btn.SetActive(false);
		// After a win the panel hides replay but offers next.
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);

		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f), //TO WHERE? 
		                          PRIDALIN.Animation2D.AnimationMode.LocalPosition, //WHAT KIND? 
		                          false, //ISABSOLUTE? 
		                          0.0f,
			                      curve_screen, //OPTIONAL CURVER 
		                          0.25f, // What is the duration? 
		                          new Vector3(1,1,1)//Scale
		                         );  
	}
	
	public void Action_Resetter()
	{

		// Replay is delegated to all_ref rather than calling Reset_level_31 directly.
		all_ref.OnOKClicked();
	}
	
	/// <summary>
	/// Returns the level to a fresh running state; OnDisable also calls it.
	/// </summary>
	public void Reset_level_31()
	{

		if (all_ref.main_screen_script.soundON) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		// Arrows are removed first, and only then is a new one spawned through MT.
		DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;
		
		// Unlike the overlay actions, this does not change Main_Screen_UI.ScreenID.
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), //TO WHERE? 
		                          PRIDALIN.Animation2D.AnimationMode.LocalPosition, //WHAT KIND? 
		                          false, //ISABSOLUTE? 
		                          0.0f,
			                      curve_screen, //OPTIONAL CURVER 
		                          0.25f, // What is the duration? 
		                          new Vector3(1,1,1)//Scale
		                         ); 
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[0].Timer_array[0];
		levels_completes_once = false;
		level_fails_once = false;
		//// Touch enabler///
		all_ref.MultiTouch.universal_touch_enable_disable = false;

		// Invoke finds the method by its name string, so the string must keep matching Active. The
		// 0.5 s delay runs the restore after this frame's reset.
		Invoke("Active", 0.5f);
	}
	
	/// <summary>
	/// Re-enables each target script and puts its prop back to the pose saved in OnEnable.
	/// </summary>
	public void Active()
	{
		for(int i = 0;i<GT_scripts.Length;i++)
		{
			GT_scripts[i].enabled = true;
			GT_props[i].localEulerAngles = initial_euler[i];
			GT_props[i].localPosition = initial_pos[i];
		}
	}
	
	public void DestroyAllObjects()
	{
		// Only objects tagged "Arrow" are destroyed; this local hides the field of the same name.
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
        foreach (GameObject arrow in gameObjects)
		{
            GameObject.Destroy(arrow);
		}
		MT.Instant_arrow();
	}
	
	public void Action_Home()
	{

		if (all_ref.main_screen_script.soundON) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		// Leaving for home slides the panel away, then tears the level down.
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), //TO WHERE? 
		                          PRIDALIN.Animation2D.AnimationMode.LocalPosition, //WHAT KIND? 
		                          false, //ISABSOLUTE? 
		                          0.0f,
			                      curve_screen, //OPTIONAL CURVER 
		                          0.25f, // What is the duration? 
		                          new Vector3(1,1,1)//Scale
		                         ); 
		
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		// Moves the UI camera to x -50, where the home screen sits.
		UIcam.transform.localPosition = new Vector3(-50, 1, -5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		// Destroying the level object disables this component, which runs OnDisable and with it
		// Reset_level_31.
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.evening_level_1_script.enabled = false;
		
	}
	
	public void Action_Levels()
	{
		// ID 4 marks the levels screen, which this script's Escape handling does not act on.
		Main_Screen_UI.ScreenID = 4;
		if (all_ref.main_screen_script.soundON) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), //TO WHERE? 
		                          PRIDALIN.Animation2D.AnimationMode.LocalPosition, //WHAT KIND? 
		                          false, //ISABSOLUTE? 
		                          0.0f,
			                      curve_screen, //OPTIONAL CURVER 
		                          0.25f, // What is the duration? 
		                          new Vector3(1,1,1)//Scale
		                         );
		
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		// x -150 brings the theme-select screen into view.
		UIcam.transform.localPosition = new Vector3(-150, 1, -5);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.evening_levels_select_script.enabled = true;
		all_ref.evening_level_1_script.enabled = false;
	}
	
	/// <summary>
	/// Tears this level down and hands over to the select script to start the next level.
	/// </summary>
	public void Action_Next()
	{

		if (all_ref.main_screen_script.soundON) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		// The level is destroyed before the next one starts, and unused assets are released.
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		
		pause_bool = false;
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), //TO WHERE? 
		                          PRIDALIN.Animation2D.AnimationMode.LocalPosition, //WHAT KIND? 
		                          false, //ISABSOLUTE? 
		                          0.0f,
			                      curve_screen, //OPTIONAL CURVER 
		                          0.25f, // What is the duration? 
		                          new Vector3(1,1,1)//Scale
		                         );
		
		all_ref.evening_level_1_script.enabled = false;
		all_ref.evening_levels_select_script.Action_Level2_2();
		_level_cmpltd.SetActive(false);
	}
	
	public void Action_Resume()
	{
		// ID 5 means play is running, so Escape pauses again.
		Main_Screen_UI.ScreenID = 5;
		if (all_ref.main_screen_script.soundON) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), //TO WHERE? 
		                          PRIDALIN.Animation2D.AnimationMode.LocalPosition, //WHAT KIND? 
		                          false, //ISABSOLUTE? 
		                          0.0f,
			                      curve_screen, //OPTIONAL CURVER 
		                          0.25f, // What is the duration? 
		                          new Vector3(1,1,1)//Scale
		                         );
		
		pause_bool = false;
		_pause.SetActive(false);
		//// Touch enabler///
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	
	public void Action_Pause_IN_Game()
	{
		// ID 6 means paused, so Escape resumes.
		Main_Screen_UI.ScreenID = 6;
		if (all_ref.main_screen_script.soundON) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f), //TO WHERE? 
		                          PRIDALIN.Animation2D.AnimationMode.LocalPosition, //WHAT KIND? 
		                          false, //ISABSOLUTE? 
		                          0.0f,
			                      curve_screen, //OPTIONAL CURVER 
		                          0.25f, // What is the duration? 
		                          new Vector3(1,1,1)//Scale
		                         );  
		pause_bool = true;
		_pause.SetActive(true);
		resume_btn.SetActive(true);
		Resetter_btn.SetActive(true);
		// Home is hidden while paused; levels stays available.
		Home_btn.SetActive(false);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
		//// Touch enabler///
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	
	void OnDisable()
	{
		// The reset runs first so the level is clean before its target scripts are switched off.
		Reset_level_31();
		for(int i = 0;i<GT_scripts.Length;i++)
		{
			GT_scripts[i].enabled = false;
		}

		// Hides the first entry of the select script's level list.
		all_ref.evening_levels_select_script.levels_Active_inactive[0].SetActive(false);
		//// Touch enabler///
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	
	/// <summary>
	/// Only one case acts: the app going to the background while the level is running and
	/// unresolved, which opens the pause menu.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (!paused) //false
		{
			paused = true;
		} 
		else if (levels_completes_once == true || level_fails_once == true) // true
		{
			// When levels complete
			paused = true;
		} 
		else if (levels_completes_once == false && level_fails_once == false)
		{
			// pause the running level
			Action_Pause_IN_Game();
			// Input is left enabled so the pause menu responds when the app returns.
			PRIDALIN.InputX.enabled = true;
		}
	}
	
}
