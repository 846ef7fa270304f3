/*
 * Runs one timed target level made of ten moving targets in two rows of five. When the component
 * is enabled, it records each target's starting pose and starts a looping rotation on each one.
 * Update then counts the timer down and stops a target's animation the first time something is
 * parented under it. The level is won when the shared counter Score_n_timer_Script.counter_prop
 * reaches 10 and lost when the timer reaches zero. Either outcome latches both outcome flags,
 * freezes the timer through pause_bool and slides complete_screen into view. Button handlers
 * pause, resume, reset or leave the level, and OnDisable calls Reset_level_60 and puts every
 * target back to its recorded pose.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level30_Game2 : MonoBehaviour {
	
	public MultiTouch MT;
	public ALl_refernce all_ref;

	/// <summary>
	/// The loops index hitmark_2_script, both prop arrays and the four initial_* arrays by
	/// hitmark_1_script.Length, so each must be at least that long; the animation calls also use
	/// indices 0 to 4 directly.
	/// </summary>
	public Small_Hitmark_Target[] hitmark_1_script;
	public  Small_Hitmark_Target[] hitmark_2_script;

	public Frame_Door_Target _1_frame_script;
	public Frame_Door_Target _2_frame_script;
	
	public Transform[] hitmark_1_prop;
	public Transform[] hitmark_2_prop;
	/// <summary>
	/// These pose arrays are filled in OnEnable from the props' current local pose and written back
	/// in Active and OnDisable.
	/// </summary>
	public Vector3[] initial_1_hitmark_pos;
	public Vector3[] initial_2_hitmark_pos;
	public Vector3[] initial_1_hitmark_euler;
	public Vector3[] initial_2_hitmark_euler;
	/// <summary>
	/// Holds ten latch flags: entries 0–4 cover hitmark_1_prop and entries 5–9 cover
	/// hitmark_2_prop. They ensure each target's animations are stopped at most once per round, and
	/// Active clears them.
	/// </summary>
	public bool[] once;
	public PRIDALINAnimationCurve Curve_1_1;
	public PRIDALINAnimationCurve Curve_1_2;
	public PRIDALINAnimationCurve Curve_1_3;
	public PRIDALINAnimationCurve Curve_1_4;
	public PRIDALINAnimationCurve Curve_1_5;
	public PRIDALINAnimationCurve Curve_2_1;
	public PRIDALINAnimationCurve Curve_2_2;
	public PRIDALINAnimationCurve Curve_2_3;
	public PRIDALINAnimationCurve Curve_2_4;
	public PRIDALINAnimationCurve Curve_2_5;
	
	/// <summary>
	/// Holds only the result of the latest tag search in DestroyAllObjects.
	/// </summary>
	GameObject[] gameObjects ;
	
	public Camera UIcam;


	/// <summary>
	/// Seconds left in the round. It is loaded from Timer_array[0] of GameNo_evening_Time[29],
	/// counted down in Update and never allowed below zero.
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
	/// While this is true, Update leaves the timer untouched. Pause, win and loss set it, and
	/// resume, reset and the navigation handlers clear it.
	/// </summary>
	public bool pause_bool;
	public PRIDALINAnimationCurve curve_screen;
	
	/// <summary>
	/// Each outcome sets both of these flags, so after a win the loss branch cannot fire, and the
	/// reverse also holds. Only Reset_level_60 clears them, and OnApplicationPause reads them.
	/// </summary>
	public bool levels_completes_once;
	public bool level_fails_once;

	/// <summary>
	/// Awake points this at the most recent instance to wake, giving other scripts static access to
	/// it.
	/// </summary>
	public static Level30_Game2 InstanceLevel2_30;
	void Awake()
	{
		InstanceLevel2_30 = this;
	}
	void OnEnable()
	{
		ALl_refernce.LevelNum = 60;
		// Poses are captured on every enable before any animation starts, so Active and OnDisable
		// restore the pose the targets had before they began rotating.
		for (int i = 0; i < hitmark_1_script.Length; i++)
		{
			hitmark_1_script[i].enabled = true;
			hitmark_2_script[i].enabled = true;
			initial_1_hitmark_pos[i] = hitmark_1_prop[i].localPosition;
			initial_1_hitmark_euler[i] = hitmark_1_prop[i].localEulerAngles;
			initial_2_hitmark_pos[i] = hitmark_2_prop[i].localPosition;
			initial_2_hitmark_euler[i] = hitmark_2_prop[i].localEulerAngles;
		}

		_1_frame_script.enabled = true;
		_2_frame_script.enabled = true;
		
		// Each target gets its own curve and an Euler-angle goal. Two arguments are drawn at
		// random on every call, one in [0, 1] and one in [1.5, 2], so the targets move out of
		// step. The call for hitmark_1_prop[4] passes a fixed 0 where the others draw the first
		// value.
		Animation2D.DoAnimate(hitmark_1_prop[0], new Vector3(0f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_1_1, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_1_prop[1], new Vector3(0f, 0f, 90), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_1_2, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_1_prop[2], new Vector3(0f, 0f, 90), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_1_3, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_1_prop[3], new Vector3(0f, 0f, 270), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_1_4, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_1_prop[4], new Vector3(0f, 0f, 270), Animation2D.AnimationMode.LocalEulerAngles, true, 0f, Curve_1_5, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		
		Animation2D.DoAnimate(hitmark_2_prop[0], new Vector3(0f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_1, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_2_prop[1], new Vector3(0f, 0f, 90), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_2, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_2_prop[2], new Vector3(0f, 0f, 90), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_3, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_2_prop[3], new Vector3(0f, 0f, 270), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_4, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_2_prop[4], new Vector3(0f, 0f, 270), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_5, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));

		// The same Timer_array entry is read again in Reset_level_60, so a reset restores the same
		// starting time.
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[29].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		// This is false during play and set to true whenever a win, loss or pause screen is shown.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// Zeroes the shared counter that the win check compares with 10, so counts from an earlier
		// visit do not carry over.
		Score_n_timer_Script.counter_prop = 0;
	}
	
	void Update()
	{
		// The first frame a target has at least one child, its animations are stopped and its
		// latch is set, so the stop is not repeated on later frames. The same pattern runs for all
		// ten targets.
		if(hitmark_1_prop[0].childCount >= 1 && ! once[0])
		{
			once[0] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_1_prop[0]);
		}
		if(hitmark_1_prop[1].childCount >= 1 && ! once[1])
		{
			once[1] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_1_prop[1]);
		}
		if(hitmark_1_prop[2].childCount >= 1 && ! once[2])
		{
			once[2] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_1_prop[2]);
		}
		if(hitmark_1_prop[3].childCount >= 1 && ! once[3])
		{
			once[3] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_1_prop[3]);
		}
		if(hitmark_1_prop[4].childCount >= 1 && ! once[4])
		{
			once[4] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_1_prop[4]);
		}

		if(hitmark_2_prop[0].childCount >= 1 && ! once[5])
		{
			once[5] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_2_prop[0]);
		}
		if(hitmark_2_prop[1].childCount >= 1 && ! once[6])
		{
			once[6] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_2_prop[1]);
		}
		if(hitmark_2_prop[2].childCount >= 1 && ! once[7])
		{
			once[7] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_2_prop[2]);
		}
		if(hitmark_2_prop[3].childCount >= 1 && ! once[8])
		{
			once[8] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_2_prop[3]);
		}
		if(hitmark_2_prop[4].childCount >= 1 && ! once[9])
		{
			once[9] = true;
			Animation2D.StopAndRemoveAllAnimations(hitmark_2_prop[4]);
		}
		
		// The timer string is formatted with two decimals. For example, at about 60 fps deltaTime
		// is about 0.0167, so 5.00 becomes 4.98 after one frame, and Mathf.Max keeps the display
		// from going below 0.00.
		if(! pause_bool )
		{
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string timer_string = Timer_value.ToString("f2");
			_Timer.text = timer_string;
			_Timer_Shdw.text = timer_string;
		}
		// The win test needs exactly 10 and runs before the loss test. If the count reaches 10 on
		// the frame the timer hits zero, the win sets level_fails_once first, so the loss branch
		// is skipped.
		if(Score_n_timer_Script.counter_prop == 10 && !levels_completes_once)
		{
			levels_completes_once = true;
			level_fails_once = true;
			// InputX stays off during the half-second wait in after_levels_completes, which turns
			// it back on.
			InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			StartCoroutine(after_levels_completes());
			pause_bool = true;
		}
		
		// The loss branch shows the failed overlay and complete_screen. It offers reset, home and
		// levels but hides resume and next, and plays the failed sound only when sound is on.
		if(Timer_value <= 0f && ! level_fails_once)
		{
			pause_bool = true;
			Timer_value = 0f;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
			// Slides complete_screen to local (0, 0, -2.5). The navigation handlers send it back
			// to (0, -15, -2.5).
			Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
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
		
		// Escape acts according to the screen shown: ScreenID 5 (set by resume) pauses, 6 (set by
		// pause) resumes, and 7 (set on win or loss) goes to level select. Any other ID is
		// ignored.
		if (InputX.GetKeyUp(KeyCode.Escape))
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
	/// Waits half a second after the win before playing the sound, showing the completed overlay
	/// and home and levels buttons, saving progress and sliding the screen in.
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
		// Progress is saved only when Evening_Levels.terminator_comparator_2 is at least the
		// stored count; the count is then increased by one and saved. For example, comparator 3
		// with count 3 stores 4, while replaying with count 4 saves nothing.
		if(Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2)
		{
			all_ref.evening_levels_select_script.counter_for_level_completion_data_2 ++;
			PlayerPrefsX.SetInt("Number_of_level_completed_2",all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
			PlayerPrefsX.Save();
		}
		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
		Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
	}

	public void Action_Resetter()
	{
		all_ref.OnOKClicked();
	}

	/// <summary>
	/// Returns the level to its starting state: it removes arrows, zeroes the counter, hides every
	/// overlay, restores the timer and clears both outcome latches. Target poses and animations are
	/// restored half a second later by Active. OnDisable also calls this method.
	/// </summary>
	public void Reset_level_60()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[29].Timer_array[0];
		levels_completes_once = false;
		level_fails_once = false;
		// Invoke finds Active by its name as a string, so renaming that method breaks this call
		// without a compile error.
		Invoke("Active",.5f);
		
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	
	/// <summary>
	/// Stops each target's running animations before restoring its recorded pose, so an old loop
	/// cannot overwrite the pose. It then clears the once latches so Update can stop the new loops,
	/// and restarts all ten animations with the same arguments as OnEnable.
	/// </summary>
	public  void Active()
	{
		for (int i = 0; i < hitmark_1_script.Length; i++)
		{
			hitmark_1_script[i].enabled = true;
			hitmark_2_script[i].enabled = true;
			
			Animation2D.StopAndRemoveAllAnimations(hitmark_1_prop[i]);
			Animation2D.StopAndRemoveAllAnimations(hitmark_2_prop[i]);
			hitmark_1_prop[i].localPosition = initial_1_hitmark_pos[i];
			hitmark_1_prop[i].localEulerAngles = initial_1_hitmark_euler[i];
			hitmark_2_prop[i].localPosition = initial_2_hitmark_pos[i];
			hitmark_2_prop[i].localEulerAngles = initial_2_hitmark_euler[i];
		}
		System.Array.Clear(once, 0, once.Length);
		Animation2D.DoAnimate(hitmark_1_prop[0], new Vector3(0f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_1_1, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_1_prop[1], new Vector3(0f, 0f, 90), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_1_2, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_1_prop[2], new Vector3(0f, 0f, 90), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_1_3, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_1_prop[3], new Vector3(0f, 0f, 270), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_1_4, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_1_prop[4], new Vector3(0f, 0f, 270), Animation2D.AnimationMode.LocalEulerAngles, true, 0f, Curve_1_5, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		
		Animation2D.DoAnimate(hitmark_2_prop[0], new Vector3(0f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_1, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_2_prop[1], new Vector3(0f, 0f, 90), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_2, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_2_prop[2], new Vector3(0f, 0f, 90), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_3, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_2_prop[3], new Vector3(0f, 0f, 270), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_4, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
		Animation2D.DoAnimate(hitmark_2_prop[4], new Vector3(0f, 0f, 270), Animation2D.AnimationMode.LocalEulerAngles, true, Random.Range(0f, 1f), Curve_2_5, Random.Range(1.5f, 2f), new Vector3(1, 1, 1));
	}
	
	private void DestroyAllObjects()
	{
		// Destroys every object tagged "Arrow" and then calls MT.Instant_arrow. Unity defers
		// Destroy to the end of the frame, so the arrows still exist while Instant_arrow runs.
		gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
		foreach (GameObject target in gameObjects)
		{
			Destroy(target);
		}
		MT.Instant_arrow();
	}

	/// <summary>
	/// Hides the overlays and moves the UI camera to (-50, 1, -5) to show the play-button screen.
	/// It destroys Level_1, unloads unused assets, enables main_screen_script and disables
	/// evening_level_30_script.
	/// </summary>
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-50, 1, -5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.evening_level_30_script.enabled = false;
	}
	/// <summary>
	/// Works like Action_Home but sets ScreenID to 4, moves the camera to (-150, 1, -5), shows the
	/// evening theme select screen and re-enables the level select script.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-150, 1, -5);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.evening_levels_select_script.enabled = true;
		all_ref.evening_level_30_script.enabled = false;
	}
	/// <summary>
	/// Destroys Level_1 and slides the screen away, then calls Action_Levels. That call also plays
	/// the button sound, destroys Level_1, unloads assets and slides the screen, so the player ends
	/// on level select.
	/// </summary>
	public void Action_Next()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		pause_bool = false;
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		Action_Levels();
		_level_cmpltd.SetActive(false);
	}
	/// <summary>
	/// Sets ScreenID 5 so Escape pauses next time, hides the pause overlay and sets
	/// universal_touch_enable_disable back to false.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
		pause_bool = false;
		_pause.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	/// <summary>
	/// Sets ScreenID 6 so Escape resumes next time. It shows the resume, reset and levels buttons
	/// but hides home and next, and sets pause_bool so the timer stops.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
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
	/// Calls Reset_level_60 first, which clears the round state and schedules Active. It then turns
	/// off both frame scripts and all target scripts, and puts every target back to its recorded
	/// pose at once.
	/// </summary>
	public void OnDisable()
	{
		Reset_level_60();
		_1_frame_script.enabled = false;
		_2_frame_script.enabled = false;
		for (int i = 0; i < hitmark_1_script.Length; i++)
		{
			hitmark_1_script[i].enabled = false;
			hitmark_2_script[i].enabled = false;
			
			Animation2D.StopAndRemoveAllAnimations(hitmark_1_prop[i]);
			Animation2D.StopAndRemoveAllAnimations(hitmark_2_prop[i]);
			hitmark_1_prop[i].localPosition = initial_1_hitmark_pos[i];
			hitmark_1_prop[i].localEulerAngles = initial_1_hitmark_euler[i];
			hitmark_2_prop[i].localPosition = initial_2_hitmark_pos[i];
			hitmark_2_prop[i].localEulerAngles = initial_2_hitmark_euler[i];
		}
		// Hides entry 29 of levels_Active_inactive and sets universal_touch_enable_disable back to
		// true.
		all_ref.evening_levels_select_script.levels_Active_inactive[29].SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}

	/// <summary>
	/// Returning to the foreground changes nothing. Going to the background while neither outcome
	/// is latched opens the pause menu and turns InputX back on; after a win or loss it does
	/// nothing.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(! paused)
		{
			paused = true;
		}
		else if(levels_completes_once || level_fails_once)
		{
			paused = true;
		}
		else if(!levels_completes_once || !level_fails_once)
		{
			Action_Pause_IN_Game();
			InputX.enabled = true;
		}
	}
}
