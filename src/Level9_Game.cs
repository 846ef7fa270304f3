/*
 * Runs one timed level with two balloons, two ground targets and two doors. Update watches each
 * balloon and, the first time it goes inactive, plays a creak and swings the matching door open
 * after a short delay. The level is won when Score_n_timer_Script.counter_prop reaches 4 and lost
 * when the timer reaches zero, and either outcome opens an end panel. The pause, resume, restart,
 * home, levels and next handlers work the same way as in the other level classes. Ground-target
 * positions captured in OnEnable are what Reset_level_9 restores.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level9_Game : MonoBehaviour {

	public MultiTouch MT;
	public ALl_refernce all_ref;
	/// <summary>
	/// Assigned in Awake, so it refers to whichever instance woke last.
	/// </summary>
	public static Level9_Game InstanceLevel1_9;
	public Ballon_Target _1_Ballon_script;
	public Ballon_Target _2_Ballon_script;
	public Ground_Target _1_prop_script;
	public Ground_Target _2_prop_script;
	public Door_Target _1_door_script;
	public Frame_Door_Target _1_frame_script;
	public Door_Target _2_door_script;
	public Frame_Door_Target _2_frame_script;
	public Transform _1_door;
	public Transform _2_door;
	public Transform _1_GT;
	public Transform _2_GT;
	public GameObject _1_ballon;
	public GameObject _2_ballon;
	/// <summary>
	/// Filled in each OnEnable from the ground targets' local positions, and written back to them
	/// on reset; a reset before any enable would restore the defaults.
	/// </summary>
	public Vector3 _Initial_pos_GT_1;
	public Vector3 _Initial_pos_GT_2;
	GameObject[] gameObjects;
	public Camera UIcam;
	/// <summary>
	/// One-shot flags that keep Update from starting a door swing more than once per balloon.
	/// Active clears them when the balloons return.
	/// </summary>
	public bool _once_animate1;
	public bool _once_animate2;
	public PRIDALINAnimationCurve door1_swing_curve;
	public PRIDALINAnimationCurve door2_swing_curve;

	/// <summary>
	/// Seconds left. It is loaded from GameNo_morning_Time[8].Timer_array[0] on enable and on
	/// reset, and Update clamps it at zero.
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
	/// While true, Update stops the countdown.
	/// </summary>
	public bool pause_bool;
	public PRIDALINAnimationCurve curve_screen;
	/// <summary>
	/// These two act as one latch: whichever outcome fires sets both, so neither outcome check in
	/// Update runs again until Reset_level_9 clears them.
	/// </summary>
	public bool levels_completes_once;
	public bool level_fails_once;

	void Awake()
	{
		InstanceLevel1_9 = this;
	}
	
	void OnEnable()
	{
		ALl_refernce.LevelNum = 9;
		_1_Ballon_script.enabled = true;
		_2_Ballon_script.enabled = true;
		_1_prop_script.enabled = true;
		_2_prop_script.enabled = true;
		_1_door_script.enabled = true;
		_1_frame_script.enabled = true;
		_2_door_script.enabled = true;
		_2_frame_script.enabled = true;
		
		_Initial_pos_GT_1 = _1_GT.localPosition;
		_Initial_pos_GT_2 = _2_GT.localPosition;

		// The morning table is indexed from zero, so entry 8 holds this level's time limit.
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[8].Timer_array[0];      //** function for score or timer variation 
		intial_pos_cmplt_screen = complete_screen.localPosition;
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// The counter is shared and static, so it must start from zero here, or a count left from
		// an earlier level could trigger the win check at once.
		Score_n_timer_Script.counter_prop = 0;
	}
	
	void Update() 
	{	
		// activeInHierarchy is also false when a parent is inactive, so any reason the balloon
		// leaves the hierarchy starts that door's swing.
		if ((!_1_ballon.activeInHierarchy)&&(!_once_animate1))
		{
			_once_animate1 = true;
			StartCoroutine(sound_catchup_1());
		}

		if ((!_2_ballon.activeInHierarchy)&&(!_once_animate2))
		{
			_once_animate2 = true;
			StartCoroutine(sound_catchup_2());
		}

		if(pause_bool == false)
		{
			// Clamping keeps the shown value from going negative, e.g. 0.01 left with a 0.016
			// frame gives max(-0.006, 0) = 0, shown as "0.00".
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string timer_string = Timer_value.ToString("f2");
			_Timer.text = timer_string;
			_Timer_Shdw.text = timer_string;
		}
		// A count of 4 ends the level as won. Setting level_fails_once too keeps the timer from
		// also showing the failure screen during the 0.5 s wait in the coroutine.
		if ((Score_n_timer_Script.counter_prop == 4 )&&(levels_completes_once == false))
		{
			levels_completes_once = true; level_fails_once = true;
			InputX.enabled = false;
			StartCoroutine (after_levels_completes ());
			Main_Screen_UI.ScreenID = 7;
			pause_bool = true;
		}
		
		if ((Timer_value <= 0) && (level_fails_once == false ))
		{
			pause_bool =  true;
			Timer_value = 0;
			level_fails_once = true; levels_completes_once = true;
			_level_Failed.SetActive(true);	
			Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
			if(all_ref.main_screen_script.soundON == true)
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
		
		// ScreenID 5 is play, 6 is the pause menu and 7 an end screen, so Escape pauses, resumes,
		// or goes to the level list.
		if (InputX.GetKeyUp(KeyCode.Escape)) 
		{
			switch (Main_Screen_UI.ScreenID) 
			{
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
	/// After a 0.25 s pause, plays the creak if sound is on and rotates door 1 to -120 degrees
	/// about Y over 2 seconds along door1_swing_curve.
	/// </summary>
	IEnumerator sound_catchup_1()
	{
		yield return new WaitForSeconds(0.25f);
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Door_creek_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		
		Animation2D.DoAnimate(_1_door, new Vector3(0.0f, -120f, 0.0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0.0f, door1_swing_curve, 2, new Vector3(1f, 1f, 1f));
	}
	
	/// <summary>
	/// Does the same as sound_catchup_1, but for door 2 and its own curve.
	/// </summary>
	IEnumerator sound_catchup_2()
	{
		yield return new WaitForSeconds(0.25f);
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Door_creek_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		
		Animation2D.DoAnimate(_2_door, new Vector3(0.0f, -120f, 0.0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0.0f, door2_swing_curve, 2, new Vector3(1f, 1f, 1f));
	}
	
	IEnumerator after_levels_completes()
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
		
		// The saved morning progress goes up by one and is written under
		// "Number_of_level_completed" only while Morning_Levels.terminator_comparator_1 is at
		// least the current count.
		if(Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
		{
			all_ref.morning_levels_select_script.counter_for_level_completion_data +=1;
			
			PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
			PlayerPrefsX.Save();
		}
		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);
		Animation2D.DoAnimate (complete_screen, new Vector3 (0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
	}

	public void Action_Resetter()
	{
		all_ref.OnOKClicked();
	}

	/// <summary>
	/// Stops the door animations before setting their angles, because a swing still running would
	/// otherwise keep rotating the door after it was zeroed. The ground targets go back to their
	/// saved positions facing 180 degrees about Y, and then the overlays, timer and latches are
	/// reset.
	/// </summary>
	public void Reset_level_9()
	{
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		DestroyAllObjects ();
		Score_n_timer_Script.counter_prop = 0 ;

		Animation2D.StopAndRemoveAllAnimations(_1_door);
		Animation2D.StopAndRemoveAllAnimations(_2_door);
		// The positions saved by the last OnEnable are restored here.
		_1_GT.localPosition = _Initial_pos_GT_1;
		_2_GT.localPosition = _Initial_pos_GT_2;
		_1_GT.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		_2_GT.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		_1_door.localEulerAngles = Vector3.zero;
		_2_door.localEulerAngles = Vector3.zero;
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		pause_bool = false;  
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[8].Timer_array[0];
		levels_completes_once = false;
		level_fails_once = false;

		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// The targets and balloons come back after 0.5 s, once the Destroy calls made by
		// DestroyAllObjects have been carried out.
		Invoke("Active", 0.5f);
	}

	/// <summary>
	/// Re-enables all eight target scripts and both balloons, and clears the door flags in the same
	/// call, so the next Update sees active balloons and will not swing the doors at once.
	/// </summary>
	public void Active()
	{	
		_1_prop_script.enabled = true;
		_2_prop_script.enabled = true;
		_1_door_script.enabled = true;
		_1_frame_script.enabled = true;
		_2_door_script.enabled = true;
		_2_frame_script.enabled = true;
		_1_Ballon_script.enabled = true;
		_2_Ballon_script.enabled = true;
		_1_ballon.SetActive(true);
		_2_ballon.SetActive(true);
		_once_animate1 = false;
		_once_animate2 = false;
	}
	
	/// <summary>
	/// Removes every object tagged "Arrow" in the scene and every child of both balloons.
	/// </summary>
	void DestroyAllObjects()
	{
		#region to Destroy Arrows
		GameObject[] gameObjects;
		gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
		foreach (var target in gameObjects)
		{
			Destroy (target);
		}
		#endregion
		
		#region to Destroy _1_ballon Childrens
		int childs_1 = _1_ballon.transform.childCount;
		// The loop walks from the last child index down to 0, so each GetChild index it uses
		// exists at the start of the pass.
		for (int i = childs_1 - 1; i >= 0; i--)
		{
			Destroy (_1_ballon.transform.GetChild (i).gameObject);
		}
		#endregion
		
		#region to Destroy _2_ballon Childrens
		int childs_2 = _2_ballon.transform.childCount;
		for (int i = childs_2 - 1; i >= 0; i--)
		{
			Destroy (_2_ballon.transform.GetChild (i).gameObject);
		}
		#endregion
		
		MT.Instant_arrow();
	}

	/// <summary>
	/// Closes every overlay, moves the UI camera to x -50, shows the play-button screen, frees the
	/// loaded level and its unused assets, and re-enables the main screen script.
	/// </summary>
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		
		UIcam.transform.localPosition = new Vector3(-50f, 1f, -5f);
		all_ref.main_screen_script.itself_play_button_screen.SetActive (true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.morning_level_9_script.enabled = false;
	}
	
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		pause_bool = false; 
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		
		// The morning level list sits at x -100, where the evening list uses -150.
		UIcam.transform.localPosition = new Vector3(-100f, 1f, -5f);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.morning_levels_select_script.enabled = true;
		all_ref.morning_level_9_script.enabled = false;
	}

	/// <summary>
	/// Frees this level's assets and disables the morning level-9 script before Action_Level10_1
	/// starts the next morning level.
	/// </summary>
	public void Action_Next()
	{
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		pause_bool = false;
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		
		all_ref.morning_level_9_script.enabled = false;
		all_ref.morning_levels_select_script.Action_Level10_1();
		_level_cmpltd.SetActive(false);
	}

	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		pause_bool = false;
		_pause.SetActive(false);
		
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	
	/// <summary>
	/// The pause menu shows Resume, Restart and Levels but hides Home and Next, and it stops the
	/// countdown through pause_bool.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		if(all_ref.main_screen_script.soundON == true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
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
	/// Reuses Reset_level_9 to restore doors, targets and overlays, then turns all eight target
	/// scripts off, hides entry 8 of levels_Active_inactive and enables touch again.
	/// </summary>
	void OnDisable()
	{
		Reset_level_9();
		_1_Ballon_script.enabled = false;
		_2_Ballon_script.enabled = false;
		_1_prop_script.enabled = false;
		_2_prop_script.enabled = false;
		_1_door_script.enabled = false;
		_1_frame_script.enabled = false;
		_2_door_script.enabled = false;
		_2_frame_script.enabled = false;
		all_ref.morning_levels_select_script.levels_Active_inactive[8].SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	
	/// <summary>
	/// Only when the app is being paused during active play, with neither latch set, does this open
	/// the pause menu and re-enable InputX; in the other branches only the local parameter is
	/// assigned.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (!paused) {
			paused = true;
		} else if ((levels_completes_once == true) || (level_fails_once == true)) {
			paused = true;	
		} else if ((levels_completes_once == false) || (level_fails_once == false)) {
			Action_Pause_IN_Game();
			InputX.enabled = true;
		}
	}
}
