/*
 * Runs a timed level in which five kites bob on looping random animations until each is hit, then
 * drop out of view. Update watches each kite's Rigidbody for the hit, counts the timer down and
 * ends the level. The level is won when the shared Score_n_timer_Script.counter_prop reaches 5,
 * and lost when the timer reaches zero. Both endings slide the shared complete_screen panel into
 * view with the right buttons. The menu handlers slide that panel away and restart the level or
 * leave it, while OnEnable and OnDisable record and restore each kite's starting pose so that
 * replays begin from the same layout.
 */
using UnityEngine;
using System.Collections;

public class Level13_Game2 : MonoBehaviour {

	/// <summary>
	/// Used only by DestroyAllObjects, where Instant_arrow runs after the old arrows are removed.
	/// </summary>
	public MultiTouch MT;
	public ALl_refernce all_ref;
	/// <summary>
	/// kite_script, kite_prop, initial_pos_kite and initial_euler_kite are parallel arrays indexed
	/// by kite. The loops run over kite_script.Length, but Update, OnEnable and Reset_level_43
	/// address indices 0 to 4 directly, so each array needs at least five entries.
	/// </summary>
	public Kite_Target[] kite_script;
	public Transform[] kite_prop;
	public PRIDALIN.PRIDALINAnimationCurve curve_1, curve_2, curve_3, curve_4, curve_5;
	public PRIDALIN.PRIDALINAnimationCurve drop_dead_angle;
	public PRIDALIN.PRIDALINAnimationCurve drop_dead_position;
	/// <summary>
	/// One flag per kite, so that kite's drop animation starts once per round. Reset_level_43
	/// clears all five flags.
	/// </summary>
	public bool once_1, once_2, once_3, once_4, once_5;
	/// <summary>
	/// Filled in OnEnable before any animation moves the kites, and written back by Reset_level_43
	/// and OnDisable.
	/// </summary>
	public Vector3[] initial_pos_kite;
	public Vector3[] initial_euler_kite;
	private GameObject[] gameObjects;

	// TIMER
	public Camera UIcam;
	public float Timer_value;
	public TextMesh _Timer, _Timer_Shdw;
	public GameObject _level_cmpltd, _level_Failed, _pause;
	public Transform complete_screen;
	public Vector3 intial_pos_cmplt_screen;
	public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
	/// <summary>
	/// While true, Update stops counting the timer down. It is set by both endings and by the pause
	/// menu, and cleared by every handler that hides the panel.
	/// </summary>
	public bool pause_bool = false;
	public PRIDALIN.PRIDALINAnimationCurve curve_screen;
	/// <summary>
	/// levels_completes_once and level_fails_once are always set together when either ending fires,
	/// so only one ending can run per round. They also tell OnApplicationPause whether a result is
	/// already on screen.
	/// </summary>
	public bool levels_completes_once = false;
	public bool level_fails_once = false;
	/// <summary>
	/// Holds whichever instance ran Awake last.
	/// </summary>
	public static Level13_Game2 InstanceLevel2_13;

	void Awake()
	{
		InstanceLevel2_13 = this;
	}
	void OnEnable()
	{
		// The number is written to a static on ALl_refernce for other code to read.
		ALl_refernce.LevelNum = 43;

		// Poses are captured before the looping animations start. OnDisable restores them on the
		// way out, so every enable captures the same layout.
		for (int i = 0; i < kite_script.Length; i++) {
			
			kite_script[i].enabled = true;
			initial_pos_kite[i] = kite_prop[i].localPosition;
			initial_euler_kite[i] = kite_prop[i].localEulerAngles;
		}
		// Each kite gets its own random lift of 0.1 to 1.5 units above its current y, a random 0
		// to 1 value and a random 1 to 5 duration, so the five kites move out of step.
		PRIDALIN.Animation2D.DoAnimate(kite_prop[0], new Vector3(kite_prop[0].localPosition.x, kite_prop[0].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[0].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));
		PRIDALIN.Animation2D.DoAnimate(kite_prop[1], new Vector3(kite_prop[1].localPosition.x, kite_prop[1].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[1].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));
		PRIDALIN.Animation2D.DoAnimate(kite_prop[2], new Vector3(kite_prop[2].localPosition.x, kite_prop[2].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[2].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));
		PRIDALIN.Animation2D.DoAnimate(kite_prop[3], new Vector3(kite_prop[3].localPosition.x, kite_prop[3].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[3].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));
		PRIDALIN.Animation2D.DoAnimate(kite_prop[4], new Vector3(kite_prop[4].localPosition.x, kite_prop[4].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[4].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));

		// Slot 12 of the evening time table is used here, matching slot 12 of
		// levels_Active_inactive in OnDisable. Reset_level_43 reads the same value.
		Timer_value = all_ref.score_n_time.GameNo_evening_Time [12].Timer_array [0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		// The flag is kept false during play and set true whenever a result or pause panel is
		// shown.
		all_ref.MultiTouch.universal_touch_enable_disable = false;

		// Clears the shared hit counter that Update compares with 5.
		Score_n_timer_Script.counter_prop = 0;
	}
	void Update () {

		// A hit is detected when the kite's Rigidbody has become kinematic. The kite's looping
		// animations are removed first, so the two 0.5-second animations that follow alone set it
		// tipping to -90 degrees on x and falling to y = -1.
		if (kite_prop[0].GetComponent<Rigidbody> ().isKinematic==true && once_1==false) {
			
			once_1 = true;

			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (kite_prop[0]); 
			PRIDALIN.Animation2D.DoAnimate(kite_prop[0], new Vector3(-90, kite_prop[0].localEulerAngles.y, kite_prop[0].localEulerAngles.z),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, new Vector3(1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate(kite_prop[0], new Vector3(kite_prop[0].localPosition.x, -1, kite_prop[0].localPosition.z),PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, new Vector3(1, 1, 1));
		}
		if (kite_prop[1].GetComponent<Rigidbody> ().isKinematic==true && once_2==false) {

			once_2 = true;

			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (kite_prop[1]); 
			PRIDALIN.Animation2D.DoAnimate(kite_prop[1], new Vector3(-90, kite_prop[1].localEulerAngles.y, kite_prop[1].localEulerAngles.z),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, new Vector3(1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate(kite_prop[1], new Vector3(kite_prop[1].localPosition.x, -1, kite_prop[1].localPosition.z),PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, new Vector3(1, 1, 1));
		}
		if (kite_prop[2].GetComponent<Rigidbody> ().isKinematic==true && once_3==false) {
			
			once_3 = true;

			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (kite_prop[2]); 
			PRIDALIN.Animation2D.DoAnimate(kite_prop[2], new Vector3(-90, kite_prop[2].localEulerAngles.y, kite_prop[2].localEulerAngles.z),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, new Vector3(1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate(kite_prop[2], new Vector3(kite_prop[2].localPosition.x, -1, kite_prop[2].localPosition.z),PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, new Vector3(1, 1, 1));
		}
		if (kite_prop[3].GetComponent<Rigidbody> ().isKinematic==true && once_4==false) {
			
			once_4 = true;

			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (kite_prop[3]); 
			PRIDALIN.Animation2D.DoAnimate(kite_prop[3], new Vector3(-90, kite_prop[3].localEulerAngles.y, kite_prop[3].localEulerAngles.z),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, new Vector3(1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate(kite_prop[3], new Vector3(kite_prop[3].localPosition.x, -1, kite_prop[3].localPosition.z),PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, new Vector3(1, 1, 1));
		}
		if (kite_prop[4].GetComponent<Rigidbody> ().isKinematic==true && once_5==false) {

			once_5 = true;

			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (kite_prop[4]); 
			PRIDALIN.Animation2D.DoAnimate(kite_prop[4], new Vector3(-90, kite_prop[4].localEulerAngles.y, kite_prop[4].localEulerAngles.z),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, new Vector3(1, 1, 1));
			PRIDALIN.Animation2D.DoAnimate(kite_prop[4], new Vector3(kite_prop[4].localPosition.x, -1, kite_prop[4].localPosition.z),PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, new Vector3(1, 1, 1));
		}

		if(pause_bool==false){
			// Mathf.Max clamps the timer at zero. For example, 0.01 with a 0.016 frame becomes 0
			// rather than -0.006. "f2" then shows two decimals, so 12.3456 displays as "12.35".
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string formated_value = Timer_value.ToString("f2");
			_Timer.text = formated_value;
			_Timer_Shdw.text = formated_value;
		}

		// This test runs before the timeout test. If the fifth hit and zero time land on the same
		// frame, the win sets level_fails_once and the loss branch is skipped.
		if(Score_n_timer_Script.counter_prop==5 && levels_completes_once==false){

			levels_completes_once = true;
			level_fails_once = true;

			// InputX stays off until after_levels_completes turns it back on 0.5 seconds later, so
			// no taps are taken while the result is pending.
			PRIDALIN.InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			StartCoroutine(after_levels_completes());
			pause_bool = true;
		}

		if(Timer_value <=0 && level_fails_once ==false) {

			pause_bool = true;

			// Timer_value is already clamped by Mathf.Max, but it is set to zero again before the
			// panel shows.
			Timer_value = 0;

			level_fails_once = true;
			levels_completes_once = true;

			_level_Failed.SetActive(true);

			// Moves the panel to y = 0 to bring it into view. The hide calls elsewhere send it to
			// y = -15 with the same curve and 0.25-second duration.
			PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0, 0, -2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false, 0, curve_screen, 0.25f, new Vector3(1,1,1));

			if(all_ref.main_screen_script.soundON == true)
			{
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play();
			}

			Main_Screen_UI.ScreenID = 7;

			// The fail panel offers restart, home and levels, but not resume or next.
			resume_btn.SetActive(false);
			Resetter_btn.SetActive(true);
			Home_btn.SetActive(true);
			levels_btn.SetActive(true);
			next_btn.SetActive(false);
			all_ref.MultiTouch.universal_touch_enable_disable = true;
		}

		// Escape acts according to the current screen. ScreenID 5 is set while playing and pauses,
		// 6 is set by the pause menu and resumes, and 7 is set by both endings and goes to level
		// select.
		if (PRIDALIN.InputX.GetKeyUp (KeyCode.Escape)) {
			switch(Main_Screen_UI.ScreenID)
			{         
			case 5 : 
				Action_Pause_IN_Game ();
				break;

			case 6 :
				Action_Resume ();
				break;

			case 7 :
				Action_Levels ();
				break;
			}
		}

	}
	IEnumerator after_levels_completes()
	{
		// The half-second delay matches the kites' 0.5-second drop animations before the
		// completion panel appears.
		yield return new WaitForSeconds (0.5f);
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}

		all_ref.MultiTouch.universal_touch_enable_disable = true;
		_level_cmpltd.SetActive (true);

		PRIDALIN.InputX.enabled = true;

		// Progress is saved only when terminator_comparator_2 is not below the stored count. For
		// example, with both at 12 the count becomes 13 and is written under
		// "Number_of_level_completed_2". With the comparator at 11, nothing is written.
		if (Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2) {

			all_ref.evening_levels_select_script.counter_for_level_completion_data_2 = all_ref.evening_levels_select_script.counter_for_level_completion_data_2 + 1;
			PRIDALIN.PlayerPrefsX.SetInt ("Number_of_level_completed_2",all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
			PRIDALIN.PlayerPrefsX.Save ();
		}

		// The win panel offers home, levels and next, and hides resume and restart.
		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);

		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0, 0, -2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
	}

	/// <summary>
	/// Hands the restart to ALl_refernce.OnOKClicked rather than calling Reset_level_43 here.
	/// </summary>
	public void Action_Resetter()
	{
		all_ref.OnOKClicked ();
	}

	/// <summary>
	/// Puts the level back to its starting state: kite poses, physics, animations, hit flags,
	/// arrows, counter, panel, timer and ending flags. OnDisable calls it too.
	/// </summary>
	public void Reset_level_43()
	{

		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}

		for (int i = 0; i < kite_script.Length; i++) {

			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (kite_prop[i]);
			kite_prop [i].localPosition = initial_pos_kite[i];
			kite_prop [i].localEulerAngles = initial_euler_kite[i];
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (kite_prop[i]);
			// The kinematic flag is cleared because Update reads it as a hit. Leaving it set would
			// drop the kite again as soon as its once flag is cleared below.
			kite_prop[i].GetComponent<Rigidbody>().isKinematic = false;

		}

		// Restarts the same random looping lift as OnEnable, starting from the restored poses.
		PRIDALIN.Animation2D.DoAnimate(kite_prop[0], new Vector3(kite_prop[0].localPosition.x, kite_prop[0].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[0].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));
		PRIDALIN.Animation2D.DoAnimate(kite_prop[1], new Vector3(kite_prop[1].localPosition.x, kite_prop[1].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[1].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));
		PRIDALIN.Animation2D.DoAnimate(kite_prop[2], new Vector3(kite_prop[2].localPosition.x, kite_prop[2].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[2].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));
		PRIDALIN.Animation2D.DoAnimate(kite_prop[3], new Vector3(kite_prop[3].localPosition.x, kite_prop[3].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[3].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));
		PRIDALIN.Animation2D.DoAnimate(kite_prop[4], new Vector3(kite_prop[4].localPosition.x, kite_prop[4].localPosition.y + Random.Range(0.1f, 1.5f), kite_prop[4].localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true,Random.Range(0f,1f), curve_1, Random.Range(1f,5f), new Vector3(1, 1, 1));

		once_1 = false;
		once_2 = false;
		once_3 = false;
		once_4 = false;
		once_5 = false;

		// Old arrows are destroyed before the counter is cleared.
		DestroyAllObjects ();

		Score_n_timer_Script.counter_prop = 0;

		PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1, 1, 1));
		pause_bool = false;

		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive(false);

		Timer_value = all_ref.score_n_time.GameNo_evening_Time [12].Timer_array [0];

		levels_completes_once = false;
		level_fails_once = false;

		// Touch goes back to its in-play state. The kite scripts are enabled again through Invoke
		// after 0.5 seconds, and the string must match the method name Active.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		Invoke ("Active", 0.5f);
	}

	public void Active()
	{
		for (int i = 0; i < kite_script.Length; i++) {
			
			kite_script [i].enabled = true;
		}
	}
	private void DestroyAllObjects()
	{   
		// Every object tagged "Arrow" in the scene is removed, not just those fired in this level.
		// Instant_arrow on MT is then called.
		GameObject[] arrows = GameObject.FindGameObjectsWithTag("Arrow");
		foreach(GameObject arrow in arrows)
		{
			Destroy(arrow);
		}

		MT.Instant_arrow ();

	}

	/// <summary>
	/// Leaves for the home screen. It hides the panel, moves the UI camera to x = -50, destroys the
	/// level object held in Level_1, unloads unused assets and switches which scripts are enabled.
	/// </summary>
	public void Action_Home()
	{
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1, 1, 1));
		pause_bool = false;

		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive(false);

		UIcam.transform.localPosition = new Vector3 (-50f, 1f, -5f);
		all_ref.main_screen_script.itself_play_button_screen.SetActive (true);
		Object.Destroy (all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		all_ref.main_screen_script.enabled = true;
		// Disables the component referenced as evening_level_13_script. If that is this component,
		// its OnDisable resets the level and restores the kites.
		all_ref.evening_level_13_script.enabled = false;

	}
	/// <summary>
	/// Same exit path as Action_Home, but it sets ScreenID to 4, moves the camera to x = -150 and
	/// shows the evening theme select screen.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
        PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1, 1, 1));
		pause_bool = false;

		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive(false);

		UIcam.transform.localPosition = new Vector3 (-150f, 1f, -5f);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive (true);
		Object.Destroy (all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		all_ref.evening_levels_select_script.enabled = true;
		all_ref.evening_level_13_script.enabled = false;

	}
	/// <summary>
	/// Destroys the current level object and then asks the level select script to start the next
	/// level through Action_Level14_2.
	/// </summary>
	public void Action_Next()
	{
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		Object.Destroy (all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets ();
		pause_bool = false;
		PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1, 1, 1));
		all_ref.evening_level_13_script.enabled = false;
		all_ref.evening_levels_select_script.Action_Level14_2();
		_level_cmpltd.SetActive (false);

	}
	/// <summary>
	/// Hides the pause panel, restarts the timer and marks the screen as in play (5), so Escape
	/// pauses again.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
        PRIDALIN.Animation2D.DoAnimate (complete_screen, new Vector3 (0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3 (1, 1, 1));
		pause_bool = false;

		_pause.SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	/// <summary>
	/// Brings up the shared panel with resume, restart and levels showing, sets ScreenID to 6 and
	/// stops the timer.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition,false, 0, curve_screen, 0.25f, new Vector3(1,1,1));
		pause_bool = true;

		_pause.SetActive (true);

		resume_btn.SetActive(true);
		Resetter_btn.SetActive(true);
		Home_btn.SetActive(false);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;

	}

	/// <summary>
	/// Reset_level_43 runs first and restores poses. The loop then restores them again, stops
	/// animations and disables each kite script, and also hides this level's entry in
	/// levels_Active_inactive.
	/// </summary>
	void OnDisable()
	{
		Reset_level_43 ();
		for (int i = 0; i < kite_script.Length; i++) {

			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (kite_prop[i]);
			kite_prop [i].localPosition = initial_pos_kite[i];
			kite_prop [i].localEulerAngles = initial_euler_kite[i];
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations (kite_prop[i]);
			kite_script[i].enabled = false;
	
		}
		all_ref.evening_levels_select_script.levels_Active_inactive[12].SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}

	/// <summary>
	/// Runs only when the app loses focus (paused true). If an ending has already fired, nothing
	/// changes. Otherwise, since the first test failed and both flags must be false, the else-if
	/// always runs and opens the pause menu with InputX enabled.
	/// </summary>
	void OnApplicationPause (bool paused)
	{
		if(!paused)
		{
			paused = true;
		}
		else
		{
			if (levels_completes_once == true || level_fails_once == true) {
			
				paused = true;
			} else if (levels_completes_once == false || level_fails_once == false) {
			
				Action_Pause_IN_Game ();
				PRIDALIN.InputX.enabled = true;
			}
		}
	}



}
