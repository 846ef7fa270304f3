/*
 * Runs a timed level with two kites and a set of lamps as targets. OnEnable enables the target
 * scripts, records both kites' starting poses, loads the time limit and clears the shared score
 * counter. Each frame, Update drops any kite whose Rigidbody has turned kinematic, counts the
 * timer down and checks for a win (counter_prop reaching 6) or a loss (timer at zero). End and
 * pause panels slide complete_screen between local y 0 and y -15, and Main_Screen_UI.ScreenID
 * tells the Escape handler which screen is up. Reset_level_29 restores kites, arrows, lamp
 * children, timer and latches, then Active re-enables the targets half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level29_Game : MonoBehaviour {

	public MultiTouch MT;
	public ALl_refernce all_ref;
	public Kite_Target _1_Kite_script;
	public Kite_Target _2_Kite_script;
	public Lamp_Target[] Lamp_script;
	/// <summary>
	/// Captured in OnEnable and written back by Reset_level_29. The same applies to the other three
	/// pose fields.
	/// </summary>
	public Vector3 initial_pos_kite1;
	public Vector3 initial_pos_kite2;
	public Vector3 initial_euler_kite1;
	public Vector3 initial_euler_kite2;
	public GameObject[] Lamp_prop;
	public Transform _1_kite_prop;
	public Transform _2_kite_prop;
	/// <summary>
	/// Drives the kite's drop to -90 degrees on x, while drop_dead_position drives its fall to
	/// local y -1. Both run over 0.5 seconds.
	/// </summary>
	public PRIDALIN.PRIDALINAnimationCurve drop_dead_angle;
	public PRIDALIN.PRIDALINAnimationCurve drop_dead_position;
	/// <summary>
	/// Latches that start each kite's drop animation one time, so it is not restarted every frame
	/// while the Rigidbody stays kinematic.
	/// </summary>
	public bool _1_once;
	public bool _2_once;

	GameObject[] gameObjects;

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
	/// <summary>
	/// True while an end or pause panel is up, which stops the countdown.
	/// </summary>
	public bool pause_bool;
	public PRIDALIN.PRIDALINAnimationCurve curve_screen;

	/// <summary>
	/// Either outcome sets this and level_fails_once together, so the first outcome blocks the
	/// other. Only Reset_level_29 clears them.
	/// </summary>
	public bool levels_completes_once;
	public bool level_fails_once;

	//--Instance
	public static  Level29_Game InstanceLevel1_29;

	void Awake()
	{
		InstanceLevel1_29 = this;
	}

	void OnEnable()
	{
		ALl_refernce.LevelNum = 29;
		for (int i = 0; i < Lamp_script.Length; i++)
		{
			Lamp_script [i].enabled = true;
		}
		_1_Kite_script.enabled = true;
		_2_Kite_script.enabled = true;
		// Poses are read on each enable. OnDisable runs Reset_level_29 first, so they match the
		// restored start.
		initial_pos_kite1 = _1_kite_prop.localPosition;
		initial_pos_kite2 = _2_kite_prop.localPosition;
		initial_euler_kite1 = _1_kite_prop.localEulerAngles;
		initial_euler_kite2 = _2_kite_prop.localEulerAngles;

		// Index 28 is level 29 in zero-based storage, and only the first Timer_array entry is
		// used.
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[29 - 1].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// The counter is static and shared, so it is zeroed here to keep another level's count
		// from carrying over.
		Score_n_timer_Script.counter_prop = 0;

	}	

	void Update () {
		
		// A kite whose Rigidbody becomes kinematic is dropped. It rotates to x -90 and moves to y
		// -1, while its other axes keep their values at the moment the drop starts.
		if(_1_kite_prop.GetComponent<Rigidbody>().isKinematic && !_1_once)
		{
			_1_once = true;
			PRIDALIN.Animation2D.DoAnimate(_1_kite_prop, new Vector3 (-90, _1_kite_prop.localEulerAngles.y, _1_kite_prop.localEulerAngles.z), PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, new Vector3 (1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate(_1_kite_prop, new Vector3 (_1_kite_prop.localPosition.x, -1, _1_kite_prop.localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, new Vector3 (1, 1, 1));
		}
		if(_2_kite_prop.GetComponent<Rigidbody>().isKinematic &&!_2_once)
		{
			_2_once = true;
			PRIDALIN.Animation2D.DoAnimate(_2_kite_prop, new Vector3 (-90, _2_kite_prop.localEulerAngles.y, _2_kite_prop.localEulerAngles.z), PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, new Vector3 (1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate(_2_kite_prop, new Vector3 (_2_kite_prop.localPosition.x, -1, _2_kite_prop.localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, new Vector3 (1, 1, 1));
		}

		if(!pause_bool)
		{
			// Clamped at zero. With 0.01 left and a 0.016 frame, the value becomes 0 and the
			// display reads 0.00.
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string value = Timer_value.ToString("f2");
			_Timer.text = value;
			_Timer_Shdw.text = value;
		}

		// This is checked before the failure test. Because it also sets level_fails_once, a win
		// and a timeout on the same frame end as a win.
		if(Score_n_timer_Script.counter_prop == 6 &&  !levels_completes_once)
		{
			levels_completes_once =true;
			level_fails_once = true;
			// Input stays off until after_levels_completes finishes its half-second wait.
			PRIDALIN.InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			StartCoroutine(after_levels_completes());
			pause_bool = true;
		}
		if(Timer_value <= 0 && !level_fails_once)
		{
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
			PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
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
			all_ref.MultiTouch.universal_touch_enable_disable = true;
		}
		// ScreenID 5 is set by Action_Resume, 6 by Action_Pause_IN_Game and 7 by either end state.
		// Escape therefore pauses during play, resumes from pause and goes to level select from an
		// end screen.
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
	/// Starts half a second after the win. It then plays the sound, re-enables touch and input,
	/// shows the completed panel with Home, Levels and Next, and slides it in.
	/// </summary>
	private IEnumerator after_levels_completes()
	{
		yield return new WaitForSeconds(0.5f);
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true ;
		_level_cmpltd.SetActive(true);
		PRIDALIN.InputX.enabled = true;
		// The saved count advances only while terminator_comparator_1 is at least the count. For
		// example, a comparator of 29 with a count of 29 gives 30 and saves it, while a count of
		// 30 stays as it is.
		if(Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
		{
			all_ref.morning_levels_select_script.counter_for_level_completion_data ++;
			PRIDALIN.PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
			PRIDALIN.PlayerPrefsX.Save();
		}
		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);

		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
	}

	public void Action_Resetter()
	{
		all_ref.OnOKClicked();

	}

	/// <summary>
	/// Returns the level to its start. Kite poses, arrows, lamp children, the counter, the timer
	/// and both latches are restored, and the panels are hidden. Targets are re-enabled half a
	/// second later by Active.
	/// </summary>
	public void Reset_level_29()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		// Kite animations are stopped before the poses are written, so a running drop cannot
		// overwrite the restored pose.
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_1_kite_prop);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_2_kite_prop);
		_1_kite_prop.localPosition  = initial_pos_kite1;
		_2_kite_prop.localPosition = initial_pos_kite2;
		_1_kite_prop.localEulerAngles = initial_euler_kite1;
		_2_kite_prop.localEulerAngles = initial_euler_kite2;
		DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[29 - 1].Timer_array[0];
		levels_completes_once = false;
		level_fails_once = false;

		// Invoke looks Active up by name, so renaming that method breaks the call without a
		// compile error.
		Invoke ("Active", 0.5f);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}

	/// <summary>
	/// Reactivates each lamp object and re-enables its Lamp_target script along with both kite
	/// scripts. Lamp_prop needs at least as many entries as Lamp_script.
	/// </summary>
	public void Active()
	{
		for(int i = 0; i < Lamp_script.Length; i++)
		{
			Lamp_prop[i].SetActive(true);
			Lamp_script[i].enabled = true;
			_1_Kite_script.enabled = true;
			_2_Kite_script.enabled = true;
		}

	}
	/// <summary>
	/// Destroys active objects tagged Arrow and every child of the first four Lamp_prop entries, so
	/// Lamp_prop needs at least four entries. It then calls MT.Instant_arrow.
	/// </summary>
	void DestroyAllObjects()
	{
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");

		foreach (GameObject target in gameObjects) {
			Destroy (target);

		}
		// Destroy takes effect at the end of the frame, so childCount stays fixed while each loop
		// counts down over it.
		int childs = Lamp_prop [0].transform.childCount;
		for (int i = childs - 1; i >= 0; i--)
		{
			Destroy (Lamp_prop[0].transform.GetChild (i).gameObject);
		}
		int childs_2 = Lamp_prop [1].transform.childCount;
		for (int i = childs_2 - 1; i >= 0; i--)
		{
			Destroy (Lamp_prop[1].transform.GetChild (i).gameObject);
		}
		int childs_3 = Lamp_prop [2].transform.childCount;
		for (int i = childs_3 - 1; i >= 0; i--)
		{
			Destroy (Lamp_prop[2].transform.GetChild (i).gameObject);
		}
		int childs_4 = Lamp_prop [3].transform.childCount;
		for (int i = childs_4 - 1; i >= 0; i--)
		{
			Destroy (Lamp_prop[3].transform.GetChild (i).gameObject);
		}
		MT.Instant_arrow();
	}

	/// <summary>
	/// Hides the panels, moves UIcam to x -50 and destroys the level select's Level_1 object before
	/// releasing unused assets. Control then returns to main_screen_script.
	/// </summary>
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3 (-50, 1, -5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.morning_level_29_script.enabled = false;
	}
	/// <summary>
	/// Works like Action_Home, but sets ScreenID 4 and moves UIcam to x -100 to show the theme
	/// select screen.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3 (-100, 1, -5);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.morning_levels_select_script.enabled = true;
		all_ref.morning_level_29_script.enabled = false;
	}
	/// <summary>
	/// Tears this level down in the same way, then starts the next one through Action_Level30_1.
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
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		all_ref.morning_level_29_script.enabled = false;
		all_ref.morning_levels_select_script.Action_Level30_1();
		_level_cmpltd.SetActive(false);
	}
	public void Action_Resume()
	{

		Main_Screen_UI.ScreenID = 5;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	/// <summary>
	/// The pause panel offers Resume, Reset and Levels. Home is hidden here, unlike on the end
	/// screens.
	/// </summary>
	public void Action_Pause_IN_Game()
	{

		Main_Screen_UI.ScreenID = 6;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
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
	/// Resets the level, then disables both kite scripts and every lamp script. It also hides this
	/// level's entry (index 28) in levels_Active_inactive.
	/// </summary>
	void OnDisable()
	{
		Reset_level_29();
		_1_Kite_script.enabled = false;
		_2_Kite_script.enabled = false;
		for(int i = 0; i < Lamp_script.Length; i++)
		{
			Lamp_script [i].enabled = false;
		}
		all_ref.morning_levels_select_script.levels_Active_inactive[29 -1].SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	/// <summary>
	/// Going to the background during play opens the pause panel. After either end state, and on
	/// returning to the foreground, nothing changes.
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
			else if(!levels_completes_once || !level_fails_once)
			{
				Action_Pause_IN_Game();
				PRIDALIN.InputX.enabled = true;
			}
		}

	}

}
