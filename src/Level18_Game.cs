/*
 * Runs one timed level with four sliding props: on enable it puts them at fixed local positions,
 * starts their motion half a second later and loads the countdown from the shared timing table.
 * Each frame, Update stops a prop's motion once its x rotation passes a threshold, ticks the
 * timer, and ends the round either as a win when Score_n_timer_Script.counter_prop reaches 6 or as
 * a loss when the timer reaches zero. Every menu handler slides the same complete_screen panel in
 * or out and toggles buttons. Main_Screen_UI.ScreenID records which menu the Escape key should act
 * on.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
public class Level18_Game : MonoBehaviour 
{
	public MultiTouch MT;
	public ALl_refernce all_ref;
	public Ballon_Target _1_Ballon_script,_2_Ballon_script;
	public Rope_hang_Target _1_Rope_hang_script,_2_Rope_hang_script;
	public Small_Hitmark_Target _1_small_hit_script,_2_small_hit_script;
	public GameObject _1_Ballon_prop,_2_Ballon_prop;
	public Transform _1_rope_prop,_2_rope_prop;
	public Transform _1_small_hitmark_prop,_2_small_hitmark_prop;
	/// <summary>
	/// Saved start positions that Reset_level_18 restores; OnEnable fills them from the fixed
	/// literals, and OnDisable overwrites them with the positions the props have at that moment.
	/// </summary>
	public Vector3 initial_pos_small_1,initial_pos_small_2,initial_pos_hang_1,initial_pos_hang_2;
	public PRIDALINAnimationCurve _1_rope_prop_curve,_2_rope_prop_curve;
	public PRIDALINAnimationCurve _1_hitmark_curve,_2_hitmark_curve;
	public _Stand_Target[] stand_script;
	/// <summary>
	/// Each flag makes Update stop one prop's animation only once per round; Reset_level_18 clears
	/// all four.
	/// </summary>
	public bool once_1,once_2,once_3,once_4;
	GameObject[] gameObjects;

	public Camera UIcam;
	/// <summary>
	/// Seconds left in the round; Update never lets it drop below zero.
	/// </summary>
	public float Timer_value;
	public TextMesh _Timer,_Timer_Shdw;
	public GameObject _level_cmpltd,_level_Failed,_pause;
	public Transform complete_screen;
	public Vector3 intial_pos_cmplt_screen;
	public GameObject resume_btn,Resetter_btn,Home_btn,levels_btn,next_btn;
	public bool pause_bool;
	public PRIDALINAnimationCurve curve_screen;
	/// <summary>
	/// Whichever outcome fires first sets both flags, so a round ends as a win or a loss but never
	/// both, until Reset_level_18 clears them.
	/// </summary>
	public bool levels_completes_once,level_fails_once;

	public static Level18_Game InstanceLevel1_18;
	void Awake()
	{
		// Static handle to the most recently awakened instance.
		InstanceLevel1_18=this;
	}
	void OnEnable()
	{
		ALl_refernce.LevelNum=18;
		Animation2D.CacheAnimation2D(20);
		_1_Ballon_script.enabled=true;
		_2_Ballon_script.enabled=true;
		_1_Rope_hang_script.enabled=true;
		_2_Rope_hang_script.enabled=true;
		_1_small_hit_script.enabled=true;
		_2_small_hit_script.enabled=true;

		Animation2D.StopAndRemoveAllAnimations(_1_rope_prop);
		Animation2D.StopAndRemoveAllAnimations(_2_rope_prop);
		Animation2D.StopAndRemoveAllAnimations(_1_small_hitmark_prop);
		Animation2D.StopAndRemoveAllAnimations(_2_small_hitmark_prop);

		// These start positions are repeated in Reset_level_18, so a change here must be made
		// there too.
		_1_small_hitmark_prop.localPosition=new Vector3(-1.009331f,0.3073692f,-2.491023f);
		_2_small_hitmark_prop.localPosition=new Vector3(-0.7867563f,0.2907333f,-1.516902f);
		_1_rope_prop.localPosition=new Vector3(5.67755f,0.2979401f,-2.499547f);
		_2_rope_prop.localPosition=new Vector3(5.637016f,0.2979403f,-1.557613f);

		// Captured right after the literals above, so a first reset returns the props to exactly
		// these positions.
		initial_pos_small_1=_1_small_hitmark_prop.localPosition;
		initial_pos_small_2=_2_small_hitmark_prop.localPosition;
		initial_pos_hang_1=_1_rope_prop.localPosition;
		initial_pos_hang_2=_2_rope_prop.localPosition;

		_1_rope_prop.localEulerAngles=new Vector3(0,180,0);
		_2_rope_prop.localEulerAngles=new Vector3(0,180,0);
		_1_small_hitmark_prop.localEulerAngles=new Vector3(0,180,0);
		_2_small_hitmark_prop.localEulerAngles=new Vector3(0,180,0);
		// The props start moving 0.5 s after enable; Reset_level_18 restarts them after 0.25 s.
		Invoke("time_please",0.5f);

		for(int i=0;i<stand_script.Length;i++) 
		{
			stand_script[i].enabled=true;
		}

		// The same table entry is read again in Reset_level_18, so both places must agree.
		Timer_value=all_ref.score_n_time.GameNo_morning_Time[17].Timer_array[0];
		intial_pos_cmplt_screen=complete_screen.localPosition;

		all_ref.MultiTouch.universal_touch_enable_disable=false;
		// counter_prop is static and shared, so it is zeroed here to keep a count left over from
		// an earlier round from ending this one early.
		Score_n_timer_Script.counter_prop=0;
	}

	void time_please()
	{
		// Each call draws fresh random values in 0–1 and 5–7 and passes them to Animation2D for
		// that prop.
		Animation2D.DoAnimate(_1_rope_prop,new Vector3(-1.038311f,0.2979401f,-2.499548f),Animation2D.AnimationMode.LocalPosition,true,Random.Range(0.0F,1.0F) , _1_rope_prop_curve, Random.Range(5.0F, 7.0F) , new Vector3(1.0f, 1.0f, 1.0f));
		Animation2D.DoAnimate(_2_rope_prop,new Vector3(-0.7501712f,0.2979403f,-1.557614f),Animation2D.AnimationMode.LocalPosition,true,Random.Range(0.0F,1.0F) , _2_rope_prop_curve, Random.Range(5.0F, 7.0F) , new Vector3(1.0f, 1.0f, 1.0f));
		Animation2D.DoAnimate(_1_small_hitmark_prop,new Vector3(5.647031f,0.3073694f,-2.491025f),Animation2D.AnimationMode.LocalPosition,true,Random.Range(0.0F,1.0F) , _1_hitmark_curve, Random.Range(5.0F, 7.0F) , new Vector3(1.0f, 1.0f, 1.0f));
		Animation2D.DoAnimate(_2_small_hitmark_prop,new Vector3(5.888556f,0.2907335f,-1.516905f),Animation2D.AnimationMode.LocalPosition,true,Random.Range(0.0F,1.0F) , _2_hitmark_curve, Random.Range(5.0F, 7.0F) , new Vector3(1.0f, 1.0f, 1.0f));
	}
	void Update()
	{
		// Unity reports localEulerAngles.x in the range 0–360, so the ropes stop for any angle
		// from 90 up and the hit marks for any angle from 270 up.
		if(_1_rope_prop.localEulerAngles.x>=90 && once_1==false)
		{
			once_1=true;
			Animation2D.StopAndRemoveAllAnimations(_1_rope_prop);
		}
		if(_2_rope_prop.localEulerAngles.x>=90 && once_2==false)
		{
			once_2=true;
			Animation2D.StopAndRemoveAllAnimations(_2_rope_prop);
		}
		if(_1_small_hitmark_prop.localEulerAngles.x>=270 && once_3==false)
		{
			once_3=true;
			Animation2D.StopAndRemoveAllAnimations(_1_small_hitmark_prop);
		}
		if(_2_small_hitmark_prop.localEulerAngles.x>=270 && once_4==false)
		{
			once_4=true;
			Animation2D.StopAndRemoveAllAnimations(_2_small_hitmark_prop);
		}

//		Timer & Score 
		if(pause_bool==false)
		{
			// With Timer_value 0.01 and a deltaTime of 0.016, the result is clamped to 0 rather
			// than −0.006; "f2" then renders 12.3456 as "12.35".
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string floatVal = Timer_value.ToString("f2");
			_Timer.text=floatVal;
			_Timer_Shdw.text=floatVal;
		}

		// Setting level_fails_once here keeps a win in the timer's final frame from also showing
		// the fail screen.
		if(Score_n_timer_Script.counter_prop==6 && levels_completes_once==false)
		{
			levels_completes_once=true;
			level_fails_once=true;

			// Input stays off until after_levels_completes turns it back on 0.5 s later.
			InputX.enabled=false;
			Main_Screen_UI.ScreenID=7;
			StartCoroutine(after_levels_completes());
			pause_bool=true;
		}
		if(Timer_value<=0 && level_fails_once==false)
		{
			pause_bool=true;
			Timer_value=0;
			level_fails_once=true;
			levels_completes_once=true;

			_level_Failed.SetActive(true);
			// Moving complete_screen to y 0 brings the panel into view; the hide handlers send it
			// to y −15.
			Animation2D.DoAnimate(complete_screen,new Vector3(0,0,-2.5f),Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
			if(all_ref.main_screen_script.soundON==true)
			{
				all_ref.MultiTouch.Bow_arrow_audioSource.clip=all_ref.MultiTouch.level_failed_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play();
			}
			Main_Screen_UI.ScreenID=7;
			resume_btn.SetActive(false);
			Resetter_btn.SetActive(true);
			Home_btn.SetActive(true);
			levels_btn.SetActive(true);
			next_btn.SetActive(false);

			all_ref.MultiTouch.universal_touch_enable_disable=true;
		}
		// Escape is read from ScreenID: 5 is set by resume, 6 by pause and 7 by both round
		// endings, so Escape pauses, resumes or leaves to the levels menu in turn.
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			if(Main_Screen_UI.ScreenID==5)
			{
				Action_Pause_IN_Game();
			}
			else if(Main_Screen_UI.ScreenID==6)
			{
				Action_Resume();
			}
			else if(Main_Screen_UI.ScreenID==7)
			{
				Action_Levels();
			}
		}
	}
	IEnumerator after_levels_completes()
	{
		
		// Completion sound, input and panel are held back half a second after the final count is
		// reached.
		yield return new WaitForSeconds(0.5f);

		if(all_ref.main_screen_script.soundON==true)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip=all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		all_ref.MultiTouch.universal_touch_enable_disable=true;
		_level_cmpltd.SetActive(true);
		InputX.enabled=true;

		// Progress only advances when this level is at or past the stored counter: a stored value
		// of 5 with a comparator of 5 becomes 6 and is saved, while replaying with a comparator of
		// 3 leaves it at 5.
		if(Morning_Levels.terminator_comparator_1>=all_ref.morning_levels_select_script.counter_for_level_completion_data)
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
		Animation2D.DoAnimate(complete_screen,new Vector3(0,0,-2.5f),Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));

	}
	public void Action_Resetter()
	{
		// Resetting is routed through all_ref.OnOKClicked rather than calling Reset_level_18
		// directly.
		all_ref.OnOKClicked();
	}
	/// <summary>
	/// Restores the round to its starting state: stops prop motion, repositions the props, removes
	/// arrows and balloon children, zeroes the count, hides every panel, clears the flags and
	/// reloads the timer.
	/// </summary>
	public void Reset_level_18()
	{
		if(all_ref.main_screen_script.soundON==true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.StopAndRemoveAllAnimations(_1_rope_prop);
		Animation2D.StopAndRemoveAllAnimations(_2_rope_prop);
		Animation2D.StopAndRemoveAllAnimations(_1_small_hitmark_prop);
		Animation2D.StopAndRemoveAllAnimations(_2_small_hitmark_prop);

		_1_small_hitmark_prop.localPosition=new Vector3(-1.009331f,0.3073692f,-2.491023f);
		_2_small_hitmark_prop.localPosition=new Vector3(-0.7867563f,0.2907333f,-1.516902f);
		_1_rope_prop.localPosition=new Vector3(5.67755f,0.2979401f,-2.499547f);
		_2_rope_prop.localPosition=new Vector3(5.637016f,0.2979403f,-1.557613f);

		_1_rope_prop.localEulerAngles=new Vector3(0,180,0);
		_2_rope_prop.localEulerAngles=new Vector3(0,180,0);
		_1_small_hitmark_prop.localEulerAngles=new Vector3(0,180,0);
		_2_small_hitmark_prop.localEulerAngles=new Vector3(0,180,0);

		// These saved positions replace the literal ones set just above, so after OnDisable has
		// recaptured them, this is where the props end up.
		_1_rope_prop.localPosition=initial_pos_hang_1;
		_2_rope_prop.localPosition=initial_pos_hang_2;
		_1_small_hitmark_prop.localPosition=initial_pos_small_1;
		_2_small_hitmark_prop.localPosition=initial_pos_small_2;


		DestroyAllObjects();
		Score_n_timer_Script.counter_prop=0;

		// Sliding complete_screen to y −15 hides whichever panel was showing.
		Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		pause_bool=false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		once_1=false;
		once_2=false;
		once_3=false;
		once_4=false;
		Timer_value=all_ref.score_n_time.GameNo_morning_Time[17].Timer_array[0];
		levels_completes_once=false;
		level_fails_once=false;

		// Balloons and their scripts come back after 1 s, and prop motion restarts after 0.25 s.
		Invoke("Active",1.0f);
		Invoke("time_please",0.25f);

		all_ref.MultiTouch.universal_touch_enable_disable=false;
	}
	/// <summary>
	/// Re-shows both balloon props and enables all six target scripts.
	/// </summary>
	public void Active()
	{
		_1_Ballon_prop.SetActive(true);
		_2_Ballon_prop.SetActive(true);
		_1_Ballon_script.enabled=true;
		_2_Ballon_script.enabled=true;
		_1_Rope_hang_script.enabled=true;
		_2_Rope_hang_script.enabled=true;
		_1_small_hit_script.enabled=true;
		_2_small_hit_script.enabled=true;
	}

	void DestroyAllObjects()
	{
		// Every object tagged "Arrow" in the scene is destroyed, not only the ones belonging to
		// this level.
		GameObject[] tmpObjects = GameObject.FindGameObjectsWithTag("Arrow");
		foreach(GameObject tmpObject in tmpObjects)
		{
			Destroy(tmpObject);
		}

		var count = _1_Ballon_prop.transform.childCount;

		// Children are destroyed from the last index down to 0, so every child of each balloon
		// prop is removed.
		for (var i = count-1; i>=0; i--)
		{
			Destroy(_1_Ballon_prop.transform.GetChild(i).gameObject);
		}
		count=_2_Ballon_prop.transform.childCount;

		for (var i = count-1; i>=0; i--)
		{
			Destroy(_2_Ballon_prop.transform.GetChild(i).gameObject);
		}
		MT.Instant_arrow();
	}


	/// <summary>
	/// Leaves for the main screen: hides all panels, moves the UI camera, shows the play-button
	/// screen, destroys the loaded level object, re-enables the main screen script and disables
	/// morning_level_18_script.
	/// </summary>
	public void Action_Home()
	{
		if(all_ref.main_screen_script.soundON==true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		pause_bool=false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);

		// The camera's x position chooses the menu in view: −50 here, −100 in Action_Levels.
		UIcam.transform.localPosition=new Vector3(-50,1.0f,-5f);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);

		Destroy(all_ref.morning_levels_select_script.Level_1);
		// Unloading runs after the Destroy call above so that the level's assets are no longer
		// referenced.
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled=true;
		all_ref.morning_level_18_script.enabled=false;
	}

	/// <summary>
	/// Same teardown as Action_Home, but it shows the theme-select screen, enables the
	/// levels-select script and sets ScreenID to 4.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID=4;
		if(all_ref.main_screen_script.soundON==true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		pause_bool=false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);

		UIcam.transform.localPosition=new Vector3(-100,1.0f,-5f);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);

		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();

		all_ref.morning_levels_select_script.enabled=true;
		all_ref.morning_level_18_script.enabled=false;
	}
	public void Action_Next()
	{
		if(all_ref.main_screen_script.soundON==true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		// The current level object is destroyed before Action_Level19_1 is asked to start the next
		// one.
		Destroy(all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		pause_bool=false;
		Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		all_ref.morning_level_18_script.enabled=false;
		all_ref.morning_levels_select_script.Action_Level19_1();
		_level_cmpltd.SetActive(false);
	}
	/// <summary>
	/// Hides the pause panel, restarts the timer and sets ScreenID 5 so Escape pauses again.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID=5;
		if(all_ref.main_screen_script.soundON==true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		pause_bool=false;
		_pause.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable=false;
	}
	/// <summary>
	/// Stops the timer, shows the pause panel with resume, reset and levels buttons but no home or
	/// next, and sets ScreenID 6.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID=6;
		if(all_ref.main_screen_script.soundON==true)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen,new Vector3(0,0,-2.5f),Animation2D.AnimationMode.LocalPosition,false,0,curve_screen,0.25f,new Vector3(1,1,1));
		pause_bool=true;
		_pause.SetActive(true);
		resume_btn.SetActive(true);
		Resetter_btn.SetActive(true);
		Home_btn.SetActive(false);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable=true;
	}

	void OnDisable()
	{
		// Resetting first means the positions recaptured below are the ones the props have just
		// after the reset.
		Reset_level_18();
		_1_Ballon_script.enabled=false;
		_2_Ballon_script.enabled=false;
		_1_Rope_hang_script.enabled=false;
		_2_Rope_hang_script.enabled=false;
		_1_small_hit_script.enabled=false;
		_2_small_hit_script.enabled=false;

		Animation2D.StopAndRemoveAllAnimations(_1_rope_prop);
		Animation2D.StopAndRemoveAllAnimations(_2_rope_prop);
		Animation2D.StopAndRemoveAllAnimations(_1_small_hitmark_prop);
		Animation2D.StopAndRemoveAllAnimations(_2_small_hitmark_prop);
		initial_pos_small_1=_1_small_hitmark_prop.localPosition;
		initial_pos_small_2=_2_small_hitmark_prop.localPosition;
		initial_pos_hang_1=_1_rope_prop.localPosition;
		initial_pos_hang_2=_2_rope_prop.localPosition;
		_1_rope_prop.localEulerAngles=new Vector3(0,180,0);
		_2_rope_prop.localEulerAngles=new Vector3(0,180,0);
		_1_small_hitmark_prop.localEulerAngles=new Vector3(0,180,0);
		_2_small_hitmark_prop.localEulerAngles=new Vector3(0,180,0);


		for(int i=0;i<stand_script.Length;i++) 
		{
			stand_script[i].enabled=false;
		}

		// Hides entry 17 of levels_Active_inactive when the level is disabled.
		all_ref.morning_levels_select_script.levels_Active_inactive[17].SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable=true;
	}

	/// <summary>
	/// Only the change into the background matters: if the round has not ended, the pause menu
	/// opens and input is turned on so it can be used on return.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(paused==false)
		{
			paused=true;
		}
		else
		{
			if(levels_completes_once==false && level_fails_once==false)
			{
				Action_Pause_IN_Game();
				InputX.enabled=true;
			}
		}
	}
}
