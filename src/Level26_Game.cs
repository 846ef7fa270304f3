/*
 * Runs one timed arrow level. Each frame it counts the timer down, and it drops either rotating
 * assembly once that side's two balloons and its globe are all inactive. The level is won when
 * Score_n_timer_Script.counter_prop reaches 6 and failed when the timer hits zero. OnEnable
 * records the starting transforms and the time limit, and Reset_level_26 puts them back, clears
 * arrows and spawned children, and re-enables the balloons half a second later through Active. The
 * button handlers slide complete_screen between y 0 and y -15 and set Main_Screen_UI.ScreenID,
 * which Update reads to decide what Escape does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PRIDALIN;

public class Level26_Game : MonoBehaviour
{
	public MultiTouch MT;
	public ALl_refernce all_ref;
	/// <summary>
	/// Enabled in OnEnable and Active and disabled in OnDisable, so the balloons only run while
	/// this level is enabled.
	/// </summary>
	public Ballon_Target[] ballon_script;
	public Rotating_Prop_strip_circle _1_rotate_circle_script;
	public Rotating_Prop_strip_circle _2_rotate_circle_script;
	public Rotating_prop_strips_globe _1_rotate_globe_script;
	public Rotating_prop_strips_globe _2_rotate_globe_script;
	/// <summary>
	/// Indices 0 and 1 belong to the first rotating assembly and 2 and 3 to the second, so Update
	/// and DestroyAllObjects need at least four entries here.
	/// </summary>
	public GameObject [] ballon_prop;
	public GameObject rotate_globe_1;
	public GameObject rotate_globe_2;
	public Transform rotate_parent_1;
	public Transform rotate_parent_2;
	/// <summary>
	/// Captured from rotate_parent_1 and rotate_parent_2 in OnEnable and written back in
	/// Reset_level_26 to undo the drop animation.
	/// </summary>
	public Vector3 initial_pos_rotate_1;
	public Vector3 initial_pos_rotate_2;
	public Vector3 initial_euler_rotate_1;
	public Vector3 initial_euler_rotate_2;
	/// <summary>
	/// Set once a side's drop animation has started, so Update does not start it again on later
	/// frames; Reset_level_26 clears both.
	/// </summary>
	public bool _1_once;
	public bool _2_once;
	
	private GameObject[] gameObjects;
	/// <summary>
	/// Static handle that Awake sets to the most recently awakened instance.
	/// </summary>
	public static Level26_Game InstanceLevel1_26;
	
	/// <summary>
	/// Drop_dead drives the fall to local y -1, and Drop_dead_pos drives the tilt to -90 degrees on
	/// x.
	/// </summary>
	public PRIDALINAnimationCurve Drop_dead;
	public PRIDALINAnimationCurve Drop_dead_pos;	
	
	public Camera UIcam;
	/// <summary>
	/// Seconds left in the level. It counts down only while pause_bool is false and is clamped at
	/// zero.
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
	/// Both endings set both flags together. A win therefore blocks a later timeout, and a timeout
	/// blocks a later win, until Reset_level_26 clears them.
	/// </summary>
	public bool levels_completes_once;
	public bool level_fails_once;
	
	void Awake()
	{
		InstanceLevel1_26 = this;
	}
	void OnEnable()
	{
		// Index 25 below is this level's slot, one below its number 26; OnDisable uses the same
		// offset for levels_Active_inactive.
		ALl_refernce.LevelNum = 26;
		
		for(int q =0;q< ballon_script.Length;q++)
		{
			ballon_script[q].enabled = true;
		}
		_1_rotate_circle_script.enabled = true;
		_2_rotate_circle_script.enabled = true;
		_1_rotate_globe_script.enabled = true;
		_2_rotate_globe_script.enabled = true;
		// These are recorded on every enable. OnDisable resets the level first, so the values
		// taken on the next enable are the restored ones.
		initial_pos_rotate_1 = rotate_parent_1.localPosition;
		initial_pos_rotate_2 = rotate_parent_2.localPosition;
		initial_euler_rotate_1 = rotate_parent_1.localEulerAngles;
		initial_euler_rotate_2 = rotate_parent_2.localEulerAngles;
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[25].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// Zeroes the shared counter that Update compares with 6 to detect the win.
		Score_n_timer_Script.counter_prop = 0;
	}
	
	void Update () 
	{
		// Side one drops only when balloons 0 and 1 and globe 1 are all inactive; _1_once keeps
		// later frames from starting new animations.
		if(!ballon_prop[0].activeInHierarchy && !ballon_prop[1].activeInHierarchy && !rotate_globe_1.activeInHierarchy && !_1_once)
		{
			_1_once = true;
			// Two animations run on the same parent. One moves it to local y -1 and keeps x and z;
			// the other turns its local x angle to -90 and keeps y and z.
			PRIDALIN.Animation2D.DoAnimate(rotate_parent_1,new Vector3(rotate_parent_1.localPosition.x,-1,rotate_parent_1.localPosition.z),
				PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, Drop_dead, 1,new Vector3(1,1,1));
			PRIDALIN.Animation2D.DoAnimate(rotate_parent_1,new Vector3(-90,rotate_parent_1.localEulerAngles.y,rotate_parent_1.localEulerAngles.z),
				PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, Drop_dead_pos, 1,new Vector3(1,1,1));
		}
		if(!ballon_prop[2].activeInHierarchy && !ballon_prop[3].activeInHierarchy && !rotate_globe_2.activeInHierarchy && !_2_once)
		{
			_2_once = true;
			PRIDALIN.Animation2D.DoAnimate(rotate_parent_2,new Vector3(rotate_parent_2.localPosition.x,-1,rotate_parent_2.localPosition.z),
				PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, Drop_dead, 1,new Vector3(1,1,1));
			PRIDALIN.Animation2D.DoAnimate(rotate_parent_2,new Vector3(-90,rotate_parent_2.localEulerAngles.y,rotate_parent_2.localEulerAngles.z),
				PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, Drop_dead_pos, 1,new Vector3(1,1,1));
		}
		
        if(!pause_bool)
        {
			// The clamp stops the timer at zero, and "f2" keeps two decimals, so 3.14159 shows as
			// "3.14".
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string str = Timer_value.ToString("f2");
			_Timer.text = str;
			_Timer_Shdw.text = str;
		}
		// On a win, InputX is switched off, and the coroutine shows the complete panel after 0.5
		// s. ScreenID 7 makes Escape go to Action_Levels in the meantime.
		if(Score_n_timer_Script.counter_prop == 6 && !levels_completes_once)
		{
			levels_completes_once = true;
			level_fails_once = true;
			InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			StartCoroutine(after_levels_completes());
			pause_bool = true;
		}
		
		// The failure panel appears at once with no delay. It shows the reset, home and levels
		// buttons, with resume and next hidden.
		if(Timer_value <= 0 && !level_fails_once)
		{
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
			PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,0, -2.5f),
                              PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen,
                              0.25f,new Vector3(1,1,1));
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
			all_ref.MultiTouch.universal_touch_enable_disable = true ;
		}
		
		// Action_Resume sets ScreenID 5, Action_Pause_IN_Game sets 6, and either ending sets 7.
		// Any other value leaves Escape unhandled here.
		if (InputX.GetKeyUp (KeyCode.Escape)) 
		{
			switch (Main_Screen_UI.ScreenID)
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
	/// Waits 0.5 s, then plays the win sound, turns touch and InputX back on, shows the complete
	/// panel and slides it to y 0.
	/// </summary>
	IEnumerator after_levels_completes()
	{
		yield return new WaitForSeconds(0.5f);
		
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true ;
		_level_cmpltd.SetActive(true);
		InputX.enabled = true;
		// Progress is saved only when terminator_comparator_1 is at least the stored count. With
		// both at 25, the count becomes 26 and is written under "Number_of_level_completed"; with
		// the comparator at 24, nothing changes.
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
		
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,0, -2.5f),
                              PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen,
                              0.25f,new Vector3(1,1,1));
	}
	public void Action_Resetter()
	{
		all_ref.OnOKClicked();
	}
	/// <summary>
	/// Returns the level to its starting state: it restores transforms, destroys arrows and spawned
	/// children, resets the counter and timer, moves the panel to y -15 and clears both ending
	/// flags.
	/// </summary>
	public void Reset_level_26()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		rotate_parent_1.localPosition = initial_pos_rotate_1;
		rotate_parent_2.localPosition = initial_pos_rotate_2;
		rotate_parent_1.localEulerAngles = initial_euler_rotate_1;
		rotate_parent_2.localEulerAngles = initial_euler_rotate_2;
		
		_1_once = false;
		_2_once = false;
		
		DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;
		// The globes come back at once, while the balloon objects wait for Active.
		rotate_globe_1.SetActive(true);
		rotate_globe_2.SetActive(true);
		
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15, -2.5f),
                              PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen,
                              0.25f,new Vector3(1,1,1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[25].Timer_array[0];
		levels_completes_once = false;
		level_fails_once = false;
		// Active runs 0.5 s later, after the Destroy calls above have taken effect at the end of
		// the frame, so the balloons reappear without the removed children.
		Invoke("Active",0.5f);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	public void Active()
	{
		for(int q =0;q< ballon_prop.Length;q++)
		{
			ballon_prop[q].SetActive(true);
			
		}
		for(int q =0;q< ballon_script.Length;q++)
		{
			ballon_script[q].enabled = true;
			
		}
		_1_rotate_globe_script.enabled = true;
		_2_rotate_globe_script.enabled = true;
	}
	/// <summary>
	/// Removes every object tagged Arrow and every child of the four balloon objects and both
	/// globes, then calls MT.Instant_arrow.
	/// </summary>
	void DestroyAllObjects()
	{
		GameObject[] arrows = GameObject.FindGameObjectsWithTag("Arrow");
		foreach (GameObject findArrows in arrows)
		{
			Destroy(findArrows);
		}
		int childCount1 = ballon_prop[0].transform.childCount;
    	// Destroy is deferred to the end of the frame, so childCount does not shrink during the
    	// loop, and counting down from the last index visits each child once.
    	for (int h = childCount1 - 1; h >= 0; h--)
         {
             Destroy(ballon_prop[0].transform.GetChild(h).gameObject);
         }
		int childCount2 = ballon_prop[1].transform.childCount;
    	for (int h = childCount2 - 1; h >= 0; h--)
         {
             Destroy(ballon_prop[1].transform.GetChild(h).gameObject);
         }
		int childCount3 = ballon_prop[2].transform.childCount;
    	for (int h = childCount3 - 1; h >= 0; h--)
         {
             Destroy(ballon_prop[2].transform.GetChild(h).gameObject);
         }
		int childCount4 = ballon_prop[3].transform.childCount;
    	for (int h = childCount4 - 1; h >= 0; h--)
         {
             Destroy(ballon_prop[3].transform.GetChild(h).gameObject);
         }
		int childCount7 = rotate_globe_1.transform.childCount;
    	for (int h = childCount7 - 1; h >= 0; h--)
         {
             Destroy(rotate_globe_1.transform.GetChild(h).gameObject);
         }
		int childCount8 = rotate_globe_2.transform.childCount;
    	for (int h = childCount8 - 1; h >= 0; h--)
         {
             Destroy(rotate_globe_2.transform.GetChild(h).gameObject);
         }
		MT.Instant_arrow();
	}
	
	/// <summary>
	/// Hides every panel, moves UIcam to x -50 and shows the play-button screen. It then destroys
	/// Level_1, unloads unused assets, enables the main screen script and disables
	/// morning_level_26_script.
	/// </summary>
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15, -2.5f),
                              PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen,
                              0.25f,new Vector3(1,1,1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-50,1,-5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.morning_level_26_script.enabled = false;
	}
	/// <summary>
	/// Works like Action_Home, except that it sets ScreenID 4, moves UIcam to x -100, shows the
	/// theme-select screen and re-enables the level-select script.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15, -2.5f),
                              PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen,
                              0.25f,new Vector3(1,1,1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-100,1,-5);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.morning_levels_select_script.enabled = true;
		all_ref.morning_level_26_script.enabled = false;
	}
	/// <summary>
	/// Destroys Level_1 and disables morning_level_26_script before asking the level-select script
	/// to start level 27.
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
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15, -2.5f),
                              PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen,
                              0.25f,new Vector3(1,1,1));
		all_ref.morning_level_26_script.enabled = false;
		all_ref.morning_levels_select_script.Action_Level27_1();
		_level_cmpltd.SetActive(false);
	}
	/// <summary>
	/// Slides the panel back to y -15, restarts the timer through pause_bool and turns universal
	/// touch off; ScreenID 5 makes the next Escape pause again.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15, -2.5f),
                              PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen,
                              0.25f,new Vector3(1,1,1));
		pause_bool = false;
		_pause.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = false ;
	}
	/// <summary>
	/// Freezes the timer through pause_bool and shows the panel at y 0 with the resume, reset and
	/// levels buttons; home and next stay hidden.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,0, -2.5f),
                              PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen,
                              0.25f,new Vector3(1,1,1));
		pause_bool = true;
		_pause.SetActive(true);
		resume_btn.SetActive(true);
		Resetter_btn.SetActive(true);
		Home_btn.SetActive(false);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true ;
	}
	void OnDisable()
	{
		// The reset runs before the scripts are disabled, so the level is in its starting state
		// the next time it is enabled. It also plays the button sound when sound is on.
		Reset_level_26();
		for(int q =0;q< ballon_script.Length;q++)
		{
			ballon_script[q].enabled = false;
		}
		_1_rotate_circle_script.enabled = false;
		_2_rotate_circle_script.enabled = false;
		_1_rotate_globe_script.enabled = false;
		_2_rotate_globe_script.enabled = false;
		all_ref.morning_levels_select_script.levels_Active_inactive[25].SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true ;
	}
	void OnApplicationPause(bool paused)
	{
		// The pause menu opens only when the app is pausing and neither ending flag is set.
		// Resuming, or pausing after a win or a failure, changes nothing.
		if(!paused)
		        paused = true;
		 else if(levels_completes_once || level_fails_once) 
		        paused = true;
		else if(!levels_completes_once || !level_fails_once) 
		{
			 Action_Pause_IN_Game();
			InputX.enabled = true;
		}
	}
}
