/*
 * Runs one timed evening level: it counts a timer down each frame, spins six decorative props and
 * watches a shared prop counter, ending the level as complete when that counter reaches 6 or as
 * failed when the timer hits zero. OnEnable arms the level's rotating scripts, stands and globes
 * and loads the start time; Reset_level_46 clears spawned objects and restores that state, with
 * Active re-showing the globes half a second later. The two flags levels_completes_once and
 * level_fails_once are always set together, so only one result panel is raised per attempt. Button
 * handlers move the shared result panel and the UI camera and hand control to the home or
 * level-select screens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using PRIDALIN;

public class Level16_Game2 : MonoBehaviour
{
   public MultiTouch MT;

   public ALl_refernce all_ref;

   /// <summary>
   /// Indexed in step with rotating_globe_script and globe_prop by the loops below, so those arrays
   /// must be at least as long as this one.
   /// </summary>
   public Rotating_Prop_strip_circle[] rotating_circle_script;

   public Rotating_prop_strips_globe[] rotating_globe_script;

   public _Stand_Target stand_1;
   public _Stand_Target stand_2;

   public GameObject[] globe_prop;
   /// <summary>
   /// Update and DestroyAllObjects address indices 0 to 5 directly, so this and globe_prop need six
   /// entries.
   /// </summary>
   public Transform[] complete_props;

   GameObject[] gameObjects;



   public Camera UIcam;
   public float Timer_value;
   public TextMesh _Timer, _Timer_Shdw;

   public GameObject _level_cmpltd, _level_Failed, _pause;

   public Transform complete_screen;
   public Vector3 intial_pos_cmplt_screen;

   public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;

   /// <summary>
   /// While true the countdown in Update is frozen; set by pausing and by either result, cleared by
   /// resume, reset and navigation.
   /// </summary>
   public bool pause_bool;

   public PRIDALINAnimationCurve curve_screen;
   public bool levels_completes_once;
   public bool level_fails_once;


	// Use this for initialization

	//============================================
	public static Level16_Game2 InstanceLevel2_16;

	/// <summary>
	/// Publishes this component through the static field so other code can reach the level without
	/// a scene lookup.
	/// </summary>
	void Awake()
	{
		InstanceLevel2_16 = this;

	}
	//=============================================

   void OnEnable()
   {
      ALl_refernce.LevelNum = 46;
      for (int i = 0; i < rotating_circle_script.Length; i++)
      {
         rotating_circle_script[i].enabled = true;
         rotating_globe_script[i].enabled = true;
         globe_prop[i].SetActive(true);
      }
	   stand_1.enabled = true;
      stand_2.enabled = true;
      // Start time comes from entry 15 of the evening time table, the same slot Reset_level_46
      // reloads.
      Timer_value = all_ref.score_n_time.GameNo_evening_Time[15].Timer_array[0];

      intial_pos_cmplt_screen = complete_screen.localPosition;

      all_ref.MultiTouch.universal_touch_enable_disable = false;

      Score_n_timer_Script.counter_prop = 0;
   }


	// Update is called once per frame
	void Update()
	{

      // Each prop turns about its local z axis by a fresh random amount between 0.1 and 0.75
      // degrees every frame, regardless of pause state.
      complete_props[0].Rotate(0, 0, Random.Range(0.1f, 0.75f));
      complete_props[1].Rotate(0, 0, Random.Range(0.1f, 0.75f));
      complete_props[2].Rotate(0, 0, Random.Range(0.1f, 0.75f));
      complete_props[3].Rotate(0, 0, Random.Range(0.1f, 0.75f));
      complete_props[4].Rotate(0, 0, Random.Range(0.1f, 0.75f));
      complete_props[5].Rotate(0, 0, Random.Range(0.1f, 0.75f));

      if (!pause_bool)
      {
         // Clamped at zero so the display never goes negative: with 0.01 left and a 0.016 frame
         // the value becomes 0 and shows "0.00".
         Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
         string str_display = Timer_value.ToString("f2");
         _Timer.text = str_display;
         _Timer_Shdw.text = str_display;
      }

      // Checked before the timeout branch; because it sets level_fails_once too, reaching 6 props
      // in the same frame the timer runs out counts as a win.
      if (Score_n_timer_Script.counter_prop == 6 && !levels_completes_once)
      {

         levels_completes_once = true;
         level_fails_once = true;

         // Input stays off until after_levels_completes turns it back on half a second later,
         // which keeps clicks off the panel while it is still hidden.
         InputX.enabled = false;
         Main_Screen_UI.ScreenID = 7;
         StartCoroutine(after_levels_completes());

         pause_bool = true;
      }

      // Both flags are set here so neither result branch can run again until Reset_level_46 clears
      // them.
      if (Timer_value <= 0 && !level_fails_once)
      {
         pause_bool = true;
         Timer_value = 0;
         level_fails_once = true;
         levels_completes_once = true;

         _level_Failed.SetActive(true);
         Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
         if (all_ref.main_screen_script.soundON)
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

      // ScreenID 5 is set by Action_Resume, 6 by Action_Pause_IN_Game and 7 by both result
      // branches, so Escape toggles pause during play and leaves for level select from a result
      // panel.
      if (InputX.GetKeyUp(KeyCode.Escape))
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
	/// Delayed completion sequence: after 0.5 seconds it plays the win sound, re-enables input,
	/// shows the completed panel with Next available and slides the panel to local y 0.
	/// </summary>
	IEnumerator after_levels_completes()
	{
		yield return new WaitForSeconds(0.5f);
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true;
		_level_cmpltd.SetActive(true);
		InputX.enabled = true;

      // Progress only advances while the comparator is at least the stored count; for example 16
      // against 16 raises the count to 17 and saves it, while 16 against 20 leaves it unchanged.
      if (Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2)
      {
         all_ref.evening_levels_select_script.counter_for_level_completion_data_2++;
         PlayerPrefsX.SetInt("Number_of_level_completed_2", all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
         PlayerPrefsX.Save();
      }

      resume_btn.SetActive(false);
      Resetter_btn.SetActive(false);
      Home_btn.SetActive(true);
      levels_btn.SetActive(true);
      next_btn.SetActive(true);

      Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
	}

	/// <summary>
	/// Reset handling is delegated to the shared reference object rather than done here.
	/// </summary>
	public void Action_Resetter()
   {
		all_ref.OnOKClicked();

	}

   
	/// <summary>
	/// Restores a fresh attempt: clears arrows and globe children, zeroes the shared counter, hides
	/// all panels by sliding the panel back to y -15, reloads the start time and clears both result
	/// flags.
	/// </summary>
	public void Reset_level_46()
	{
		if (all_ref.main_screen_script.soundON)
       {
           all_ref.MultiTouch.UI_button_source.Play();
       }

		DestroyAllObjects();
      Score_n_timer_Script.counter_prop = 0;

      Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

      pause_bool = false;
      _pause.SetActive(false);
      _level_cmpltd.SetActive(false);
      _level_Failed.SetActive(false);

      Timer_value = all_ref.score_n_time.GameNo_evening_Time[15].Timer_array[0];

      levels_completes_once = false;
      level_fails_once = false;

      // Globes come back after a 0.5 second delay, after the Destroy calls above have taken
      // effect.
      Invoke("Active", 0.5f);

      all_ref.MultiTouch.universal_touch_enable_disable = false;
   }



	/// <summary>
	/// Re-enables the globe rotation scripts and reactivates the globes, leaving the circle scripts
	/// as they are.
	/// </summary>
	public void Active()
	{
      for (int i = 0; i < rotating_circle_script.Length; i++)
      {
        
         rotating_globe_script[i].enabled = true;
         globe_prop[i].SetActive(true);
      }
	}

	/// <summary>
	/// Removes every object tagged "Arrow" in the scene, then every child of the six globes.
	/// </summary>
	public void DestroyAllObjects()
	{

      GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");

      foreach (GameObject target in gameObjects)
      {
         Destroy(target);
      }

      //======================
      int i = 0;

      int ObjectsCount = 0;

      ObjectsCount = globe_prop[0].transform.childCount;
      // Walks children from the last index down; Unity defers Destroy to the end of the frame, so
      // childCount stays fixed during the loop.
      for (i = ObjectsCount - 1; i >= 0; i--)
      {
         Destroy(globe_prop[0].transform.GetChild(i).gameObject);
      }

      int j = 0;

      int ObjectsCount1 = 0;

      ObjectsCount1 = globe_prop[1].transform.childCount;
      for (j = ObjectsCount1 - 1; j >= 0; j--)
      {
         Destroy(globe_prop[1].transform.GetChild(j).gameObject);
      }

      int k = 0;
      int ObjectsCount2 = 0;

      ObjectsCount2 = globe_prop[2].transform.childCount;
      for (k = ObjectsCount2 - 1; k >= 0; k--)
      {
         Destroy(globe_prop[2].transform.GetChild(k).gameObject);
      }

      int l = 0;

      int ObjectsCount3 = 0;

      ObjectsCount3 = globe_prop[3].transform.childCount;
      for (l = ObjectsCount3 - 1; l >= 0; l--)
      {
         Destroy(globe_prop[3].transform.GetChild(l).gameObject);
      }

      int m = 0;

      int ObjectsCount4 = 0;

      ObjectsCount4 = globe_prop[4].transform.childCount;
      for (m = ObjectsCount4 - 1; m >= 0; m--)
      {
         Destroy(globe_prop[4].transform.GetChild(m).gameObject);
      }

      int n = 0;
      int ObjectsCount5 = 0;

      ObjectsCount5 = globe_prop[5].transform.childCount;
      for (n = ObjectsCount5 - 1; n >= 0; n--)
      {
         Destroy(globe_prop[5].transform.GetChild(n).gameObject);
      }

		MT.Instant_arrow();
   }








	/// <summary>
	/// Leaves for the home screen: hides panels, moves the UI camera to x -50, frees the loaded
	/// level object and unused assets, and re-enables the main screen script.
	/// </summary>
	public void Action_Home()
	{
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
      _level_Failed.SetActive(false);

		UIcam.transform.localPosition = new Vector3(-50, 1, -5f);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);

		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();

		all_ref.main_screen_script.enabled = true;

		// When this reference is this component, disabling it runs OnDisable, which resets the
		// level and switches its scripts off.
		all_ref.evening_level_16_script.enabled = false;


	}

	/// <summary>
	/// Same teardown as Action_Home but the camera goes to x -150 and the evening theme select
	/// screen is shown; ScreenID 4 marks that screen for other code.
	/// </summary>
	public void Action_Levels()
	{
      Main_Screen_UI.ScreenID = 4;
      if (all_ref.main_screen_script.soundON)
      {
         all_ref.MultiTouch.UI_button_source.Play();
      }
      Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
      _level_Failed.SetActive(false);

		UIcam.transform.localPosition = new Vector3(-150, 1, -5f);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);

		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.evening_levels_select_script.enabled = true;

		all_ref.evening_level_16_script.enabled = false;

	}

	public void Action_Next()
	{
		if (all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		pause_bool = false;
		Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
		all_ref.evening_level_16_script.enabled = false;

		// Hands off to the level select script to start the following level after this one has
		// been torn down.
		all_ref.evening_levels_select_script.Action_Level17_2();

		_level_cmpltd.SetActive(false);
	}

	/// <summary>
	/// Closes the pause panel and restarts the countdown; ScreenID 5 lets Escape pause again.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if (all_ref.main_screen_script.soundON)
       {
           all_ref.MultiTouch.UI_button_source.Play();
       }
		Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

		pause_bool = false;
      _pause.SetActive(false);
      all_ref.MultiTouch.universal_touch_enable_disable = false;
   }

	/// <summary>
	/// Opens the pause panel with Resume, Reset and Levels shown and Home and Next hidden, and
	/// freezes the timer.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
      Main_Screen_UI.ScreenID = 6;
      if (all_ref.main_screen_script.soundON)
      {
          all_ref.MultiTouch.UI_button_source.Play();
      }

		Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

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
   /// Resets first so no arrows, globe children or result state survive, then switches off the
   /// level's scripts and hides its level object at index 15.
   /// </summary>
   void OnDisable()
   {

      Reset_level_46();


      for (int i = 0; i < rotating_circle_script.Length; i++)
      {

         rotating_circle_script[i].enabled = false;
         rotating_globe_script[i].enabled = false;
      }

      stand_1.enabled = false;
      stand_2.enabled = false;

      all_ref.MultiTouch.universal_touch_enable_disable = true;
      all_ref.evening_levels_select_script.levels_Active_inactive[15].SetActive(false);

   }


	/// <summary>
	/// Only when the app goes to the background while neither result flag is set does it open the
	/// pause panel; input is re-enabled there because the completion branch may have turned it off.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (!paused)
		{
			paused = true;
		}
		else
		{
			if (levels_completes_once || level_fails_once)
			{
				paused = true;
			}
			else if (!levels_completes_once || !level_fails_once)
			{
				Action_Pause_IN_Game();
				InputX.enabled = true;
			}
		}
	}



}
