/*
 * Runs one timed round of level 3. OnEnable records where the props start, enables the target
 * scripts, loads the time limit and zeroes the shared hit counter. Each frame, Update counts the
 * timer down. It ends the round as won once Score_n_timer_Script.counter_prop reaches three, or as
 * failed when time runs out. It also maps Escape to pause, resume or leave, according to
 * Main_Screen_UI.ScreenID. The button handlers open or close the result and pause panel by
 * animating complete_screen. Reset_level_3 puts props, arrows, counter, timer and flags back, and
 * OnDisable reuses it before switching the targets off.
 */
using System.Collections;
using System.Collections.Generic;
using PRIDALIN;
using UnityEngine;

//===================================================
//LEVEL 3
//===================================================
public class Level3_Game : MonoBehaviour {
	
	public MultiTouch MT;
	public ALl_refernce all_ref;
	public Ground_Target prop1_script_Left;
	public Ground_Target prop2_script_Right;
	public Hanging_Target prop4_script_Center;
	public _Stand_Target Stand_script;
	
	public Transform Prop_Left, Prop_Right;
	public Transform Prop_Center, Prop_Center_Hanger;
	public Camera UIcam;
	GameObject[] gameObjects;
	/// <summary>
	/// The three prop positions are copied from the props in OnEnable and written back by
	/// Reset_level_3.
	/// </summary>
	public Vector3 _initial_position_prop_left, _initial_position_prop_right, _initial_position_prop_center,_euler_of_hanging_target;
	/// <summary>
	/// While true the countdown stops. Pause, win and fail set it; resume, reset, home, levels and
	/// next clear it.
	/// </summary>
	public bool pause_bool;
	
	public float Timer_value;
	public TextMesh _Timer;
	public TextMesh _Timer_Shdw;
	public GameObject _level_cmpltd,_level_Failed,_pause;
	public Transform complete_screen;
	public Vector3 intial_pos_cmplt_screen;
	
	public GameObject resume_btn,Resetter_btn,Home_btn,levels_btn,next_btn;
	public PRIDALINAnimationCurve curve_screen;
	
	/// <summary>
	/// Either outcome sets both flags together, so after a win or a loss neither branch in Update
	/// fires again until Reset_level_3 clears them.
	/// </summary>
	public bool levels_completes_once,level_fails_once;
	/// <summary>
	/// Static handle to the instance that last ran Awake.
	/// </summary>
	public static Level3_Game InstanceLevel1_3;
	
	void Awake () {
		
		InstanceLevel1_3 = this;
	}
	
	//-----------------------------------
	void OnEnable(){
		
		ALl_refernce.LevelNum=3;
		
		_initial_position_prop_left = Prop_Left.localPosition;
		_initial_position_prop_right=Prop_Right.localPosition;
		_initial_position_prop_center = Prop_Center.localPosition;
		
		prop1_script_Left.enabled= true;
		prop2_script_Right.enabled = true;
		prop4_script_Center.enabled = true;
		Stand_script.enabled = true;
		
		// The time limit is the first Timer_array value of entry 2 in the morning time table, one
		// below the level number 3.
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[2].Timer_array[0];
		
		intial_pos_cmplt_screen= complete_screen.localPosition;
		
		// This flag is false while the round is playing and true whenever a result or pause panel
		// is up or the level is disabled.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// counter_prop is static and shared, so a count left over from another level would end
		// this round at once if it were not cleared here.
		Score_n_timer_Script.counter_prop=0;
		
	}
	
	//-----------------------------------
	//TIME MANAGEMENT
	//CHECK LEVEL COMPLETE OR FAIL LEVEL
	
	void Update () {
		
		if(pause_bool==false)
		{Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			// "f2" rounds to two decimals, so 12.3456 shows as "12.35" on both the timer and its
			// shadow.
			string displayTextTimer = Timer_value.ToString("f2");
			_Timer.text= displayTextTimer;
			_Timer_Shdw.text = displayTextTimer;
		}
		
		// The win check runs first and sets both flags, so if the third hit and the time-out land
		// in the same frame, the round counts as won.
		if(Score_n_timer_Script.counter_prop >= 3 && levels_completes_once==false)
		{
			levels_completes_once=true;level_fails_once=true;
			// Input stays off during the half-second wait in after_levels_completes, which turns
			// it back on.
			InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			StartCoroutine(after_levels_completes());
			pause_bool=true;
		}
		
		if(Timer_value <=0 && level_fails_once==false)
		{
			pause_bool=true;Timer_value = 0;level_fails_once=true;levels_completes_once=true;
			_level_Failed.SetActive(true);
			
			// Every panel here opens by moving complete_screen to y 0; the closing paths send it
			// to y -15.
			Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
			if( all_ref.main_screen_script.soundON){
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play();}
			Main_Screen_UI.ScreenID = 7;resume_btn.SetActive(false);Resetter_btn.SetActive(true);Home_btn.SetActive(true);
			levels_btn.SetActive(true);next_btn.SetActive(false);
			all_ref.MultiTouch.universal_touch_enable_disable = true;
		}
		
		//if press back button then pause the game
		if (InputX.GetKeyUp(KeyCode.Escape)) {
			// ScreenID is 5 while playing, 6 while paused and 7 on a result panel, so Escape
			// pauses, resumes or goes to level select.
			switch(Main_Screen_UI.ScreenID)
			{
			case 5: Action_Pause_IN_Game(); break;
			case 6: Action_Resume(); break;	
			case 7: Action_Levels();break;
			default: break;
			}
		}
	}
	
	/// <summary>
	/// Waits half a second after the win is detected. It then plays the win sound if sound is on,
	/// shows the win panel, restores input, may record progress and opens the panel.
	/// </summary>
	IEnumerator after_levels_completes(){
		
		yield return new WaitForSeconds(0.5f);
		
		if( all_ref.main_screen_script.soundON){
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();}
		all_ref.MultiTouch.universal_touch_enable_disable = true;
		_level_cmpltd.SetActive(true);
		
		InputX.enabled = true;
		
		// Progress rises by one and is saved under "Number_of_level_completed" only while
		// Morning_Levels.terminator_comparator_1 is at least the stored count.
		if(Morning_Levels.terminator_comparator_1>=all_ref.morning_levels_select_script.counter_for_level_completion_data ){
			all_ref.morning_levels_select_script.counter_for_level_completion_data++;				
			PlayerPrefsX.SetInt("Number_of_level_completed",all_ref.morning_levels_select_script.counter_for_level_completion_data);
			PlayerPrefsX.Save();
		}
		
		resume_btn.SetActive(false);Resetter_btn.SetActive(false);Home_btn.SetActive(true);
		levels_btn.SetActive(true);next_btn.SetActive(true);
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		
	}
	/// <summary>
	/// Reset button hook that only forwards to all_ref.OnOKClicked.
	/// </summary>
	public void Action_Resetter(){ all_ref.OnOKClicked();}
	
	// IF LEVELS RESET BUTTON PRESSED
	public void Reset_level_3(){		
		if( all_ref.main_screen_script.soundON){all_ref.MultiTouch.UI_button_source.Play();}
		//initial values given and start again
		Prop_Left.localPosition = _initial_position_prop_left;
		Prop_Right.localPosition = _initial_position_prop_right;
		Prop_Center.localPosition = _initial_position_prop_center;
		
		// Rotations are set to fixed angles rather than saved ones.
		Prop_Left.localEulerAngles = new Vector3(0,180,0); 
		Prop_Right.localEulerAngles = new Vector3(0,180,0);
		Prop_Center.localEulerAngles = new Vector3(0,180,0);
		// The hanger goes back to a -25 degree tilt before Swing_Animation is called on the center
		// target.
		Prop_Center_Hanger.localEulerAngles = new Vector3(0,0,-25);
		
		prop4_script_Center.Swing_Animation();
		
		DestroyAllObjects();
		
		// The counter is zeroed in the same call that clears the once flags; otherwise Update
		// would end the round again on the next frame.
		Score_n_timer_Script.counter_prop=0;
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[2].Timer_array[0];
		
		levels_completes_once = false;level_fails_once=false;
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// Invoke finds Active by its name string, so renaming that method breaks this call; the
		// target scripts come back on 0.5 s later.
		Invoke("Active",0.5f);
		
	}
	
	public void Active(){
		prop1_script_Left.enabled= true;
		prop2_script_Right.enabled  = true;
		prop4_script_Center.enabled  = true;
		Stand_script.enabled = true;
	}
	
	//--------------------
	//DESTROY  OBJECTS
	public void DestroyAllObjects() {
		
		// FindGameObjectsWithTag returns only active objects tagged "Arrow". Destroy removes them
		// at the end of the frame, and MT.Instant_arrow is called afterwards.
		gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
		for (var i = 0; i < gameObjects.Length ; i ++) 
		{ Destroy(gameObjects[i]);}
		MT.Instant_arrow();
	}
	
	
	//-------------------------
	//HOME BUTTON PRESSED
	public void Action_Home(){
		if( all_ref.main_screen_script.soundON){all_ref.MultiTouch.UI_button_source.Play();}
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		// Home and Levels both close the panel, move UIcam, destroy Level_1, unload unused assets
		// and then switch scripts. They differ in camera x (-50 or -100), the screen shown and the
		// script enabled.
		UIcam.transform.localPosition = new Vector3(-50, 1, -5);
		
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.morning_level_3_script.enabled = false;
	}
	
	// LEVELS BUTTON PRESSED
	public void Action_Levels(){
		Main_Screen_UI.ScreenID = 4;
		if( all_ref.main_screen_script.soundON){all_ref.MultiTouch.UI_button_source.Play();}
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-100, 1, -5);
		
		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.morning_levels_select_script.enabled = true;
		all_ref.morning_level_3_script.enabled= false;
	}
	
	// NEXT BUTTON PRESSED
	public void Action_Next(){
		// Closes the result panel, disables this level's script and starts level 4 through
		// Action_Level4_1, with ScreenID back at the in-game value 5.
		Main_Screen_UI.ScreenID = 5;
		if( all_ref.main_screen_script.soundON){all_ref.MultiTouch.UI_button_source.Play();}
		
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		
		pause_bool = false;
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		
		all_ref.morning_level_3_script.enabled = false;
		all_ref.morning_levels_select_script.Action_Level4_1();
		_level_cmpltd.SetActive(false);
	}
	
	//IN GAME BUTTON
	//RESUME CLICK
	public void Action_Resume(){
		Main_Screen_UI.ScreenID=5;
		if( all_ref.main_screen_script.soundON){all_ref.MultiTouch.UI_button_source.Play();}
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0,-15,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		
		pause_bool = false;
		_pause.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;	
	}
	
	//PAUSE LEVEL
	public void Action_Pause_IN_Game(){
		Main_Screen_UI.ScreenID=6;
		if( all_ref.main_screen_script.soundON){all_ref.MultiTouch.UI_button_source.Play();}
		
		Animation2D.DoAnimate(complete_screen, new Vector3(0,0,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		
		pause_bool = true;
		_pause.SetActive(true);
		
		// The pause panel shows resume, reset and levels, and hides home and next.
		resume_btn.SetActive(true);Resetter_btn.SetActive(true);Home_btn.SetActive(false);
		levels_btn.SetActive(true);next_btn.SetActive(false);	
		
		all_ref.MultiTouch.universal_touch_enable_disable = true;	
	}
	
	//------------------------------
	//WHEN LVEL CHANGES
	void OnDisable(){
		
		// The reset runs first so props, arrows, counter and timer are back at their start before
		// the targets go off. Entry 2 of levels_Active_inactive is then hidden, the same index
		// used for the time table.
		Reset_level_3();
		prop1_script_Left.enabled= false;
		prop2_script_Right.enabled = false;
		prop4_script_Center.enabled = false;
		Stand_script.enabled = false;
		all_ref.morning_levels_select_script.levels_Active_inactive[2].SetActive(false);
		
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	
	
	//------------------------------
	//if app gets minimised;
	void OnApplicationPause(bool paused){
		
		// Only going into the background matters. If the round has not been won or lost, the pause
		// panel opens and InputX is turned back on; otherwise nothing changes.
		if(!paused)
		{
			paused=true;
		}
		else
		{if(levels_completes_once==true || level_fails_once==true)
			{
				paused=true;
			}
			else
			{if(!levels_completes_once || !level_fails_once)
				{
					Action_Pause_IN_Game();
					InputX.enabled = true;
				}
			}
		}
	}
}
