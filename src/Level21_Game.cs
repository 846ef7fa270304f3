/*
 * Runs one timed archery level in which four kites drift on looping animations and pots stand as
 * targets. A separate counter, Score_n_timer_Script.counter_prop, tracks progress. Update drops
 * any kite whose Rigidbody has turned kinematic and counts the timer down. When the counter
 * reaches 12 it ends the level as won, and when the timer reaches zero it ends it as lost. The
 * pause, resume, home, levels, next and reset actions all drive one shared overlay,
 * complete_screen, and the static Main_Screen_UI.ScreenID. Escape reads that ID to choose an
 * action. Reset_level_21 restores kites, timer, flags and arrows so the level can be replayed
 * without reloading.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level21_Game : MonoBehaviour
{
	public MultiTouch MT;
	public ALl_refernce all_ref;
	/// <summary>
	/// Enabled again on start, on reset (through Active) and on disable.
	/// </summary>
	public Kite_Target[] _Kite_script;
	public Pot_Target[] _pot_script;
	/// <summary>
	/// Reset and DestroyAllObjects index these up to 7, so at least eight pots must be assigned.
	/// </summary>
	public GameObject[] pots_prop;

//Kites Variable
	public Transform[] kites_prop;
	/// <summary>
	/// Captured in OnEnable before any animation moves the kites; reset and disable put the kites
	/// back here. Every index used here must also exist in kites_prop.
	/// </summary>
	public Vector3[] _inital_pos_kites;
	public PRIDALINAnimationCurve _kite_1_curve, _kite_2_curve, _kite_3_curve, _kite_4_curve, drop_dead_angle, drop_dead_position;
	/// <summary>
	/// Per-kite latches. Each one makes the drop sequence in Update start only once per kinematic
	/// change, and Reset_level_21 clears them.
	/// </summary>
	public bool _1_once, _2_once, _3_once, _4_once;
	//Kites Variable
	GameObject[] gameObjects;
	public Camera UIcam;

	//Timer varibales
	public float Timer_value;
	public TextMesh _Timer, _Timer_Shdw;
	//Timer Variables

	//First Screen
	public GameObject _level_cmpltd, _level_Failed, _pause;
	public Transform complete_screen; public Vector3 intial_pos_cmplt_screen;
	public GameObject resume_btn,Resetter_btn, Home_btn, levels_btn, next_btn;
	/// <summary>
	/// While true the countdown stops. It is set by pause, win and loss, and cleared by resume,
	/// reset and the navigation actions.
	/// </summary>
	public bool pause_bool;
	public PRIDALINAnimationCurve curve_screen;
	/// <summary>
	/// Both flags are set together by either outcome, so a win blocks the later loss check and a
	/// loss blocks the win, and each overlay shows once.
	/// </summary>
	public bool levels_completes_once, level_fails_once;
	//First Screen

	public static Level21_Game InstanceLevel1_21;
	void Awake()
	{
		// Static handle to the most recently awakened instance.
		InstanceLevel1_21 = this;
	}

	void OnEnable()
	{
		ALl_refernce.LevelNum = 21;

		// Re-enables every target script so a level disabled after a previous round starts live.
		for (int aa = 0; aa < _pot_script.Length; aa++) 
		{
			_pot_script [aa].enabled = true;
		}

		for (int bb = 0; bb < _Kite_script.Length; bb++) 
		{
			_Kite_script [bb].enabled = true;
		}
		// Positions must be saved before the DoAnimate calls below, because the float targets are
		// offsets from these same positions.
		for(int a =0; a<_inital_pos_kites.Length;a++)
		{
			_inital_pos_kites[a] = kites_prop[a].localPosition;
		}
		// Each kite floats to an offset of 2 units per axis, with a different sign pattern per
		// kite, using a random delay of 0 to 1 s and a random duration of 5 to 7 s, so the four
		// kites move out of step.
		Animation2D.DoAnimate(kites_prop[0], new Vector3(kites_prop[0].localPosition.x + 2f, kites_prop[0].localPosition.y - 2f, kites_prop[0].localPosition.z + 2f), Animation2D.AnimationMode.LocalPosition, true, Random.Range(0f,1f), _kite_1_curve, Random.Range(5f,7f), Vector3.one);
		Animation2D.DoAnimate(kites_prop[1], new Vector3(kites_prop[1].localPosition.x - 2f, kites_prop[1].localPosition.y + 2f, kites_prop[1].localPosition.z + 2f), Animation2D.AnimationMode.LocalPosition, true, Random.Range(0f,1f), _kite_2_curve, Random.Range(5f,7f), Vector3.one);
		Animation2D.DoAnimate(kites_prop[2], new Vector3(kites_prop[2].localPosition.x + 2f, kites_prop[2].localPosition.y - 2f, kites_prop[2].localPosition.z - 2f), Animation2D.AnimationMode.LocalPosition, true, Random.Range(0f,1f), _kite_3_curve, Random.Range(5f,7f), Vector3.one);
		Animation2D.DoAnimate(kites_prop[3], new Vector3(kites_prop[3].localPosition.x - 2f, kites_prop[3].localPosition.y + 2f, kites_prop[3].localPosition.z - 2f), Animation2D.AnimationMode.LocalPosition, true, Random.Range(0f,1f), _kite_4_curve, Random.Range(5f,7f), Vector3.one);
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[20].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		// False during play. Every overlay that appears sets it back to true.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		Score_n_timer_Script.counter_prop = 0;
	}
	void Update()
	{
		// A kinematic Rigidbody marks the kite as downed. The float loop is stopped first so it
		// cannot fight the drop, then in 0.5 s the kite rotates to -90 on x and falls to local y
		// -1, keeping its x and z. The other three blocks repeat this for kites 1 to 3.
		if(kites_prop[0].GetComponent<Rigidbody>().isKinematic && !_1_once)
		{
			_1_once = true;
			Animation2D.StopAndRemoveAllAnimations(kites_prop[0]);
			Animation2D.DoAnimate(kites_prop[0], new Vector3(-90f, kites_prop[0].localEulerAngles.y, kites_prop[0].localEulerAngles.z), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, drop_dead_angle, 0.5f, Vector3.one);
			Animation2D.DoAnimate(kites_prop[0], new Vector3(kites_prop[0].localPosition.x, -1f, kites_prop[0].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, drop_dead_position, 0.5f, Vector3.one);
		}
		if(kites_prop[1].GetComponent<Rigidbody>().isKinematic && !_2_once)
		{
			_2_once = true;
			Animation2D.StopAndRemoveAllAnimations(kites_prop[1]);
			Animation2D.DoAnimate(kites_prop[1], new Vector3(-90f, kites_prop[1].localEulerAngles.y, kites_prop[1].localEulerAngles.z), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, drop_dead_angle, 0.5f, Vector3.one);
			Animation2D.DoAnimate(kites_prop[1], new Vector3(kites_prop[1].localPosition.x, -1f, kites_prop[1].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, drop_dead_position, 0.5f, Vector3.one);
		}
		if(kites_prop[2].GetComponent<Rigidbody>().isKinematic && !_3_once)
		{
			_3_once = true;
			Animation2D.StopAndRemoveAllAnimations(kites_prop[2]);
			Animation2D.DoAnimate(kites_prop[2], new Vector3(-90f, kites_prop[2].localEulerAngles.y, kites_prop[2].localEulerAngles.z), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, drop_dead_angle, 0.5f, Vector3.one);
			Animation2D.DoAnimate(kites_prop[2], new Vector3(kites_prop[2].localPosition.x, -1f, kites_prop[2].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, drop_dead_position, 0.5f, Vector3.one);
		}
		if(kites_prop[3].GetComponent<Rigidbody>().isKinematic && !_4_once)
		{
			_4_once = true;
			Animation2D.StopAndRemoveAllAnimations(kites_prop[3]);
			Animation2D.DoAnimate(kites_prop[3], new Vector3(-90f, kites_prop[3].localEulerAngles.y, kites_prop[3].localEulerAngles.z), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, drop_dead_angle, 0.5f, Vector3.one);
			Animation2D.DoAnimate(kites_prop[3], new Vector3(kites_prop[3].localPosition.x, -1f, kites_prop[3].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, drop_dead_position, 0.5f, Vector3.one);
		}
		if(!pause_bool)
		{
			// Mathf.Max keeps the value from going negative. For example 0.01 minus a 0.016 frame
			// gives 0, and "f2" then shows "0.00"; 3.456 shows as "3.46".
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string timer_string = Timer_value.ToString("f2");

			_Timer.text = timer_string;
			_Timer_Shdw.text = timer_string;
		}
		// Winning needs exactly 12 on the counter. Input is disabled right away and the overlay is
		// deferred to the coroutine, so the win screen appears 0.5 s later.
		if(Score_n_timer_Script.counter_prop == 12 && !levels_completes_once)
		{
			levels_completes_once = true;
			level_fails_once = true;
			InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			StartCoroutine (after_levels_completes());
			pause_bool = true;
		}
		// Only reached if no win has happened, because a win also sets level_fails_once. The
		// overlay slides in immediately, with only Reset, Home and Levels buttons shown.
		if(Timer_value <= 0f  &&  !level_fails_once)
		{
			pause_bool = true;
			Timer_value = 0f;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive (true);
			Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, Vector3.one);
			if (all_ref.main_screen_script.soundON) {
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play ();
			}
			Main_Screen_UI.ScreenID = 7;
			resume_btn.SetActive (false);
			Resetter_btn.SetActive (true);
			Home_btn.SetActive (true);
			levels_btn.SetActive (true);
			next_btn.SetActive (false);
			all_ref.MultiTouch.universal_touch_enable_disable = true;
		}
		if (InputX.GetKeyUp(KeyCode.Escape))
		{
			// Escape follows the current screen: 5 pauses, 6 resumes, 7 (win or loss overlay) goes
			// to level select. Other IDs are ignored.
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
	/// Runs 0.5 s after the win to play the completion sound, restore input and show the win
	/// overlay with Home, Levels and Next.
	/// </summary>
	IEnumerator after_levels_completes()
	{
		yield return new WaitForSeconds (0.5f);
		if (all_ref.main_screen_script.soundON) {
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play ();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true;
		_level_cmpltd.SetActive (true);
		InputX.enabled = true;

		// Progress is saved only when the comparator has reached the stored count. For example, a
		// stored count of 20 with a comparator of 20 becomes 21 and is written to prefs; replaying
		// an earlier level leaves it unchanged.
		if(Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
		{
			all_ref.morning_levels_select_script.counter_for_level_completion_data++;
			PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
			PlayerPrefsX.Save();
		}
		resume_btn.SetActive (false);
		Resetter_btn.SetActive (false);
		Home_btn.SetActive (true);
		levels_btn.SetActive (true);
		next_btn.SetActive (true);
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, Vector3.one);
	}
	/// <summary>
	/// Delegates to the shared reference object's OnOKClicked; what that does is decided there.
	/// </summary>
	public void Action_Resetter()
	{
		all_ref.OnOKClicked ();
	}
	/// <summary>
	/// Puts the level back to its starting state. The order matters: animations are stopped, then
	/// positions restored, then new float animations are built from the restored positions.
	/// </summary>
	public void Reset_level_21()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.StopAndRemoveAllAnimations(kites_prop[0]);
		Animation2D.StopAndRemoveAllAnimations(kites_prop[1]);
		Animation2D.StopAndRemoveAllAnimations(kites_prop[2]);
		Animation2D.StopAndRemoveAllAnimations(kites_prop[3]);
		for(int a =0; a<_inital_pos_kites.Length;a++)
		{
			kites_prop[a].localPosition = _inital_pos_kites[a];
			// Every kite gets the same fixed starting rotation of (0, 180, 25), which undoes the
			// -90 drop rotation. Clearing isKinematic lets Update detect the next hit.
			kites_prop[a].localEulerAngles = new Vector3(0f, 180f, 25f);
			kites_prop[a].GetComponent<Rigidbody>().isKinematic = false;
		}
		DestroyAllObjects ();
		Score_n_timer_Script.counter_prop = 0;
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, Vector3.one);
		pause_bool = false;
		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive (false);
		Timer_value = all_ref.score_n_time.GameNo_morning_Time[20].Timer_array[0];
		levels_completes_once = false;
		level_fails_once = false;
		// Pots and target scripts come back after a 0.5 s delay rather than immediately.
		Invoke ("Active", 0.5f);
		_1_once = false;
		_2_once = false;
		_3_once = false;
		_4_once = false;
		// Same float setup as OnEnable, with new random delays and durations.
		Animation2D.DoAnimate(kites_prop[0], new Vector3(kites_prop[0].localPosition.x + 2f, kites_prop[0].localPosition.y - 2f, kites_prop[0].localPosition.z + 2f), Animation2D.AnimationMode.LocalPosition, true, Random.Range(0f,1f), _kite_1_curve, Random.Range(5f,7f), Vector3.one);
		Animation2D.DoAnimate(kites_prop[1], new Vector3(kites_prop[1].localPosition.x - 2f, kites_prop[1].localPosition.y + 2f, kites_prop[1].localPosition.z + 2f), Animation2D.AnimationMode.LocalPosition, true, Random.Range(0f,1f), _kite_2_curve, Random.Range(5f,7f), Vector3.one);
		Animation2D.DoAnimate(kites_prop[2], new Vector3(kites_prop[2].localPosition.x + 2f, kites_prop[2].localPosition.y - 2f, kites_prop[2].localPosition.z - 2f), Animation2D.AnimationMode.LocalPosition, true, Random.Range(0f,1f), _kite_3_curve, Random.Range(5f,7f), Vector3.one);
		Animation2D.DoAnimate(kites_prop[3], new Vector3(kites_prop[3].localPosition.x - 2f, kites_prop[3].localPosition.y + 2f, kites_prop[3].localPosition.z - 2f), Animation2D.AnimationMode.LocalPosition, true, Random.Range(0f,1f), _kite_4_curve, Random.Range(5f,7f), Vector3.one);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	/// <summary>
	/// Called by Invoke from Reset_level_21 by its string name, so renaming it breaks the reset
	/// without a compile error.
	/// </summary>
	public void Active()
	{
		for (int cc = 0; cc < pots_prop.Length; cc++) 
		{
			pots_prop [cc].SetActive (true);
		}
		for (int aa = 0; aa < _pot_script.Length; aa++) 
		{
			_pot_script [aa].enabled = true;
		}

		for (int bb = 0; bb < _Kite_script.Length; bb++) 
		{
			_Kite_script [bb].enabled = true;
		}
	}
	/// <summary>
	/// Removes every object tagged "Arrow" in the scene, then every child under pots 0 to 7,
	/// walking each child list from the last index down to 0. It finishes with MT.Instant_arrow().
	/// </summary>
	void DestroyAllObjects()
	{
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
		foreach(GameObject target in gameObjects)
		{
			Destroy(target);
		}


		int ArrowPotCount = pots_prop[0].transform.childCount;
		for (int t = ArrowPotCount-1; t >= 0; t--) 
		{
			Destroy(pots_prop[0].transform.GetChild(t).gameObject);
		}
		int ArrowPotCount1 = pots_prop[1].transform.childCount;
		for (int t = ArrowPotCount1-1; t >= 0; t--) 
		{
			Destroy(pots_prop[1].transform.GetChild(t).gameObject);
		}
		int ArrowPotCount2 = pots_prop[2].transform.childCount;
		for (int t = ArrowPotCount2-1; t >= 0; t--) 
		{
			Destroy(pots_prop[2].transform.GetChild(t).gameObject);
		}
		int ArrowPotCount3 = pots_prop[3].transform.childCount;
		for (int t = ArrowPotCount3-1; t >= 0; t--) 
		{
			Destroy(pots_prop[3].transform.GetChild(t).gameObject);
		}
		int ArrowPotCount4 = pots_prop[4].transform.childCount;
		for (int t = ArrowPotCount4-1; t >= 0; t--) 
		{
			Destroy(pots_prop[4].transform.GetChild(t).gameObject);
		}
		int ArrowPotCount5 = pots_prop[5].transform.childCount;
		for (int t = ArrowPotCount5-1; t >= 0; t--) 
		{
			Destroy(pots_prop[5].transform.GetChild(t).gameObject);
		}
		int ArrowPotCount6 = pots_prop[6].transform.childCount;
		for (int t = ArrowPotCount6-1; t >= 0; t--) 
		{
			Destroy(pots_prop[6].transform.GetChild(t).gameObject);
		}
		int ArrowPotCount7 = pots_prop[7].transform.childCount;
		for (int t = ArrowPotCount7-1; t >= 0; t--) 
		{
			Destroy(pots_prop[7].transform.GetChild(t).gameObject);
		}


		MT.Instant_arrow ();
	}
	//First Screen Functions
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, Vector3.one);
		pause_bool = false;
		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive (false);
		UIcam.transform.localPosition = new Vector3 (-50f, 1f, -5f);
		all_ref.main_screen_script.itself_play_button_screen.SetActive (true);
		Destroy (all_ref.morning_levels_select_script.Level_1);

		Resources.UnloadUnusedAssets();

		all_ref.main_screen_script.enabled = true;
		all_ref.morning_level_21_script.enabled = false;
	}
	/// <summary>
	/// Same teardown as Action_Home, but it sets ScreenID 4, moves the camera to x -100 and enables
	/// the level select script instead.
	/// </summary>
	public void Action_Levels()
	{

		Main_Screen_UI.ScreenID = 4;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, Vector3.one);
		pause_bool = false;
		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive (false);
		UIcam.transform.localPosition = new Vector3 (-100f, 1f, -5f);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive (true);
		Destroy (all_ref.morning_levels_select_script.Level_1);

		Resources.UnloadUnusedAssets();

		all_ref.morning_levels_select_script.enabled = true;
		all_ref.morning_level_21_script.enabled = false;
	}
	/// <summary>
	/// Tears down this level and asks the level select script to start the next level through
	/// Action_Level22_1.
	/// </summary>
	public void Action_Next()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Destroy (all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		pause_bool = false;
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, Vector3.one);
		all_ref.morning_level_21_script.enabled = false;
		all_ref.morning_levels_select_script.Action_Level22_1 ();
		_level_cmpltd.SetActive (false);
	}
	/// <summary>
	/// Sets ScreenID 5, hides the overlay and pause panel, restarts the timer and turns the
	/// universal touch flag back off.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, Vector3.one);
		pause_bool = false;
		_pause.SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	/// <summary>
	/// Sets ScreenID 6, which Escape maps to resume. It slides the overlay in, stops the timer and
	/// shows Resume, Reset and Levels but not Home or Next.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, Vector3.one);
		pause_bool = true;
		_pause.SetActive (true);
		resume_btn.SetActive (true);
		Resetter_btn.SetActive (true);
		Home_btn.SetActive (false);
		levels_btn.SetActive (true);
		next_btn.SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	//First Screen Functions
	public void OnDisable()
	{
		// Reset_level_21 starts fresh float animations, so the stop calls and position restore
		// below cancel them and leave the kites still at their saved positions.
		Reset_level_21 ();
		for (int aa = 0; aa < _pot_script.Length; aa++) 
		{
			_pot_script [aa].enabled = true;
		}

		for (int bb = 0; bb < _Kite_script.Length; bb++) 
		{
			_Kite_script [bb].enabled = true;
		}
		Animation2D.StopAndRemoveAllAnimations(kites_prop[0]);
		Animation2D.StopAndRemoveAllAnimations(kites_prop[1]);
		Animation2D.StopAndRemoveAllAnimations(kites_prop[2]);
		Animation2D.StopAndRemoveAllAnimations(kites_prop[3]);
		for(int a =0; a<_inital_pos_kites.Length;a++)
		{
			kites_prop[a].localPosition = _inital_pos_kites[a];
		}
		// Index 20 of the level toggle list is deactivated on leaving, matching the timer table
		// index used for this level.
		all_ref.morning_levels_select_script.levels_Active_inactive [20].SetActive (false);
		// Left true so touch input works on whatever screen follows.
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	/// <summary>
	/// Only when the app goes into the background with neither the win nor the loss flag set does
	/// it open the in-game pause screen and re-enable input. Resuming, or pausing after the level
	/// has ended, changes nothing.
	/// </summary>
	public void OnApplicationPause(bool paused)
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
			Action_Pause_IN_Game ();
			InputX.enabled = true;
		}
	}
}
