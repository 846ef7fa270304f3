using UnityEngine;
using System.Collections;
using PRIDALIN;

/// <summary>
/// Drives one evening-theme pot level. Each run ends once, either by completion (counter_prop
/// reaches 10) or by failure (timer reaches 0). Reset_level_56 re-arms both.
/// </summary>
public class Level26_Game2 : MonoBehaviour 
{
	public MultiTouch MT;
	public ALl_refernce all_ref;

	// Declaring Pots controller
	public Pot_Target [] Pot_script;

	// Declaring Stand controller
	public _Stand_Target [] stand_target;

	// Declaring Door Controller
	public Door_Target door_script;

	// Declaring pots
	public GameObject [] Pots;

	// Declaring door
	public Transform door_;

	// Storing door initial position
	public Vector3 intial_door_pos;

	// Animation Curves
	public PRIDALINAnimationCurve Curve_1;


	private GameObject[] gameObjects;

	//** Camera Type
	public Camera  UIcam;

	//** For timer
	public float Timer_value;			/// It is the current time

	//** For displaying Timer on screen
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

	// ANimation curves
	public PRIDALINAnimationCurve curve_screen;

	public bool levels_completes_once;
	public bool level_fails_once;

	// Level's static instance
	public static Level26_Game2 InstanceLevel2_26 = null;

	void Awake()
	{
		// Awake assigns this on every instance, so when there are several, the last one awoken is
		// the one the static points to.
		InstanceLevel2_26 = this;
	}

	
	void OnEnable()
	{
		// Everything here reruns each time the script is enabled. Timer and level-button data for
		// this level are read from slot 25 of the evening tables.
		ALl_refernce.LevelNum = 56;
		
		for( int i = 0; i < Pot_script.Length; i++)
		{
			Pot_script[i].enabled = true;
		}

		for( int i = 0; i < stand_target.Length; i++)
		{
			stand_target[i].enabled = true;
		}

		// Storing initial position of rotator door
		intial_door_pos = door_.localPosition;
		
		// Rotating rotator doors
		door_script.enabled = true;
		// The start position is stored just above, before this animation moves the door.
		// Reset_level_56 and OnDisable return the door to that stored spot. The door heads to
		// local x -1.5 over 2 seconds and keeps its y and z.
		Animation2D.DoAnimate(door_, new Vector3(-1.5f,door_.localPosition.y,door_.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, Curve_1, 2f, Vector3.one);

		// Displaying timer values at first 
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[25].Timer_array[0];


		// Complete screen
		intial_pos_cmplt_screen = complete_screen.localPosition;

		// making input false
		all_ref.MultiTouch.universal_touch_enable_disable = false;

		// Starts the hit count from zero so the completion check cannot fire on leftovers from a
		// previous run.
		Score_n_timer_Script.counter_prop = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While pause_bool is set, the countdown and its display freeze. The clamp below keeps the
		// value at 0 or above.
		if(!pause_bool)
		{	
			/// Timer
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);

			/// Trim to 5 digit
			string time = Timer_value.ToString("f2");
			// "f2" gives two decimals, for example 7.456 becomes "7.46". The text and its shadow
			// always get the same string.
			_Timer.text = time;       // defining as string type for displaying the value to Timer text
			_Timer_Shdw.text = time;	

		}

		// If Target game object hitted by arrow
		if(Score_n_timer_Script.counter_prop == 10 && !levels_completes_once)
		{
			// Both once-flags are set so this block and the failure block run only once until
			// Reset_level_56 clears them. This check runs first, so a frame where the count hits
			// 10 and the timer hits 0 counts as a completion.
			levels_completes_once = true;

			level_fails_once = true;

			// Input stays off during the 0.5 s delay. after_levels_completes turns it back on.
			InputX.enabled = false;

			// ScreenID 7 makes Escape lead to Action_Levels.
			Main_Screen_UI.ScreenID = 7;
			
			StartCoroutine(after_levels_completes());

			pause_bool = true;

		}

		// The timer is clamped at 0, so this is reached on the first frame it runs out, unless
		// completion already set level_fails_once.
		if(Timer_value <= 0 && !level_fails_once)
		{
			
			pause_bool = true;

			Timer_value = 0f;

			level_fails_once = true;

			levels_completes_once = true;
			
			// Active Level failed
			_level_Failed.SetActive(true);
			
			// bring in complete screen
			Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, Vector3.one);

			if(all_ref.main_screen_script.soundON)
			{
				// Play Level fails sound
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                
				// Play sound
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();
			}

			Main_Screen_UI.ScreenID = 7;

			resume_btn.SetActive(false);
		
			Resetter_btn.SetActive(true);

			Home_btn.SetActive(true);

			levels_btn.SetActive(true);

			next_btn.SetActive(false);
	
			// Whenever an end or pause overlay is shown this is set true, and it goes back to
			// false while play runs.
			all_ref.MultiTouch.universal_touch_enable_disable = true;
		}

		if (InputX.GetKeyUp(KeyCode.Escape)) 	
		{
			// Escape follows the screen state: in play (5) it pauses, paused (6) it resumes, on an
			// end screen (7) it returns to the level list.
			switch (Main_Screen_UI.ScreenID)
			{
				case 5 :
					Action_Pause_IN_Game();
					break;
				
				case 6 :
					Action_Resume();
					break;
				
				case 7 : 
					Action_Levels();
					break;
			}
		}


	}

	IEnumerator after_levels_completes()
	{
		// The complete sound, buttons and overlay appear half a second after the last hit.
		yield return new WaitForSeconds(0.5f);
		if(all_ref.main_screen_script.soundON)
		{
			// Play Level succss sound
            all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			
			// Play sound
            all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}


		all_ref.MultiTouch.universal_touch_enable_disable = true;

		// Active complete
		_level_cmpltd.SetActive(true);
		
		InputX.enabled = true;
		
		
		// The stored progress rises by at most one per completion, and only while
		// terminator_comparator_2 is not below it. It is saved under
		// "Number_of_level_completed_2".
		if(Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2)
		{
			all_ref.evening_levels_select_script.counter_for_level_completion_data_2++;
			
			//save score value in player prefs
			PlayerPrefsX.SetInt ("Number_of_level_completed_2",all_ref.evening_levels_select_script.counter_for_level_completion_data_2); 
			
			//save score value in player prefs
			PlayerPrefsX.Save();
		}

		// On completion, Next is offered and Reset is hidden. The failure branch in Update does
		// the reverse.
		resume_btn.SetActive(false);
		
		Resetter_btn.SetActive(false);
		
		Home_btn.SetActive(true);

		levels_btn.SetActive(true);

		next_btn.SetActive(true);


		// come out complte screen
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, Vector3.one);
	}

	// Function for Reset level button
	public void Action_Resetter()
	{
		// The reset goes through all_ref rather than calling Reset_level_56 directly.
		all_ref.OnOKClicked();
	}

	// Function to active all Targets
	public void Reset_level_56()
	{
		
		// Play sound
		if(all_ref.main_screen_script.soundON)
			all_ref.MultiTouch.UI_button_source.Play();
		

		// destroy all rotating objects
		Animation2D.StopAndRemoveAllAnimations(door_);
		
		// Puting door to position
		door_.localPosition = intial_door_pos;
		
		// Rotating objects
		Animation2D.DoAnimate(door_, new Vector3(-1.5f,door_.localPosition.y,door_.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, Curve_1, 2f, Vector3.one);

		// DEstroy all Objects
		DestroyAllObjects();

		// Make counter zero
		Score_n_timer_Script.counter_prop = 0;


		// Bring out complete screen
		Animation2D.DoAnimate(complete_screen, new Vector3(0f,-15f,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, Vector3.one);

		// By this point the door animation is cleared and restarted from its stored start, and
		// leftover arrows and pot children are gone.
		pause_bool = false;

		_pause.SetActive(false);

		_level_cmpltd.SetActive(false);

		_level_Failed.SetActive(false);


		// Display timer for particular levels
		// Display timer
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[25].Timer_array[0];


		// Clearing both flags, with the timer refilled from slot 25 above, re-arms the completion
		// and failure checks.
		levels_completes_once = false;

		level_fails_once = false;
		
		// Active all targets
		Invoke("Active",0.5f);

		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}
	/// <summary>
	/// Reset_level_56 calls this by name through Invoke 0.5 s after a reset, so renaming it breaks
	/// that call. Pots is indexed with Pot_script's index and needs at least as many entries.
	/// </summary>
	public void Active()
	{
		// for pot game object
		for(int i = 0; i < Pot_script.Length; i++)
		{
			Pot_script[i].enabled = true;
			Pots[i].SetActive(true);
		}
	}

	// Destroy all objects
	void DestroyAllObjects()
	{	
		// Destroy arrow objects first
		GameObject [] arrow_clone = GameObject.FindGameObjectsWithTag("Arrow");
		
		// FindGameObjectsWithTag returns only active objects tagged "Arrow".
		foreach(GameObject go in arrow_clone)
		{	
			Destroy(go);
		}
		// Pots 0 to 9 are cleared by fixed index, so Pots needs at least ten entries. Destroy
		// takes effect at the end of the frame, so childCount does not change while looping.
		int countChildren = Pots[0].transform.childCount;
		for(int i = countChildren - 1; i >= 0; i--)
			Destroy(Pots[0].transform.GetChild(i).gameObject);
		
		int countChildren1 = Pots[1].transform.childCount;
		for(int i = countChildren1 - 1; i >= 0; i--)
			Destroy(Pots[1].transform.GetChild(i).gameObject);
		
		int countChildren2 = Pots[2].transform.childCount;
		for(int i = countChildren2 - 1; i >= 0; i--)
			Destroy(Pots[2].transform.GetChild(i).gameObject);
		
		int countChildren3 = Pots[3].transform.childCount;
		for(int i = countChildren3 - 1; i >= 0; i--)
			Destroy(Pots[3].transform.GetChild(i).gameObject);
		
		int countChildren4 = Pots[4].transform.childCount;
		for(int i = countChildren4 - 1; i >= 0; i--)
			Destroy(Pots[4].transform.GetChild(i).gameObject);
		
		int countChildren5 = Pots[5].transform.childCount;
		for(int i = countChildren5 - 1; i >= 0; i--)
			Destroy(Pots[5].transform.GetChild(i).gameObject);
		
		int countChildren6 = Pots[6].transform.childCount;
		for(int i = countChildren6 - 1; i >= 0; i--)
			Destroy(Pots[6].transform.GetChild(i).gameObject);
		
		int countChildren7 = Pots[7].transform.childCount;
		for(int i = countChildren7 - 1; i >= 0; i--)
			Destroy(Pots[7].transform.GetChild(i).gameObject);
		
		int countChildren8 = Pots[8].transform.childCount;
		for(int i = countChildren8 - 1; i >= 0; i--)
			Destroy(Pots[8].transform.GetChild(i).gameObject);
		
		int countChildren9 = Pots[9].transform.childCount;
		for(int i = countChildren9 - 1; i >= 0; i--)
			Destroy(Pots[9].transform.GetChild(i).gameObject);


		// A fresh arrow is set up once the old ones are cleared.
		MT.Instant_arrow();
	}

	// Function for Home
	public void Action_Home()
	{
		// Play sound
		if(all_ref.main_screen_script.soundON)
			all_ref.MultiTouch.UI_button_source.Play();
			

		// Close Complete screen
		Animation2D.DoAnimate(complete_screen, new Vector3(0f,-15f,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, Vector3.one);

		// Disabling this script at the end of Action_Home runs OnDisable, which in turn runs
		// Reset_level_56.
		pause_bool = false;

		_pause.SetActive(false);

		_level_cmpltd.SetActive(false);

		_level_Failed.SetActive(false);
			
		// Main_Screen camera follower empty
		UIcam.transform.localPosition = new Vector3(-50f,1f,-5);
		
		// Activating Play Button
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);

		// Destroy current Level_1
		Destroy(all_ref.evening_levels_select_script.Level_1);

		// UNload unused Assets
		Resources.UnloadUnusedAssets();
		
		// Enable Main_Screen UI script
		all_ref.main_screen_script.enabled = true;
		
		// Disable all_evening_levels scripts
		all_ref.evening_level_26_script.enabled = false;
	}

	// Function for Level button
	public void Action_Levels()
	{	
		//also making Level Screen ID to 4, in which pause screen is included
		Main_Screen_UI.ScreenID = 4;
		
		// Play sound
		if(all_ref.main_screen_script.soundON)
			all_ref.MultiTouch.UI_button_source.Play();
		

		// Close Complete screen
		Animation2D.DoAnimate(complete_screen, new Vector3(0f,-15f,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, Vector3.one);

		pause_bool = false;

		_pause.SetActive(false);

		_level_cmpltd.SetActive(false);

		_level_Failed.SetActive(false);
			

		// The evening level list sits at camera x -150, while the main screen is at -50.
		UIcam.transform.localPosition = new Vector3(-150f,1f,-5);
		
		
		all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);
		
		// Destroy current Levels
		Destroy(all_ref.evening_levels_select_script.Level_1);

		
		// UNload unused Assets
		Resources.UnloadUnusedAssets();
		
		
		// Enable all_levels_select script
		all_ref.evening_levels_select_script.enabled = true;
		
		// disable current levels script
		all_ref.evening_level_26_script.enabled = false;
	}

	// Function for Next
	public void Action_Next()
	{
		// Play sound
		if(all_ref.main_screen_script.soundON)
			all_ref.MultiTouch.UI_button_source.Play();
		

		// Destroy current Levels
		Destroy(all_ref.evening_levels_select_script.Level_1);
		
		
		// UNload unused Assets
		Resources.UnloadUnusedAssets();

		pause_bool = false;
			
		// Close Complete screen
		Animation2D.DoAnimate(complete_screen, new Vector3(0f,-15f,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, Vector3.one);

		// Disabling first lets OnDisable reset this level before Action_Level27_2 starts the next
		// one.
		all_ref.evening_level_26_script.enabled = false;

		all_ref.evening_levels_select_script.Action_Level27_2();
		
		_level_cmpltd.SetActive(false);
	}

	// Function for Resume
	public void Action_Resume()
	{	
		//also making Level Screen ID to 5, in which Game Level script is included
		Main_Screen_UI.ScreenID = 5;

		// Play sound
		if(all_ref.main_screen_script.soundON)
			all_ref.MultiTouch.UI_button_source.Play();
		

		// Close Complete screen
		Animation2D.DoAnimate(complete_screen, new Vector3(0f,-15f,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, Vector3.one);

		pause_bool = false;

		_pause.SetActive(false);

		// Input goes back to the in-play setting as the pause overlay slides out.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}

	// Function for Pause in Game
	public void Action_Pause_IN_Game()
	{
		//also making Level Screen ID to 6, in which Pause script is included
		Main_Screen_UI.ScreenID = 6;

		// Play sound
		if(all_ref.main_screen_script.soundON)
			all_ref.MultiTouch.UI_button_source.Play();
		
			
		// Bring out complete screen
		Animation2D.DoAnimate(complete_screen, new Vector3(0f,0f,-2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, Vector3.one);

		// Resume is shown only on the pause screen. Home is hidden here but shown on both end
		// screens.
		pause_bool = true;

		_pause.SetActive(true);
		
		resume_btn.SetActive(true);

		Resetter_btn.SetActive(true);

		Home_btn.SetActive(false);

		levels_btn.SetActive(true);

		next_btn.SetActive(false);

		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}

	public void OnDisable()
	{	

		// Reset_level_56 restarts the door animation and sets touch to false. The lines below then
		// stop the animation, reposition the door and set touch to true, so those are the final
		// states.
		Reset_level_56();

		// Deactive Targets
		for(int i = 0; i < Pot_script.Length; i++)
		{
			Pot_script[i].enabled = false;
		}

		for(int i = 0; i < stand_target.Length; i++)
		{
			stand_target[i].enabled = false;
		}
		

		// Deactive all target
		door_script.enabled = false;

		// destroy all rotating objects
		Animation2D.StopAndRemoveAllAnimations(door_);

		// Puting door to position
		door_.localPosition = intial_door_pos;
		
		// Reset current levels button in levels menu
		all_ref.evening_levels_select_script.levels_Active_inactive[25].SetActive(false);

		// making input false
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}

	void OnApplicationPause(bool paused)
	{
		// Main Pause
		if(!paused)
		{
			
			// Disabling Pause, just calls when application is resumed
			paused = true;
			
		}
		else
		{
			// Going to the background mid-level opens the pause menu. Once the level has ended,
			// the end overlay is left as it is.
			if(levels_completes_once || level_fails_once)
			{
				// Disabling Pause, just calls when application is resumed
				paused = true;
				
			}
			// Pausing the Game
			else if(!levels_completes_once || !level_fails_once)
			{

				// Active Pause
				Action_Pause_IN_Game();

				InputX.enabled = true;
			}
		}
		
	}
}
