/*
 * Runs one timed level. OnEnable arms the lantern, rope and stand scripts, starts a looping
 * position animation on the rope target and loads the countdown from slot 10 of the shared time
 * table. Each frame, Update counts the timer down, stops the rope animation once the target tilts
 * to 90 degrees, and settles a win (the static prop counter reaching 3) or a loss (timer at zero);
 * once-flags make sure the result screen slides in only once. Buttons and Escape move through
 * Main_Screen_UI.ScreenID (5, 6, 7) to pause, resume, reset or leave. Leaving disables the level,
 * and OnDisable runs Reset_level_11 so the next enable starts clean.
 */
using UnityEngine;
using System.Collections;

using PRIDALIN;

public class Level11_Game : MonoBehaviour
{
	public MultiTouch MT ;
	public ALl_refernce all_ref ;
	
	
	public Lamp_Target    _1_Lantern_script ;
	public Lamp_Target    _2_Lantern_script ;
	
	public Rope_hang_Target _1_Rope_Target_script ;
	
	
	public GameObject 	  _1_lantern ;
	public GameObject 	  _2_lantern ;
	
	public Transform      _1_Rope_target ;
	
	/// <summary>
	/// Captured in OnEnable before the looping animation starts, so Reset_level_11 can return the
	/// rope target to where it began.
	/// </summary>
	public Vector3        Inital_pos_rope_target ;
	public PRIDALINAnimationCurve move_curve ;
	public _Stand_Target[] stand_script ;
	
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
	
	/// <summary>
	/// When true the countdown freezes. Pause, win and loss set it; resume, reset and every exit
	/// path clear it.
	/// </summary>
	public bool pause_bool ;
	
	public PRIDALINAnimationCurve curve_screen ;
	
	/// <summary>
	/// Static handle assigned in Awake so other scripts can reach this level; a later Awake on
	/// another instance replaces it.
	/// </summary>
	public static Level11_Game InstanceLevel1_11 ;
	
	void Awake() {
		InstanceLevel1_11 = this;
	}
	
	void OnEnable () {
		
		ALl_refernce.LevelNum = 11 ;
		
		_1_Lantern_script.enabled = true ;
		_2_Lantern_script.enabled = true ;
		_1_Rope_Target_script.enabled = true ;
		
		// Stops whatever is still animating the rope target before its position is stored and a
		// new loop is started.
		Animation2D.StopAndRemoveAllAnimations(_1_Rope_target);
		Inital_pos_rope_target = _1_Rope_target.localPosition ;
		// The true flag makes this motion repeat. It runs until Update sees the 90-degree tilt, or
		// until reset stops it.
		Animation2D.DoAnimate(_1_Rope_target, new Vector3(.035f,0,0),Animation2D.AnimationMode.LocalPosition , true , 0  , move_curve ,10, Vector3 .one );
		
		for (int i = 0; i < stand_script.Length; i++) {
			stand_script [i].enabled = true ;
		}
		
		// Index 10 of the morning time table is the slot this level reads (LevelNum 11 counted
		// from zero); Reset_level_11 reads the same slot.
		Timer_value = all_ref.score_n_time .GameNo_morning_Time [10].Timer_array[0] ;
		intial_pos_cmplt_screen = complete_screen.localPosition ;
		// Touch flag is off during play; pause, win, loss and OnDisable set it back to true.
		all_ref.MultiTouch.universal_touch_enable_disable = false ;
		// counter_prop is static and shared between levels, so it must be zeroed here or hits from
		// an earlier level would count toward the 3 needed.
		Score_n_timer_Script .counter_prop = 0 ;
	}
	
	/// <summary>
	/// Latches on the first frame the rope target reaches 90 degrees so the stop below runs only
	/// once; Reset_level_11 clears it.
	/// </summary>
	public bool once_1 ;
	void Update () {
		
		if(!pause_bool)
		{
			// Clamped at zero so a long frame never shows a negative time: 0.01 left minus a 0.02
			// delta gives 0, and the loss check below fires in that same frame. "f2" shows 12.3456
			// as "12.35".
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string formatted = Timer_value.ToString("f2");
			_Timer.text= formatted  ;
			_Timer_Shdw.text= formatted  ;
		}
		
		// localEulerAngles reports 0 to 360 degrees, so a small negative tilt reads as about 350
		// and also passes this test.
		if(_1_Rope_target.localEulerAngles.x >= 90 && !once_1 )
		{
			once_1 = true ;
			Animation2D.StopAndRemoveAllAnimations(_1_Rope_target);
		}
		
		
		// The win check runs before the loss check and also sets level_fails_once. A frame where
		// the last hit lands as time runs out therefore counts only as a win.
		if (Score_n_timer_Script .counter_prop == 3 && !levels_completes_once )
		{
			levels_completes_once = true ;
			level_fails_once = true ;
			
			// Input stays off for the half second before after_levels_completes shows the result
			// and turns it back on.
			InputX.enabled = false ;
			Main_Screen_UI .ScreenID = 7 ;
			StartCoroutine(after_levels_completes());
			pause_bool = true ;
		}
		
		// Setting levels_completes_once here keeps a hit that lands after time runs out from
		// reaching the win path.
		if (Timer_value <= 0   && !level_fails_once ) {
			
			pause_bool = true  ;
			Timer_value = 0 ;
			level_fails_once = true ;
			levels_completes_once = true ;
			_level_Failed .SetActive (true);
			// Slides the result panel in to y 0 over 0.25 with curve_screen; the exit and resume
			// paths send it back to y -15.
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
		
		
		// Escape acts on the current screen: 5 pauses, 6 resumes, 7 (a result) leaves to level
		// select. Any other ID is ignored.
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
	/// Started once per win from Update. After half a second it plays the sound, restores touch and
	/// input, shows the completed UI with next enabled and slides the panel in.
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
		// Saved progress moves only when terminator_comparator_1 is at least the stored counter.
		// With comparator 10 and counter 10, the counter becomes 11 and is saved; replaying with
		// counter 11 leaves it unchanged.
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
	public void Action_Resetter ()
	{
	}
	/// <summary>
	/// Returns the level to its start: rewinds and restarts the rope loop, clears arrows and
	/// lantern children, zeroes counter and timer, hides overlays and clears both once-flags. The
	/// lanterns come back half a second later through Active.
	/// </summary>
	public void Reset_level_11()
	{
		
		
		if(all_ref.main_screen_script .soundON )
		{		
			all_ref.MultiTouch.UI_button_source .Play ();
		}
		Animation2D.StopAndRemoveAllAnimations(_1_Rope_target);
		_1_Rope_target .localPosition = Inital_pos_rope_target ;
		// Rotation is zeroed too, because Update's 90-degree test reads this tilt and once_1 is
		// cleared just below.
		_1_Rope_target .localEulerAngles = Vector3 .zero  ;
		
		Animation2D.DoAnimate(_1_Rope_target, new Vector3(.035f,0,0),Animation2D.AnimationMode.LocalPosition , true , 0  , move_curve ,10, Vector3.one  );
		once_1 = false ;
		
		DestroyAllObjects ();
		Score_n_timer_Script .counter_prop = 0 ;
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
		pause_bool = false ;
		_pause.SetActive (false);
		_level_cmpltd .SetActive  (false);
		_level_Failed .SetActive  (false);
		
		
		Timer_value = all_ref.score_n_time .GameNo_morning_Time [10].Timer_array[0];
		
		levels_completes_once = false ;
		level_fails_once = false ;
		
		// Invoked by method name, so a rename of Active would silently stop the lanterns from
		// returning.
		Invoke("Active",.5f );
		all_ref.MultiTouch.universal_touch_enable_disable = false ;
	}
	
	public void Active()
	{
		_1_lantern .SetActive (true) ;
	 	_2_lantern .SetActive (true) ;
		
		_1_Lantern_script.enabled = true ;
		_2_Lantern_script.enabled = true ;
		_1_Rope_Target_script.enabled = true ;
		
	}
	
	/// <summary>
	/// Destroys every object tagged "Arrow" and every child of both lanterns, walking child indices
	/// from last to first, then calls MT.Instant_arrow.
	/// </summary>
	public void DestroyAllObjects( ) {
		
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("Arrow") ;
		
		
		foreach (GameObject _go in temp) 
		{
			Destroy (_go) ;
		}
		
		
		
		int j = _1_lantern .transform .childCount;
		for (int i = j-1; i >= 0; i--) {
			Destroy(_1_lantern .transform.GetChild(i).gameObject);
		}
		
		
		int l = _2_lantern .transform .childCount;
		for (int i = l-1; i >= 0; i--) {
			Destroy(_2_lantern .transform.GetChild(i).gameObject);
		}
		
		MT .Instant_arrow ();
	}
	
	/// <summary>
	/// Closes all overlays, moves the UI camera to x -50, shows the play-button screen, destroys
	/// the loaded Level_1 root, unloads unused assets and switches control from
	/// morning_level_11_script back to the main screen script.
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
		all_ref.morning_level_11_script .enabled = false   ;
		
	}

	/// <summary>
	/// Same teardown as Action_Home, but it sets ScreenID 4, puts the camera at x -100 and shows
	/// the theme select screen under the level select script.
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
		all_ref.morning_level_11_script .enabled = false   ;
		
	}
	
	/// <summary>
	/// Tears the level down without moving the camera and hands control to Action_Level12_1 on the
	/// level select script.
	/// </summary>
	public void Action_Next( )
	{
		if(all_ref.main_screen_script .soundON )
		{
			all_ref.MultiTouch.UI_button_source .Play ();
		}
		
		pause_bool = false ;
		Destroy (all_ref.morning_levels_select_script.Level_1);
		
		Resources.UnloadUnusedAssets ();
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f)  , Animation2D.AnimationMode.LocalPosition , false , 0  ,curve_screen ,.25f, Vector3 .one );
		
		all_ref.morning_level_11_script .enabled = false;
		all_ref.morning_levels_select_script.Action_Level12_1 ();
		
		
		
		_level_cmpltd .SetActive  (false);
	}
	
	
	/// <summary>
	/// Returns to the in-play screen ID 5, slides the panel out and turns the touch flag off again
	/// for play.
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
	/// Runs the full reset first, then turns off the gameplay scripts and hides entry 10 of
	/// levels_Active_inactive, the same index as the time-table slot.
	/// </summary>
	void OnDisable()
	{
		Reset_level_11 ();
		_1_Lantern_script.enabled = false ;
		_2_Lantern_script.enabled = false ;
		_1_Rope_Target_script.enabled = false ;
		
		for (int i = 0; i < stand_script.Length; i++) {
			stand_script [i].enabled = false ;
		}
		all_ref.morning_levels_select_script .levels_Active_inactive [10]. SetActive(false);
		
		all_ref.MultiTouch.universal_touch_enable_disable = true ;
	}
	
	
	
	/// <summary>
	/// Acts only when the app is being paused and no win or loss has happened yet; it then opens
	/// the in-game pause menu and re-enables input.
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
