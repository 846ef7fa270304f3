/*
 * Runs one timed level with two pot targets, each paired with a swing door. Update polls both pots
 * and, once a pot is no longer active in the hierarchy, opens its door after a short delay. The
 * level is won when the static Score_n_timer_Script.counter_prop equals 6 and lost when the timer
 * reaches zero, and whichever happens first sets both end flags so the other outcome is blocked.
 * Both outcomes slide complete_screen into view and choose which panel buttons show. Those
 * buttons, the Escape key (routed through Main_Screen_UI.ScreenID) and OnApplicationPause move the
 * level between play, pause and end states. Reset_level_15 restores the state captured in
 * OnEnable, and Active re-enables the targets half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PRIDALIN;
public class Level15_Game : MonoBehaviour
{
	public MultiTouch MT;

	public ALl_refernce all_ref;
	public Frame_Door_Target _1_Door_Frame_Script;
	public Door_Target _1_Door_Script;	
	public Frame_Door_Target _2_Door_Frame_Script;
	public Door_Target _2_Door_Script;
	public Ground_Target _1_GT_Script;
	public Ground_Target _2_GT_Script;
	public Pot_Target _1_Pot_script;
	public Pot_Target _2_Pot_script;
	public Small_Hitmark_Target _1_prop_small_script;
	public Small_Hitmark_Target _2_prop_small_script;
	public GameObject _1_pot_prop;
	public GameObject _2_pot_prop;
	public Transform _1_swing_door;
	public Transform _2_swing_door;
	public Transform _1_GT_prop;
	public Transform _2_GT_prop;
	public Transform _1_small_hitmark_prop;
	public Transform _2_small_hitmark_prop;
	public Vector3 Initial_pos_1_;
	public Vector3 Initial_pos_2_;
	/// <summary>
	/// Latches so each pot starts its door coroutine only once; only Active clears them.
	/// </summary>
	public bool _once_animate1;
	public bool _once_animate2;
	public PRIDALINAnimationCurve door1_swing_curve;
	public PRIDALINAnimationCurve door2_swing_curve;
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
	public PRIDALINAnimationCurve curve_screen;
	/// <summary>
	/// Both end flags are always set together by whichever outcome comes first, and Reset_level_15
	/// clears them.
	/// </summary>
	public bool levels_completes_once;
    public bool level_fails_once;
    /// <summary>
    /// Static handle set in Awake; if several instances wake, the last one assigned wins.
    /// </summary>
    public static Level15_Game InstanceLevel1_15; 
	void Awake()
	{ 
		InstanceLevel1_15 = this;
	}
	void OnEnable()
	{	
		ALl_refernce.LevelNum = 15;
		_1_Door_Frame_Script.enabled = true;
		_1_Door_Script.enabled = true;
		_2_Door_Frame_Script.enabled = true;
		_2_Door_Script.enabled = true;
		_1_GT_Script.enabled = true;
		_2_GT_Script.enabled = true;
		_1_Pot_script.enabled = true;
		_2_Pot_script.enabled = true;
		_1_prop_small_script.enabled = true;
		_2_prop_small_script.enabled = true;
		// OnDisable runs Reset_level_15 before the next enable, so these captures normally read
		// the restored positions and not moved ones.
		Initial_pos_1_ = _1_GT_prop.localPosition;
		Initial_pos_2_ = _2_GT_prop.localPosition;
		// The same lookup is repeated in Reset_level_15; both must read the same entry or a reset
		// level gets a different time.
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[14].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		// This flag is false while play runs and true whenever the pause or end panel is up or the
		// level is disabled.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// counter_prop is static and shared, so it is zeroed here so that a count left from
		// earlier play cannot end this level at once.
		Score_n_timer_Script.counter_prop = 0;
	}
    // Update is called once per frame
    void Update ()
	{
		// Pot removal is found by polling every frame, not by a callback from the pot.
		if(!_once_animate1)
		{
			if(!_1_pot_prop.activeInHierarchy)
			{
				_once_animate1 = true;
				StartCoroutine(After_effect_1());
			}
		}
		if(!_once_animate2)
		{	
			if(!_2_pot_prop.activeInHierarchy)
			{	
				_once_animate2 = true;
				StartCoroutine(After_effect_2());
			}
		}
		if(!pause_bool)
		{
			// Clamped so the display never goes negative: with 0.01 left and a deltaTime of 0.016,
			// the value becomes 0, not -0.006.
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			// "f2" gives two decimals, so 12.3456 shows as "12.35".
			string seconds_tick = Timer_value.ToString("f2");
			_Timer.text = seconds_tick;
			_Timer_Shdw.text = seconds_tick;
		}
		// Only an exact match with 6 ends the level. This check runs before the timer check, so if
		// both happen in the same frame, completion wins.
		if(Score_n_timer_Script.counter_prop == 6)
		{
			if(!levels_completes_once)
			{
				levels_completes_once = true;
				// Setting the fail flag here stops the timer check below from also showing the
				// failure panel.
				level_fails_once = true;
				// Input stays off until after_levels_completes turns it back on 0.5 seconds later.
				InputX.enabled = false;
				Main_Screen_UI.ScreenID =7;
			StartCoroutine(after_levels_completes());
			pause_bool = true;
			}
		}

		if(Timer_value <= 0)
		{
			if(!level_fails_once)
			{
				pause_bool = true;
				Timer_value = 0;
				level_fails_once = true;
				levels_completes_once = true;
				_level_Failed.SetActive(true);
				// Slides the panel to its on-screen position over 0.25 seconds; the hide calls
				// move it to y = -15.
				PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,0,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
				Main_Screen_UI.ScreenID =7;
				if(all_ref.main_screen_script.soundON)
				{
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play();
				}
				resume_btn.SetActive(false);
				Resetter_btn.SetActive(true);
				Home_btn.SetActive(true);
				levels_btn.SetActive(true);
				next_btn.SetActive(false);
				all_ref.MultiTouch.universal_touch_enable_disable = true;
			}
		}
	    // Escape follows the screen state set in this class: 5 (set by resume) pauses, 6 (set by
	    // pause) resumes, and 7 (either end screen) goes to level select.
	    if(InputX.GetKeyUp(KeyCode.Escape))
            {
                    switch(Main_Screen_UI.ScreenID)
                {
                    case 5:Action_Pause_IN_Game();
                    break;
                    case 6:Action_Resume();
                    break;
                    case 7:Action_Levels();
                    break;
		    }	
	    }
    }
	/// <summary>
	/// Waits 0.25 seconds, plays the creak on the shared audio source (replacing any clip on it),
	/// then turns door 1 to -120 degrees about Y over 2 seconds along its curve.
	/// </summary>
	IEnumerator After_effect_1()
	{
		yield return new WaitForSeconds(0.25f);
		if(all_ref.main_screen_script.soundON)
		{
		all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Door_creek_sound;
		all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(_1_swing_door,new Vector3(0,-120,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,false,0,door1_swing_curve,2,new Vector3(1,1,1));
	}
	/// <summary>
	/// Same as After_effect_1, for door 2 with its own curve.
	/// </summary>
	IEnumerator After_effect_2()
	{
		yield return new WaitForSeconds(0.25f);
		if(all_ref.main_screen_script.soundON)
		{
		all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Door_creek_sound;
		all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(_2_swing_door,new Vector3(0,-120,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,false,0,door2_swing_curve,2,new Vector3(1,1,1));
	}
	/// <summary>
	/// Waits 0.5 seconds, then plays the completion sound, shows the completed panel, restores
	/// input and saves progress.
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
		// Progress moves forward only when the comparator is at least the stored count. For
		// example, with both at 14 the count becomes 15 and is saved; if the count is already
		// higher, nothing changes.
		if(Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
		{
			all_ref.morning_levels_select_script.counter_for_level_completion_data++;
			PlayerPrefsX.SetInt("Number_of_level_completed",all_ref.morning_levels_select_script.counter_for_level_completion_data);
			PlayerPrefsX.Save();
		}
		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,0,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		
	}
	public void Action_Resetter()
	{		
		all_ref.OnOKClicked();
	}
	/// <summary>
	/// Stopping the door animations first keeps a running tween from overwriting the rotations
	/// reset below.
	/// </summary>
	public void Reset_level_15()
	{
		if(all_ref.main_screen_script.soundON)
		{
		all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_1_swing_door);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_2_swing_door);
		_1_GT_prop.localPosition = Initial_pos_1_;
		_2_GT_prop.localPosition = Initial_pos_2_;
		_1_GT_prop.localEulerAngles = new Vector3(0,180,0);
		_2_GT_prop.localEulerAngles = new Vector3(0,180,0);
		_1_small_hitmark_prop.localEulerAngles = new Vector3(0,180,0);
		_2_small_hitmark_prop.localEulerAngles = new Vector3(0,180,0);
		_1_swing_door.localEulerAngles = Vector3.zero;
		_2_swing_door.localEulerAngles = Vector3.zero;		
        // The pots are not reactivated here; that happens when Active runs 0.5 seconds later.
        DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[14].Timer_array[0];
		levels_completes_once = false;
        level_fails_once = false;
        // Active runs through Invoke, so it fires half a second after this reset.
        Invoke("Active",0.5f);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	public void Active()
	{
		_1_pot_prop.SetActive(true);
		_2_pot_prop.SetActive(true);
		_1_Pot_script.enabled = true;
		_2_Pot_script.enabled = true;
		_1_Door_Frame_Script.enabled = true;
		_1_Door_Script.enabled = true;
		_2_Door_Frame_Script.enabled = true;
		_2_Door_Script.enabled = true;
		_1_GT_Script.enabled = true;
		_2_GT_Script.enabled = true;
		_1_prop_small_script.enabled = true;
		_2_prop_small_script.enabled = true;
		// Clearing the latches lets Update start the door coroutines again the next time a pot
		// goes inactive.
		_once_animate1 = false;
		_once_animate2 = false;
	}
	public void DestroyAllObjects()	
	{
		GameObject[] arrows;
		// Every object tagged "Arrow" in the scene is collected and destroyed.
		arrows = GameObject.FindGameObjectsWithTag("Arrow");
		foreach(GameObject arrow in arrows)
		{
			Destroy(arrow);
		}
		MT.Instant_arrow();

		int potCount =  _1_pot_prop.transform.childCount;
		// Destroy is deferred to the end of the frame, so the child count and indices stay valid
		// for the whole loop.
		for (int i = potCount - 1; i >= 0; i--)
		{
			Destroy( _1_pot_prop.transform.GetChild(i).gameObject);
		       
		}
		int potCount1 =  _2_pot_prop.transform.childCount;
		for (int i = potCount1 - 1; i >= 0; i--)
		{
			Destroy( _2_pot_prop.transform.GetChild(i).gameObject);
		       
		}
	}
	/// <summary>
	/// Hides the panels, moves the UI camera to x = -50, shows the play-button screen, destroys the
	/// level object, unloads unused assets and hands control back to the main screen script.
	/// </summary>
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON)
		{
		all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-50,1,-5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.morning_level_15_script.enabled = false;
	}
	/// <summary>
	/// Like Action_Home, but sets ScreenID to 4, moves the camera to x = -100 and shows the theme
	/// select screen.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if(all_ref.main_screen_script.soundON)
		{
		all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-100,1,-5);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.morning_levels_select_script.enabled = true;
		all_ref.morning_level_15_script.enabled = false;
	}
	/// <summary>
	/// Tears down the level object, then asks the level select script to start the next level.
	/// ScreenID is not changed here.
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
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		all_ref.morning_level_15_script.enabled = false;
		all_ref.morning_levels_select_script.Action_Level16_1();
		_level_cmpltd.SetActive(false);
	}		
	/// <summary>
	/// Hides the pause panel and restarts the timer.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if(all_ref.main_screen_script.soundON)
		{
		all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		pause_bool =false;
		_pause.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	/// <summary>
	/// Stops the timer and shows the pause panel with resume, reset and levels buttons; the home
	/// button is hidden.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		if(all_ref.main_screen_script.soundON)
		{
		all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,0,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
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
	/// Resets first so positions, timer and flags are restored, then turns off every target script
	/// and hides entry 14 of the level objects.
	/// </summary>
	void OnDisable()
	{
		Reset_level_15();
		_1_Door_Frame_Script.enabled = false;
		_1_Door_Script.enabled = false;
		_2_Door_Frame_Script.enabled = false;
		_2_Door_Script.enabled = false;
		_1_GT_Script.enabled = false;
		_2_GT_Script.enabled = false;
		_1_Pot_script.enabled = false;
		_2_Pot_script.enabled = false;
		_1_prop_small_script.enabled = false;
		_2_prop_small_script.enabled = false;
		all_ref.morning_levels_select_script.levels_Active_inactive[14].SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	/// <summary>
	/// Only when the app is paused and neither end flag is set does this open the in-game pause
	/// panel and re-enable input. On returning to the app, or after the level has ended, the level
	/// state is left unchanged.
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
          else if(!levels_completes_once ||!level_fails_once)
          {
            Action_Pause_IN_Game();
            InputX.enabled =true;
          }
	    }
	}
}
