/*
 * Runs one timed level with three moving hanging targets. OnEnable records each target's start
 * position and rotation, then starts a looping position animation on each one with its own
 * duration (10, 9, 8) and a random fourth argument. It loads the countdown from slot 11 of the
 * shared time table. Update counts down and settles a win (the static prop counter reaching 3) or
 * a loss (timer at zero) once each through paired flags, and handles Escape by ScreenID. Every way
 * out of the level disables it, and OnDisable resets targets, arrows, timer and UI so the next
 * enable starts clean.
 */
using UnityEngine;
using System.Collections;

using PRIDALIN;

public class Level12_Game : MonoBehaviour
{
	public MultiTouch MT ;
	public ALl_refernce all_ref ;
	
	public Hanging_Target_rope_V2 _1_prop_script , _2_prop_script, _3_prop_script ;
		
	public Transform      _1_target,_2_target,_3_target ;
	
	/// <summary>
	/// Start positions and rotations captured in OnEnable; Reset_level_12 writes them back before
	/// restarting the three loops.
	/// </summary>
	public Vector3 Inital_pos_1_target, Inital_pos_2_target,Inital_pos_3_target ,Initial_euler_1 ,Initial_euler_2  ,Initial_euler_3  ;
	public PRIDALINAnimationCurve move_curve_1 ,move_curve_2 ,move_curve_3 ;
	
	public _Stand_Target[] stand_script ;
	
	/// <summary>
	/// Declared but never assigned or read by this class.
	/// </summary>
	private GameObject [] gameObjects;
	public Camera UIcam ;
	public float Timer_value;
	public TextMesh _Timer, _Timer_Shdw;
	public GameObject _level_cmpltd, _level_Failed ;
	
	public GameObject _pause;
	public Transform complete_screen;
	
	public Vector3 intial_pos_cmplt_screen ;
	
	public GameObject resume_btn ;
	public GameObject Resetter_btn ;
	public GameObject Home_btn ;
	public GameObject levels_btn ;
	public GameObject next_btn ;
	
	public bool pause_bool ;
	
	public PRIDALINAnimationCurve curve_screen ;
	
	/// <summary>
	/// Static handle assigned in Awake; a later Awake on another instance replaces it.
	/// </summary>
	public static Level12_Game InstanceLevel1_12 ;

	void Awake() {
		InstanceLevel1_12 = this;
	}
	
	void OnEnable () {
		
		ALl_refernce.LevelNum = 12 ;
		
		// All three target scripts are armed here, and Active re-arms them half a second after
		// each reset.
		_1_prop_script .enabled = true  ;
		_2_prop_script .enabled = true  ;
		_3_prop_script .enabled = true  ;
		
		Inital_pos_1_target = _1_target.localPosition ;
		Inital_pos_2_target = _2_target.localPosition ;
		Inital_pos_3_target = _3_target.localPosition ;
		
		Initial_euler_1 = _1_target.localEulerAngles ;
		Initial_euler_2 = _2_target.localEulerAngles ;
		Initial_euler_3 = _3_target.localEulerAngles ;
		
		// All three targets use move_curve_1, with durations 10, 9 and 8. Each gets a random value
		// between 0 and 1, 2.5 or 2, redrawn on every enable and reset, so the targets are not
		// started in lockstep.
		Animation2D.DoAnimate(_1_target, new Vector3(.25f,.25f,-3.000002f ),Animation2D.AnimationMode.LocalPosition , true , Random.Range(0,1f)  , move_curve_1 ,10,Vector3 .one  );
		
		Animation2D.DoAnimate(_2_target, new Vector3(.25f,.25f,-1.5000002f),Animation2D.AnimationMode.LocalPosition , true , Random.Range(0,2.5f) , move_curve_1 ,9, Vector3 .one );
		
		Animation2D.DoAnimate(_3_target, new Vector3(4.75f,.25f,.5000002f),Animation2D.AnimationMode.LocalPosition , true , Random.Range(0,2f) , move_curve_1 ,8, Vector3 .one );
		
		for (int i = 0; i < stand_script.Length; i++) {
			stand_script [i].enabled = true ;
		}
		
		// Slot 11 of the morning time table is the slot this level reads (LevelNum 12 counted from
		// zero); Reset_level_12 reads the same slot.
		Timer_value = all_ref.score_n_time .GameNo_morning_Time [11].Timer_array[0] ;
		intial_pos_cmplt_screen = complete_screen.localPosition ;
		all_ref.MultiTouch.universal_touch_enable_disable = false ;
		// counter_prop is static and shared, so leftover hits from another level must be cleared
		// before play starts.
		Score_n_timer_Script .counter_prop = 0 ;
	}
	
	void Update () {
		
		if(!pause_bool)
		{
			// Clamped at zero so the display never goes negative; the loss check below catches
			// zero in the same frame.
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string formatted = Timer_value.ToString("f2");
			_Timer.text= formatted  ;
			_Timer_Shdw.text= formatted  ;
		}
		
		// Checked before the loss test and also latches level_fails_once, so a win and a timeout
		// in the same frame count only as a win.
		if (Score_n_timer_Script .counter_prop == 3 && !levels_completes_once ) {
			
			levels_completes_once = true ;
			level_fails_once = true ;
			
			// Input stays off until after_levels_completes turns it back on half a second later.
			InputX.enabled = false ;
			StartCoroutine(after_levels_completes());
			Main_Screen_UI .ScreenID = 7 ;
			pause_bool = true ;
			
		}
		
		// Latching levels_completes_once here stops a late hit from reaching the win path after
		// the failure screen is up.
		if (Timer_value <= 0   && !level_fails_once ) {
			
			pause_bool = true  ;
			Timer_value = 0 ;
			level_fails_once = true ;
			levels_completes_once = true ;
			_level_Failed .SetActive (true);
			Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
			if(all_ref.main_screen_script .soundON )
			{
				all_ref.MultiTouch.Bow_arrow_audioSource .clip =all_ref.MultiTouch .level_failed_sound ;
				all_ref.MultiTouch.Bow_arrow_audioSource .Play ();
			}
			Main_Screen_UI .ScreenID = 7 ;
			// A failed level offers retry, home and levels, but neither resume nor next.
			resume_btn .SetActive (false);
			Resetter_btn .SetActive (true) ;
			Home_btn .SetActive (true);
			levels_btn .SetActive (true);
			next_btn .SetActive (false);
			all_ref.MultiTouch.universal_touch_enable_disable = true ;
		}
		
		
		// Escape acts on the screen ID: 5 pauses, 6 resumes, 7 goes to level select; any other ID
		// is ignored.
		if (InputX.GetKeyUp (KeyCode.Escape)) {
			switch (Main_Screen_UI.ScreenID){
				case 5 :
					Action_Pause_IN_Game ();
					break;
				case 6 :
					Action_Resume ();
					break;
				case 7:
					Action_Levels ();
					break;
			}
		}
		
		
	}
	/// <summary>
	/// Started once per win. After half a second it plays the sound, restores touch and input,
	/// shows the completed UI and slides the panel in to y 0.
	/// </summary>
	IEnumerator after_levels_completes()
	{
		
		yield return new WaitForSeconds(.5f) ;
		
		if(all_ref.main_screen_script .soundON )
		{
			all_ref.MultiTouch.Bow_arrow_audioSource .clip =all_ref.MultiTouch .Level_complete_sound ;
			all_ref.MultiTouch.Bow_arrow_audioSource .Play ();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true ;
		_level_cmpltd .SetActive (true);
		InputX.enabled = true ;
		// Progress advances by one and is saved under "Number_of_level_completed" only while
		// terminator_comparator_1 is at least the stored counter. For example, 11 and 11 gives 12,
		// and a replay leaves it unchanged.
		if(Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data   )
		{
			all_ref.morning_levels_select_script.counter_for_level_completion_data++ ;
			
			PlayerPrefsX.SetInt("Number_of_level_completed",all_ref.morning_levels_select_script.counter_for_level_completion_data );
			
			PlayerPrefsX.Save() ;
		}
		resume_btn .SetActive (false);
		Resetter_btn .SetActive (false) ;
		Home_btn .SetActive (true);
		levels_btn .SetActive (true);
		next_btn .SetActive (true);
		Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
	}
	/// <summary>
	/// Delegates entirely to all_ref.OnOKClicked.
	/// </summary>
	public void Action_Resetter ()
	{
		all_ref.OnOKClicked ();
	}
	/// <summary>
	/// Writes back each target's recorded position and rotation, stops their animations, clears
	/// arrows, zeroes counter and timer, hides overlays, clears both once-flags and restarts all
	/// three loops. The target scripts are re-armed half a second later through Active.
	/// </summary>
	public void Reset_level_12()
	{
		if(all_ref.main_screen_script .soundON )
		{		
			all_ref.MultiTouch.UI_button_source .Play ();
		}
		_1_target  .localPosition =Inital_pos_1_target ;
		_2_target  .localPosition =Inital_pos_2_target ;
		_3_target .localPosition =Inital_pos_3_target ;
		_1_target .localEulerAngles =Initial_euler_1 ;
		_2_target  .localEulerAngles =Initial_euler_2 ;
		_3_target  .localEulerAngles =Initial_euler_3 ;
		
		// These stops come after the transforms are restored, and the loops are restarted further
		// down from those restored values.
		Animation2D.StopAndRemoveAllAnimations (_1_target) ;
		Animation2D. StopAndRemoveAllAnimations (_2_target) ;
		Animation2D. StopAndRemoveAllAnimations (_3_target);
		
		
		DestroyAllObjects ();
		Score_n_timer_Script .counter_prop = 0 ;
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
		pause_bool = false ;
		_pause.SetActive (false);
		_level_cmpltd .SetActive  (false);
		_level_Failed .SetActive  (false);
		
		
		Timer_value = all_ref.score_n_time .GameNo_morning_Time [11].Timer_array[0];
		
		levels_completes_once = false ;
		level_fails_once = false ;
		
		Animation2D.DoAnimate(_1_target, new Vector3(.25f,.25f,-3.000002f ),Animation2D.AnimationMode.LocalPosition , true , Random.Range(0,1f)  , move_curve_1 ,10,Vector3 .one  );
		
		Animation2D.DoAnimate(_2_target, new Vector3(.25f,.25f,-1.5000002f),Animation2D.AnimationMode.LocalPosition , true , Random.Range(0,2.5f) , move_curve_1 ,9, Vector3 .one );
		
		Animation2D.DoAnimate(_3_target, new Vector3(4.75f,.25f,.5000002f),Animation2D.AnimationMode.LocalPosition , true , Random.Range(0,2f) , move_curve_1 ,8, Vector3 .one );
		
		all_ref.MultiTouch.universal_touch_enable_disable = false ;
		// Invoked by method name, so a rename of Active would silently leave the target scripts
		// off after a reset.
		Invoke("Active",.5f );
	}
	
	public void Active()
	{
		_1_prop_script .enabled = true  ;
		_2_prop_script .enabled = true  ;
		_3_prop_script .enabled = true  ;
	}
	
	/// <summary>
	/// Destroys every object tagged "Arrow", then calls MT.Instant_arrow; unlike level 11 there are
	/// no lantern children to clear.
	/// </summary>
	public void DestroyAllObjects( ) {
		
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("Arrow") ;
		
		
		foreach (GameObject _go in temp) 
		{
			Destroy (_go) ;
		}
		MT .Instant_arrow ();
	}
	
	/// <summary>
	/// Closes overlays, moves the UI camera to x -50, shows the play-button screen, destroys the
	/// Level_1 root, unloads unused assets and re-enables the main screen script in place of
	/// morning_level_12_script.
	/// </summary>
	public void Action_Home( )
	{
		if(all_ref.main_screen_script .soundON )
		{
			all_ref.MultiTouch.UI_button_source .Play ();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
		pause_bool = false ;
		_pause.SetActive (false);
		_level_cmpltd .SetActive  (false);
		_level_Failed .SetActive  (false);
		
		
		UIcam .transform .localPosition = new Vector3(-50,1,-5) ;
		
		
		all_ref.main_screen_script.itself_play_button_screen .SetActive (true);
		
		Destroy (all_ref.morning_levels_select_script.Level_1);
		
		Resources.UnloadUnusedAssets ();
		
		all_ref.main_screen_script .enabled = true  ;
		all_ref.morning_level_12_script .enabled = false   ;
		
	}
	
	/// <summary>
	/// Same teardown as Action_Home, but with ScreenID 4, the camera at x -100 and the theme select
	/// screen under the level select script.
	/// </summary>
	public void Action_Levels( )
	{
		Main_Screen_UI.ScreenID = 4 ;
		if(all_ref.main_screen_script .soundON )
		{
			all_ref.MultiTouch.UI_button_source .Play ();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
		pause_bool = false ;
		_pause.SetActive (false);
		_level_cmpltd .SetActive  (false);
		_level_Failed .SetActive  (false);
		
		UIcam .transform .localPosition = new Vector3(-100,1,-5) ;
		all_ref.main_screen_script.morning_theme_select_screen .SetActive (true);
		Destroy (all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		
		all_ref.morning_levels_select_script .enabled = true  ;
		all_ref.morning_level_12_script .enabled = false   ;
		
	}
	
	/// <summary>
	/// Tears down without moving the camera and passes control straight to Action_Level13_1 on the
	/// level select script.
	/// </summary>
	public void Action_Next( )
	{
		if(all_ref.main_screen_script .soundON )
		{
			all_ref.MultiTouch.UI_button_source .Play ();
		}
		Destroy (all_ref.morning_levels_select_script.Level_1);
		
		Resources.UnloadUnusedAssets ();
		pause_bool = false ;
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
		
		all_ref.morning_level_12_script .enabled = false;
		all_ref.morning_levels_select_script.Action_Level13_1 ();
		
		_level_cmpltd .SetActive  (false);
		
		
		
	}
	
	
	/// <summary>
	/// Back to the in-play screen ID 5; the panel slides out and the touch flag is turned off for
	/// play.
	/// </summary>
	public void Action_Resume( )
	{
		Main_Screen_UI.ScreenID = 5 ;
		if(all_ref.main_screen_script .soundON )
		{
			all_ref.MultiTouch.UI_button_source .Play ();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
		pause_bool = false ;
		_pause.SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = false ;
	}
	
	/// <summary>
	/// The pause menu offers resume, retry and levels, but not home or next.
	/// </summary>
	public void Action_Pause_IN_Game( )
	{
		Main_Screen_UI.ScreenID = 6 ;
		if(all_ref.main_screen_script .soundON )
		{
			all_ref.MultiTouch.UI_button_source .Play ();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
		pause_bool = true ;
		_pause.SetActive (true);
		resume_btn .SetActive (true);
		Resetter_btn .SetActive (true) ;
		Home_btn .SetActive (false);
		levels_btn .SetActive (true);
		next_btn .SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = true ;
	}
	
	public bool levels_completes_once ;
	public bool level_fails_once ;
	/// <summary>
	/// Reset_level_12 restarts the three target loops, so they are stopped again here after the
	/// reset. Entry 11 of levels_Active_inactive is then hidden.
	/// </summary>
	void OnDisable()
	{
		Reset_level_12 ();
		_1_prop_script .enabled = false  ;
		_2_prop_script .enabled = false  ;
		_3_prop_script .enabled = false  ;
		
		Animation2D.StopAndRemoveAllAnimations (_1_target) ;
		Animation2D.StopAndRemoveAllAnimations (_2_target) ;
		Animation2D. StopAndRemoveAllAnimations (_3_target);
		for (int i = 0; i < stand_script.Length; i++) {
			stand_script [i].enabled = false ;
		}
		all_ref.morning_levels_select_script .levels_Active_inactive [11]. SetActive(false);
		
		all_ref.MultiTouch.universal_touch_enable_disable = true ;
		
	}
	
	
	
	/// <summary>
	/// Opens the pause menu and re-enables input only when the app is being paused before any win
	/// or loss; otherwise nothing changes.
	/// </summary>
	void OnApplicationPause(bool paused){
		if (!paused){
			paused = true;
		}
		else if(levels_completes_once || level_fails_once){
			paused = true;
		}
		else if(!levels_completes_once || !level_fails_once){
			Action_Pause_IN_Game();
			InputX.enabled = true ;
		}
	}
	
	
}
