/*
 * Runs one timed level. Enabling it turns on the target and rotating-prop scripts, loads the
 * countdown and resets the shared prop counter. Update then counts the timer down and checks for a
 * win (Score_n_timer_Script.counter_prop reaching 6) or a loss (timer at zero); the two "once"
 * flags let only the first outcome fire. Menu actions slide complete_screen to y 0 to show it or y
 * -15 to hide it, set Main_Screen_UI.ScreenID and toggle panels and buttons. Escape is routed by
 * ScreenID: 5 pauses, 6 resumes and 7 opens level select.
 */
using UnityEngine;
using System.Collections;

public class Level22_Game : MonoBehaviour {

	public MultiTouch MT;
	public ALl_refernce all_ref;
	
	public Pot_Target _1_pot_script;
	public Pot_Target _2_pot_script;
	public Rotating_Prop_strip_circle _1_rotate_circle_strip_script;
	public Rotating_Prop_strip_circle _4_rotate_circle_strip_script;
	public Rotating_prop_strips_globe _1_rotate_strip_globe_script;
	public Rotating_prop_strips_globe _4_rotate_strip_globe_script;
	public Rotating_Target_Ring _2_rotate_ring_script;
	public Rotating_Target_Ring _3_rotate_ring_script;
	public Rotating_Target_Ring_Globe _2_rotate_ring_globe_script;
	public Rotating_Target_Ring_Globe _3_rotate_ring_globe_script;
	public GameObject _1_pot_prop;
	public GameObject _2_pot_prop;
	public Transform complete_1_strip_prop;
	public Transform complete_4_strip_prop;
	public Transform complete_ring_2_prop;
	public Transform complete_ring_3_prop;
	public GameObject _1_strip_prop;
	public GameObject _4_strip_prop;
	public GameObject _2_ring_prop;
	public GameObject _3_ring_prop;

	public _Stand_Target[] stand_script;
	private GameObject[] gameObjects;
	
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

	public bool pause_bool;
	
	public PRIDALIN.PRIDALINAnimationCurve curve_screen;
	public bool levels_completes_once ;
	public bool level_fails_once ;

	
	/// <summary>
	/// Assigned in Awake, so if several instances wake, the last one to wake is the one kept.
	/// </summary>
	public static Level22_Game InstanceLevel1_22;
	void Awake ()
	{
		InstanceLevel1_22 = this;
	}

	
	
	void OnEnable()
	{	
		// Level number 22 pairs with index 21 both here in GameNo_morning_Time and in
		// levels_Active_inactive in OnDisable.
		ALl_refernce.LevelNum = 22;
		_1_pot_script.enabled = true;
		_2_pot_script.enabled = true;
		_1_rotate_circle_strip_script.enabled = true;
		_4_rotate_circle_strip_script.enabled = true;
		_1_rotate_strip_globe_script.enabled = true;
		_4_rotate_strip_globe_script.enabled = true;
		_2_rotate_ring_script.enabled = true;
		_3_rotate_ring_script.enabled = true;
		_2_rotate_ring_globe_script.enabled = true;
		_3_rotate_ring_globe_script.enabled = true;
		for(int i = 0; i < stand_script.Length;i ++)
		{
			stand_script[i].enabled = true;
		}


		// Start time is the first entry of the level's Timer_array; Reset_level_22 restores the
		// same value.
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[21].Timer_array[0];


		intial_pos_cmplt_screen = complete_screen.localPosition;

		// Cleared while play runs; pause, completion and OnDisable set it back to true.
		all_ref.MultiTouch.universal_touch_enable_disable = false;

		// The counter is static and shared, so it must start at 0 or a leftover count could
		// trigger the win at once.
		Score_n_timer_Script.counter_prop = 0;
		
	}
	void Update()
	{	 	 
		// Each frame turns each finished prop by a random 0 to 1 degree about z, so the spin speed
		// depends on frame rate and varies from frame to frame.
		complete_1_strip_prop.Rotate(0, 0, Random.Range(0f,1f) );
		complete_4_strip_prop.Rotate(0, 0, Random.Range(0f,1f) );
		complete_ring_2_prop.Rotate(0, 0, Random.Range(0f,1f) );
		complete_ring_3_prop.Rotate(0, 0, Random.Range(0f,1f) );




		if(!pause_bool)
		{
			// Clamped at zero: with 0.01 left and a 0.016 s frame the result is 0, not -0.006.
			// "f2" then shows two decimals, so 12.3456 displays as "12.35".
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			
			string tempString = Timer_value.ToString("f2"); 
			
			_Timer.text = tempString;
			_Timer_Shdw.text = tempString;


		}


		// Setting level_fails_once here stops the timeout branch from showing the fail screen
		// during the 0.5 s wait before the win panel. Input stays off until after_levels_completes
		// turns it back on.
		if(Score_n_timer_Script.counter_prop == 6 && !levels_completes_once)
		{
			levels_completes_once = true;
			level_fails_once = true;

			
				PRIDALIN.InputX.enabled = false;

			Main_Screen_UI.ScreenID = 7;

			StartCoroutine( after_levels_completes() );

			
			pause_bool = true;


		}
		
		
		
		
		// Setting both flags here stops a later count of 6 from also running the win path.
		if(Timer_value <= 0 && !level_fails_once)
		{


			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);

			// A target of y 0 slides the result screen into view; menu actions use y -15 to slide
			// it away.
			PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0, curve_screen ,0.25f, new Vector3(1,1,1) );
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
			
			
			all_ref.MultiTouch.universal_touch_enable_disable = false;
			
			
		}
		
		
		
		
		// ScreenID chooses the action: 5 is set by Resume, 6 by Pause, and 7 by either outcome.
		// Any other value ignores Escape.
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
	/// Waits 0.5 s, then plays the win sound, shows the panel, restores input and touch, saves
	/// progress and slides the screen in with Next visible.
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
		
		PRIDALIN.InputX.enabled = true;
		
		// Progress only moves forward from the current frontier. For example, with comparator 21
		// and counter 21 the counter becomes 22 and is saved under "Number_of_level_completed"; a
		// replay then finds 21 < 22 and leaves it unchanged.
		if(Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
		{
			
			all_ref.morning_levels_select_script.counter_for_level_completion_data = all_ref.morning_levels_select_script.counter_for_level_completion_data + 1;
			
			PRIDALIN.PlayerPrefsX.SetInt("Number_of_level_completed" ,all_ref.morning_levels_select_script.counter_for_level_completion_data  );
			
			PRIDALIN.PlayerPrefsX.Save();
			
			
		}
		
		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);		
		
		
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0, curve_screen ,0.25f, new Vector3(1,1,1) );

	}

	#region resetter
	/// <summary>
	/// Forwards to all_ref.OnOKClicked; this method does not reset the level itself.
	/// </summary>
	public void Action_Resetter()
	{
		all_ref.OnOKClicked();
	}
	/// <summary>
	/// Clears spawned objects and the counter, hides every panel, restores the timer and both
	/// flags, then rebuilds the props after 0.5 s.
	/// </summary>
	public void Reset_level_22()
	{

		if(all_ref.main_screen_script.soundON)
		{
			
			all_ref.MultiTouch.UI_button_source.Play();
			
		}


		DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;

		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0, curve_screen ,0.25f, new Vector3(1,1,1) );




		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);

		Timer_value = all_ref.score_n_time.GameNo_morning_Time[21].Timer_array[0];
		
		levels_completes_once = false;
		level_fails_once = false;

		// Invoke looks the method up by name, so renaming Active breaks the rebuild without a
		// compile error.
		Invoke("Active" ,0.5f);
		
	
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		
		
		
	}
	
	/// <summary>
	/// Turns back on the pot props, their scripts, the globe scripts and the four strip and ring
	/// containers. The circle-strip and ring scripts are not touched here.
	/// </summary>
	public void Active()
	{
		_1_pot_prop.SetActive(true);
		_2_pot_prop.SetActive(true);
		_1_pot_script.enabled = true;
		_2_pot_script.enabled = true;
		_1_rotate_strip_globe_script.enabled = true;
		_4_rotate_strip_globe_script.enabled = true;
		_2_rotate_ring_globe_script.enabled = true;
		_3_rotate_ring_globe_script.enabled = true;

		_1_strip_prop.SetActive(true);
		_4_strip_prop.SetActive(true);
		_2_ring_prop.SetActive(true);
		_3_ring_prop.SetActive(true);
	}

	
	#endregion
	
	
	/// <summary>
	/// Destroys every object tagged "Arrow" and all children of the six prop containers, walking
	/// each child list from last to first, then calls MT.Instant_arrow.
	/// </summary>
	private void DestroyAllObjects()
	{
		
		GameObject[] arrows = GameObject.FindGameObjectsWithTag("Arrow");
		foreach(GameObject arrow in arrows)
		{
			Destroy(arrow);
		}
		
		int numChildren = _1_pot_prop.transform.childCount;
		for (int i = numChildren - 1; i >= 0; i--) 
		{
			Destroy(_1_pot_prop.transform.GetChild(i).gameObject);
		}

		int numChildren2 = _2_pot_prop.transform.childCount;
		for (int i = numChildren2 - 1; i >= 0; i--) 
		{
			Destroy(_2_pot_prop.transform.GetChild(i).gameObject);
		}	
		int numChildren3 = _1_strip_prop.transform.childCount;
		for (int i = numChildren3 - 1; i >= 0; i--) 
		{
			Destroy(_1_strip_prop.transform.GetChild(i).gameObject);
		}
		int numChildren4 = _4_strip_prop.transform.childCount;
		for (int i = numChildren4 - 1; i >= 0; i--) 
		{
			Destroy(_4_strip_prop.transform.GetChild(i).gameObject);
		}
		int numChildren5 = _2_ring_prop.transform.childCount;
		for (int i = numChildren5 - 1; i >= 0; i--) 
		{
			Destroy(_2_ring_prop.transform.GetChild(i).gameObject);
		}
		int numChildren6 = _3_ring_prop.transform.childCount;
		for (int i = numChildren6 - 1; i >= 0; i--) 
		{
			Destroy(_3_ring_prop.transform.GetChild(i).gameObject);
		}

		MT.Instant_arrow();
		
		
	}

	
	#region Home
	/// <summary>
	/// Hides all panels, moves the UI camera to x -50 and shows the play screen. It then destroys
	/// the loaded level object, unloads unused assets, and switches control back to the main screen
	/// script.
	/// </summary>
	public void Action_Home()
	{

		if(all_ref.main_screen_script.soundON)
		{
			
			all_ref.MultiTouch.UI_button_source.Play();
			
		}


		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0, curve_screen ,0.25f, new Vector3(1,1,1) );

		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);


		UIcam.transform.localPosition = new Vector3(-50,1,-5);


		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);


		Destroy(all_ref.morning_levels_select_script.Level_1);

		Resources.UnloadUnusedAssets();
		
		all_ref.main_screen_script.enabled = true;

		all_ref.morning_level_22_script.enabled = false;

	} 
	
	#endregion
	
	
	
	#region Levels
	/// <summary>
	/// Like Action_Home, but it sets ScreenID to 4, places the camera at x -100, opens the theme
	/// select screen and re-enables the level select script.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		
		
		if(all_ref.main_screen_script.soundON)
		{
			
			all_ref.MultiTouch.UI_button_source.Play();
			
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0, curve_screen ,0.25f, new Vector3(1,1,1) );

		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);


		UIcam.transform.localPosition = new Vector3(-100,1,-5);


		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);


		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		
		
		
		all_ref.morning_levels_select_script.enabled = true;
		
		all_ref.morning_level_22_script.enabled = false;
		
	} 
	
	#endregion
	
	#region Next
	/// <summary>
	/// Destroys the current level object, disables the level 22 script, then starts the next level
	/// through Action_Level23_1. Unlike the other exits, it does not change ScreenID or the camera
	/// here.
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
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0, curve_screen ,0.25f, new Vector3(1,1,1) );
		
		
		all_ref.morning_level_22_script.enabled = false;
		all_ref.morning_levels_select_script.Action_Level23_1();
		
		
		_level_cmpltd.SetActive(false);
		
	}	
	
	#endregion
	
	#region Resume
	
	
	/// <summary>
	/// Sets pause_bool back to false, so the countdown continues from where Pause stopped it.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		
		
		if(all_ref.main_screen_script.soundON)
		{
			
			all_ref.MultiTouch.UI_button_source.Play();
			
		}
		
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0, curve_screen ,0.25f, new Vector3(1,1,1) );

		pause_bool = false;
		_pause.SetActive(false);
		
		
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		
	}
	
	#endregion 
	
	#region Pause
	
	/// <summary>
	/// Stops the timer and shows the pause panel. Home and Next are hidden here while Resume, Reset
	/// and Levels stay visible.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		
		
		if(all_ref.main_screen_script.soundON)
		{
			
			all_ref.MultiTouch.UI_button_source.Play();
			
		}

		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0, curve_screen ,0.25f, new Vector3(1,1,1) );

		pause_bool = true;
		_pause.SetActive(true);
		
		resume_btn.SetActive(true);
		Resetter_btn.SetActive(true);
		Home_btn.SetActive(false);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
		
		all_ref.MultiTouch.universal_touch_enable_disable = true;
		
		
	}
	
	#endregion

	/// <summary>
	/// Resets the level first, then turns off every script that OnEnable turned on, hides this
	/// level's entry 21 and gives touch back.
	/// </summary>
	void OnDisable()
	{
		Reset_level_22();
		_1_pot_script.enabled = false;
		_2_pot_script.enabled = false;
		_1_rotate_circle_strip_script.enabled = false;
		_4_rotate_circle_strip_script.enabled = false;
		_1_rotate_strip_globe_script.enabled = false;
		_4_rotate_strip_globe_script.enabled = false;
		_2_rotate_ring_script.enabled = false;
		_3_rotate_ring_script.enabled = false;
		_2_rotate_ring_globe_script.enabled = false;
		_3_rotate_ring_globe_script.enabled = false;
		for(int i = 0; i < stand_script.Length;i ++)
		{
			stand_script[i].enabled = false;
		}
		all_ref.morning_levels_select_script.levels_Active_inactive[21].SetActive(false);


		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}

	/// <summary>
	/// The first two branches only assign the local parameter, so nothing happens when the app
	/// resumes or after an outcome. Only a pause mid-play opens the pause menu and re-enables
	/// input.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(!paused)
		{			
			paused = true;
			
		}
		else if(levels_completes_once || level_fails_once)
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
