/*
 * Runs one timed level in which four door props swing on animations with randomized timing, and
 * each door stops and snaps open once its matching ground prop tips past 270 degrees on x. Update
 * counts down the timer and watches a shared static counter: reaching 8 starts the completion
 * sequence, and reaching zero time shows the fail panel. Both outcomes slide the shared panel into
 * view and set Main_Screen_UI.ScreenID, which the Escape key and the button actions switch on.
 * OnEnable and Active set the start poses, Reset_level_53 clears the round for a retry, and the
 * exit actions hide the panel and hand control to other screen scripts.
 */
using UnityEngine;
using System.Collections;


public class Level23_Game2:MonoBehaviour {


	// ---------------- reference----------------
	public MultiTouch MT;
	/// <summary>
	/// Shared hub used for sounds, the global touch flag, saved progress, timer data and the other
	/// screen scripts.
	/// </summary>
	public ALl_refernce all_ref;
	/// <summary>
	/// The script arrays are walked in parallel up to door_script.Length, and the door, ground and
	/// lamp props are also indexed 0 to 3 directly, so every array here needs at least four
	/// entries.
	/// </summary>
	public Door_Target[] door_script;
	public Frame_Door_Target[] Frame_script;
	public Ground_Target[] GT_script;
	public Lamp_Target[] lamp_script;
	public GameObject[] lamp_prop;
	public Transform[] door_anime_prop;
	public Transform[] GT_props;
	/// <summary>
	/// Filled from GT_props in OnEnable and written back in Active, so a retry restores the poses
	/// captured when the level was enabled.
	/// </summary>
	public Vector3[] initial_pos_GT;
	public Vector3[] initial_euler_GT;
	public PRIDALIN.PRIDALINAnimationCurve curve_1,curve_2,curve_3,curve_4,curve_5;
	/// <summary>
	/// One latch per door, so the stop-and-snap in Update runs only once per ground prop until
	/// Active clears the latches.
	/// </summary>
	public bool once_1,once_2,once_3,once_4;
	GameObject[] gameObjects;

	public Camera UIcam;
	/// <summary>
	/// Seconds left in the round, loaded from GameNo_evening_Time[22].Timer_array[0] on enable and
	/// on retry.
	/// </summary>
	public float Timer_value;
	public TextMesh _Timer,_Timer_Shdw;
	public GameObject _level_cmpltd,_level_Failed,_pause;
	public Transform complete_screen;
	public Vector3 intial_pos_cmplt_screen;
	public GameObject resume_btn;
	public GameObject Resetter_btn;
	public GameObject Home_btn;
	public GameObject levels_btn;
	public GameObject next_btn;
	/// <summary>
	/// While true, the countdown in Update is frozen.
	/// </summary>
	public bool pause_bool;
	public PRIDALIN.PRIDALINAnimationCurve curve_screen;



	/// <summary>
	/// Whichever outcome fires first sets both latches, so the other outcome cannot also run;
	/// Reset_level_53 clears both, and OnApplicationPause reads them.
	/// </summary>
	public bool levels_completes_once;
	public bool level_fails_once;





	/// <summary>
	/// Set in Awake, so it points at the most recently awakened instance.
	/// </summary>
	public static Level23_Game2 InstanceLevel2_23;
	void Awake () {
		InstanceLevel2_23 = this;
	}

	void OnEnable () {
		ALl_refernce.LevelNum = 53;
		// Running door animations are stopped before the start angle is forced, so a leftover
		// animation does not overwrite y=250.
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(door_anime_prop[0]);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(door_anime_prop[1]);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(door_anime_prop[2]);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(door_anime_prop[3]);
		door_anime_prop[0].localEulerAngles = new Vector3 (0,250,0);
		door_anime_prop[1].localEulerAngles = new Vector3 (0,250,0);
		door_anime_prop[2].localEulerAngles = new Vector3 (0,250,0);
		door_anime_prop[3].localEulerAngles = new Vector3 (0,250,0);
		for (int i = 0; i < door_script.Length; i++) {
			door_script[i].enabled = true;
			Frame_script[i].enabled = true;
			GT_script[i].enabled = true;
			lamp_script[i].enabled = true;
			// The ground prop pose is snapshotted here, while the props are still in their start
			// pose, for Active to restore later.
			initial_pos_GT[i] = GT_props[i].localPosition;
			initial_euler_GT[i] = GT_props[i].localEulerAngles;
		}
		// Each door animates from y=250 toward y=100 with two random values, one between 0 and 1
		// and one between 1 and 2, so the four doors move out of step.
		PRIDALIN.Animation2D.DoAnimate(door_anime_prop[0],new Vector3(0,100,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,true,UnityEngine.Random.RandomRange(0.0f,1f),
			curve_1,UnityEngine.Random.RandomRange(1.0f,2f),new Vector3(1,1,1));
		PRIDALIN.Animation2D.DoAnimate(door_anime_prop[1],new Vector3(0,100,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,true,UnityEngine.Random.RandomRange(0.0f,1f),
			curve_1,UnityEngine.Random.RandomRange(1.0f,2f),new Vector3(1,1,1));
		PRIDALIN.Animation2D.DoAnimate(door_anime_prop[2],new Vector3(0,100,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,true,UnityEngine.Random.RandomRange(0.0f,1f),
			curve_1,UnityEngine.Random.RandomRange(1.0f,2f),new Vector3(1,1,1));
		PRIDALIN.Animation2D.DoAnimate(door_anime_prop[3],new Vector3(0,100,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,true,UnityEngine.Random.RandomRange(0.0f,1f),
			curve_1,UnityEngine.Random.RandomRange(1.0f,2f),new Vector3(1,1,1));


		Timer_value = all_ref.score_n_time.GameNo_evening_Time[22].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;	
	
		// The global touch flag is false during play and set true whenever a panel is shown.
		all_ref.MultiTouch.universal_touch_enable_disable = false;

		// The shared counter starts at zero; Update treats a value of 8 as level complete.
		Score_n_timer_Script.counter_prop = 0;
	
	}

	void Update () {

		// Unity reports localEulerAngles in the range 0 to 360, so a prop tilted back to -90 on x
		// reads 270 and passes this check.
		if (GT_props[0].localEulerAngles.x >= 270 && !once_1) {
			once_1 =true;
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations(door_anime_prop[0]);
			door_anime_prop[0].localEulerAngles = new Vector3 (0,-90,0);

		}
		if (GT_props[1].localEulerAngles.x >= 270 && !once_2) {
			once_2 =true;
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations(door_anime_prop[1]);
			door_anime_prop[1].localEulerAngles = new Vector3 (0,-90,0);
		}			
		if (GT_props[2].localEulerAngles.x >= 270 && !once_3) {
			once_3 =true;
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations(door_anime_prop[2]);
			door_anime_prop[2].localEulerAngles = new Vector3 (0,-90,0);
		}				
		if (GT_props[3].localEulerAngles.x >= 270 && !once_4) {
			once_4 =true;
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations(door_anime_prop[3]);
			door_anime_prop[3].localEulerAngles = new Vector3 (0,-90,0);
		}
		// timer display and level fails
		if (!pause_bool) {
			// Mathf.Max clamps at zero: with 0.01 left and a deltaTime of 0.016, the timer shows
			// 0.00 rather than a negative value. The "f2" format rounds 12.3456 to "12.35".
			Timer_value = Mathf.Max (Timer_value - Time.deltaTime, 0f);
			string timer_string = Timer_value.ToString ("f2");
			_Timer.text =timer_string;
			_Timer_Shdw.text =timer_string;
		}


		// Completion is checked before failure, and it sets level_fails_once, so a timeout in the
		// same frame cannot also show the fail panel.
		if (Score_n_timer_Script.counter_prop == 8 && !levels_completes_once) {
			levels_completes_once = true;
			level_fails_once = true;
			// Input stays off until after_levels_completes turns it back on after its half-second
			// wait.
			PRIDALIN.InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			StartCoroutine(after_levels_completes());
			pause_bool = true;
		}
		if (Timer_value <= 0 &&!level_fails_once) {
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
			// Slides the panel to y=0, which shows it; the exit actions send it back to y=-15.
			PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0f,0f,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,
				curve_screen,0.25f,new Vector3(1f,1f,1f));
			if(all_ref.main_screen_script.soundON==true){
				all_ref.MultiTouch.Bow_arrow_audioSource.clip=all_ref.MultiTouch.level_failed_sound; 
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

		// Back Key
		if (PRIDALIN.InputX.GetKeyUp (KeyCode.Escape)) {
			// Escape at ScreenID 5 pauses, at 6 resumes, and at 7 leaves to level select; any
			// other ID is ignored.
			switch (Main_Screen_UI.ScreenID) {
			case 5: // in game
				Action_Pause_IN_Game ();
				break;
			case 6: // pause
				Action_Resume ();
				break;
			case 7: // level completes
				Action_Levels ();
				break;
			}
		}
	}
	/// <summary>
	/// Waits half a second, then plays the completion sound, shows the completion panel, re-enables
	/// touch and input, and may record progress.
	/// </summary>
	IEnumerator after_levels_completes () {
		yield return new WaitForSeconds(0.5f);
		if (all_ref.main_screen_script.soundON==true) {
			all_ref.MultiTouch.Bow_arrow_audioSource.clip=all_ref.MultiTouch.Level_complete_sound; 
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true;
		_level_cmpltd.SetActive (true);
		PRIDALIN.InputX.enabled = true;

		// The saved count rises by one only when terminator_comparator_2 is at least the current
		// count. With comparator 22 and count 22, 23 is stored; with count 23, nothing changes.
		if (Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2) {


			all_ref.evening_levels_select_script.counter_for_level_completion_data_2++;
			PRIDALIN.PlayerPrefsX.SetInt ("Number_of_level_completed_2", all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
			PRIDALIN.PlayerPrefsX.Save ();
		}
		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0f,0f,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,
			curve_screen,0.25f,new Vector3(1f,1f,1f));
	}



	public void Action_Resetter () {
		all_ref.OnOKClicked();
	}

	// After Hitting the retry button
	public void Reset_level_53 () {
		if (all_ref.main_screen_script.soundON) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		DestroyAllObjects();
		Score_n_timer_Script.counter_prop=0;
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0f,-15f,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,
			curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = false;
		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive (false);
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[22].Timer_array[0];

		levels_completes_once = false;
		level_fails_once = false;
		// Invoke refers to Active by name, so renaming that method stops the delayed reset without
		// a compile error.
		Invoke("Active",0.5f);


		all_ref.MultiTouch.universal_touch_enable_disable = false;



	}
	/// <summary>
	/// Restores each ground prop to its snapshot, returns the doors to y=250, clears the door
	/// latches, restarts the door animations, and re-enables the lamps.
	/// </summary>
	public void Active () {
		for (int i = 0; i < door_script.Length; i++) {
			door_script[i].enabled = true;
			Frame_script[i].enabled = true;
			GT_script[i].enabled = true;
			GT_props[i].localPosition = initial_pos_GT[i];
			GT_props[i].localEulerAngles = initial_euler_GT[i];
			PRIDALIN.Animation2D.StopAndRemoveAllAnimations(door_anime_prop[i]);
			door_anime_prop[i].localEulerAngles = new Vector3 (0,250,0);
		}
		once_1 = false;
		once_2=false;
		once_3=false;
		once_4=false;
		PRIDALIN.Animation2D.DoAnimate(door_anime_prop[0],new Vector3(0,100,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,true,UnityEngine.Random.RandomRange(0.0f,1f),
			curve_1,UnityEngine.Random.RandomRange(1.0f,2f),new Vector3(1,1,1));
		PRIDALIN.Animation2D.DoAnimate(door_anime_prop[1],new Vector3(0,100,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,true,UnityEngine.Random.RandomRange(0.0f,1f),
			curve_1,UnityEngine.Random.RandomRange(1.0f,2f),new Vector3(1,1,1));
		PRIDALIN.Animation2D.DoAnimate(door_anime_prop[2],new Vector3(0,100,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,true,UnityEngine.Random.RandomRange(0.0f,1f),
			curve_1,UnityEngine.Random.RandomRange(1.0f,2f),new Vector3(1,1,1));
		PRIDALIN.Animation2D.DoAnimate(door_anime_prop[3],new Vector3(0,100,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,true,UnityEngine.Random.RandomRange(0.0f,1f),
			curve_1,UnityEngine.Random.RandomRange(1.0f,2f),new Vector3(1,1,1));	
		for (int i = 0; i < door_script.Length; i++) {
			lamp_script[i].enabled = true;
			lamp_prop[i].SetActive(true);

		}
	}

	/// <summary>
	/// Removes every object tagged "Arrow" and every child of the four lamp props.
	/// </summary>
	public void DestroyAllObjects() {	

		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
		foreach (GameObject target in gameObjects)
		{
			GameObject.Destroy(target);
		}

		int childCount = lamp_prop[0].transform.childCount;
		// Children are visited from the last index to the first. Destroy only takes effect at the
		// end of the frame, so childCount stays the same while the loop runs.
		for (int i = childCount - 1; i >= 0; i--)
		{
			GameObject.Destroy(lamp_prop[0].transform.GetChild(i).gameObject);
		}	
		childCount = lamp_prop[1].transform.childCount;
		for (int i = childCount - 1; i >= 0; i--)
		{
			GameObject.Destroy(lamp_prop[1].transform.GetChild(i).gameObject);
		}		
		childCount = lamp_prop[2].transform.childCount;
		for (int i = childCount - 1; i >= 0; i--)
		{
			GameObject.Destroy(lamp_prop[2].transform.GetChild(i).gameObject);
		}		
		childCount = lamp_prop[3].transform.childCount;
		for (int i = childCount - 1; i >= 0; i--)
		{
			GameObject.Destroy(lamp_prop[3].transform.GetChild(i).gameObject);
		}
		MT.Instant_arrow ();
	}	

	/// <summary>
	/// Hides the panel, moves the UI camera to x=-50, shows the play-button screen, destroys the
	/// loaded level object and unloads unused assets before enabling the main screen script.
	/// </summary>
	public void Action_Home () {
		if (all_ref.main_screen_script.soundON) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0f,-15f,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,
			curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = false;
		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive (false);
		UIcam.transform.localPosition = new Vector3(-50f,1f,-5f);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.evening_level_23_script.enabled = false;
	}
	// If Level completders/ level fails/level goes to completing screen of session
	public void Action_Levels () {
		// ScreenID 4 is set first, so the Escape switch in Update no longer reacts while the level
		// select is shown.
		Main_Screen_UI.ScreenID = 4; 


		if (all_ref.main_screen_script.soundON) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0f,-15f,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,
			curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = false;
		_pause.SetActive (false);
		_level_cmpltd.SetActive (false);
		_level_Failed.SetActive (false);
		// The camera moves to x=-150, where the evening theme select screen is enabled.
		UIcam.transform.localPosition = new Vector3(-150f,1f,-5f);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive (true);
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.evening_levels_select_script.enabled = true;
		all_ref.evening_level_23_script.enabled = false;


	}

	/// <summary>
	/// Destroys the current level object and unloads assets, then hands off to Action_Level24_2 to
	/// start the next level.
	/// </summary>
	public void Action_Next () {
		if (all_ref.main_screen_script.soundON) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();

		pause_bool = false;
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0f,-15f,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,
			curve_screen,0.25f,new Vector3(1f,1f,1f));


		all_ref.evening_level_23_script.enabled = false;
		all_ref.evening_levels_select_script.Action_Level24_2 ();
		_level_cmpltd.SetActive (false);
	}

	// pause related Action
	public void Action_Resume () {
		// Returning to ScreenID 5 with pause_bool false restarts the countdown and makes Escape
		// pause the game again.
		Main_Screen_UI.ScreenID = 5;
		if (all_ref.main_screen_script.soundON) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0f,-15f,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,
			curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = false;
		_pause.SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	// Pause the Game in Game
	public void Action_Pause_IN_Game () {
		// The pause panel offers resume, retry and levels, with home and next hidden.
		Main_Screen_UI.ScreenID = 6;
		if (all_ref.main_screen_script.soundON) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0f,0f,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,
			curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = true;

		_pause.SetActive (true);
		resume_btn.SetActive(true);
		Resetter_btn.SetActive(true);
		Home_btn.SetActive(false);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;



	}
	public void OnDisable () {		
		// Reset_level_53 runs before the target scripts are disabled, so the panel, timer and
		// latches are cleared whenever the level is turned off.
		Reset_level_53();
		for (int i = 0; i < door_script.Length; i++) {
			door_script[i].enabled = false;
			Frame_script[i].enabled = false;
			GT_script[i].enabled = false;
			lamp_script[i].enabled = false;
		}
		// Deactivates the level object stored at index 22 of levels_Active_inactive.
		all_ref.evening_levels_select_script.levels_Active_inactive[22].SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}
	void OnApplicationPause (bool paused) {
		// When the app is paused before either outcome latch is set, the in-game pause menu opens
		// and InputX is turned back on; after an outcome, or on resume, nothing visible happens.
		if (!paused) {
			paused = true;
		} else if (levels_completes_once ||level_fails_once) {
			paused = true;		
		} else if (!levels_completes_once ||!level_fails_once) {
			Action_Pause_IN_Game ();
			PRIDALIN.InputX.enabled = true;
		}
	}

}
