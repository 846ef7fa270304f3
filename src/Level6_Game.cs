/*
 * Runs a timed level with four pots: red and blue on each side. OnEnable records their starting
 * positions, enables their target scripts and an array of stand scripts, and loads this level's
 * time limit. Update counts down while unpaused and ends the round as a win when
 * Score_n_timer_Script.counter_prop reaches 4, or as a loss when the timer reaches zero. Both
 * outcomes and the pause menu slide the shared complete_screen panel into view with a chosen set
 * of buttons, and Main_Screen_UI.ScreenID lets Escape route to pause, resume or the level list.
 * Reset_level_6 restores positions, timer and flags, and OnDisable calls it before switching the
 * scripts off.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level6_Game : MonoBehaviour
{
    /// <summary>
    /// Used only to call Instant_arrow after the old arrows are destroyed.
    /// </summary>
    public MultiTouch MT;
    public ALl_refernce all_ref;
    public Pot_Target pot_red_left_script;
    public Pot_Target pot_blue_left_script;
    public Pot_Target pot_red_right_script;
    public Pot_Target pot_blue_right_script;

    /// <summary>
    /// Captured in OnEnable and written back by Reset_level_6; only positions are restored, not
    /// rotations.
    /// </summary>
    public Vector3 initial_pos_pot_red_left;
    public Vector3 initial_pos_pot_blue_left;
    public Vector3 initial_pos_pot_red_right;
    public Vector3 initial_pos_pot_blue_right;

    public GameObject pot_redleft;
    public GameObject pot_blueleft;
    public GameObject pot_redright;
    public GameObject pot_blueright;

    /// <summary>
    /// Each entry is enabled in OnEnable and disabled in OnDisable; Active does not touch them.
    /// </summary>
    public _Stand_Target[] stand_script;

    public Camera UIcam;


    GameObject[] gameObjects;  /// destroy arrows
    /// <summary>
    /// Seconds left in the round, seeded from GameNo_morning_Time[5].Timer_array[0], so entry 5 of
    /// that table belongs to this level.
    /// </summary>
    public float Timer_value;
    public TextMesh _Timer;
    public TextMesh _Timer_Shdw;

    public GameObject _level_cmpltd; //Level complete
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
    /// While true, Update stops counting down; the win and loss checks still run.
    /// </summary>
    public bool pause_bool;
    public PRIDALINAnimationCurve curve_screen;

    /// <summary>
    /// Set in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static Level6_Game InstanceLevel1_6;

    void Awake() 
	{ 
		InstanceLevel1_6 = this; 
	} 
    void OnEnable()
    {
		ALl_refernce.LevelNum = 6;
        // Read on every enable; since OnDisable resets the level first, these are the restored
        // positions on later enables.
        initial_pos_pot_red_left = pot_redleft.transform.localPosition;
        initial_pos_pot_blue_left = pot_blueleft.transform.localPosition;
        initial_pos_pot_red_right = pot_redright.transform.localPosition;
        initial_pos_pot_blue_right = pot_blueright.transform.localPosition;


        pot_blue_left_script.enabled = true;
        pot_blue_right_script.enabled = true;
        pot_red_left_script.enabled = true;
        pot_red_right_script.enabled = true;

        // Enables every stand script; an empty array simply skips the loop.
        for(int i = 0 ; i < stand_script.Length ; i++)
        {  
          stand_script[i].enabled = true;
     
        }
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[5].Timer_array[0];
        intial_pos_cmplt_screen = complete_screen.localPosition;
        // Kept false while the round is played and set true whenever a menu panel is shown.
        all_ref.MultiTouch.universal_touch_enable_disable = false;

        Score_n_timer_Script.counter_prop = 0;
     
    }
	
	/// <summary>
	/// Both flags are set on either outcome so that only one outcome fires per round, and
	/// Reset_level_6 clears them.
	/// </summary>
	public bool levels_completes_once = false;
	public bool level_fails_once = false;
    void Update()
    {
		if(!pause_bool)
		{ 
	        // Clamps at zero and shows two decimals, for example 3.456 seconds shows as "3.46".
	        Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
	        string Timer_Text = Timer_value.ToString("f2");
	        _Timer.text = Timer_Text;
	        _Timer_Shdw.text = Timer_Text;
		}
        /////////== for Level completion or failure ===============
        if (Score_n_timer_Script.counter_prop == 4 && levels_completes_once == false)
        {
			levels_completes_once = true; 
			level_fails_once = true;
            // Input is turned off here and back on inside after_levels_completes.
            InputX.enabled = false;
            StartCoroutine(after_levels_completes());
            Main_Screen_UI.ScreenID = 7;
			pause_bool = true;
        }

        // A win has already set level_fails_once, so a zero timer after a win never counts as a
        // loss.
        if (Timer_value <= 0 && level_fails_once == false)
        {
            pause_bool = true;
            Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
            // Slides the panel to local position (0, 0, -2.5), where it is shown; the hide calls
            // move it to y = -15.
            Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

            if (all_ref.main_screen_script.soundON == true)
            {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();
            }
            Main_Screen_UI.ScreenID = 7;
            // Unlike the level-5 loss panel, this one keeps next_btn visible along with retry,
            // home and levels.
            resume_btn.SetActive(false);
            Resetter_btn.SetActive(true);
            Home_btn.SetActive(true);
            levels_btn.SetActive(true);
            next_btn.SetActive(true);

            all_ref.MultiTouch.universal_touch_enable_disable = true;
        }
        
        // Pause sets ScreenID to 6 and resume sets it to 5, so Escape toggles between them; 7, set
        // at the end of a round, goes to the level list.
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

                default:
                    break;
			}
        }
    } ///////== End of Update function 

    /// <summary>
    /// Waits 0.5 s before playing the win sound, restoring touch and input, saving progress and
    /// showing the win panel.
    /// </summary>
    IEnumerator after_levels_completes()
    {
        yield return new WaitForSeconds(0.5f);

        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
            all_ref.MultiTouch.Bow_arrow_audioSource.Play();
        }
        all_ref.MultiTouch.universal_touch_enable_disable = true;
        _level_cmpltd.SetActive(true);
        InputX.enabled = true;
        // Progress only grows when this level is not behind the saved count; for example, with a
        // comparator of 5 and a stored 5, the count becomes 6 and is saved through PlayerPrefsX.
        if (Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
        {
            all_ref.morning_levels_select_script.counter_for_level_completion_data += 1;
            PlayerPrefsX.SetInt("Number_of_level_completed",
				all_ref.morning_levels_select_script.counter_for_level_completion_data);
            PlayerPrefsX.Save();
        }

        resume_btn.SetActive(false);
        Resetter_btn.SetActive(false);
        Home_btn.SetActive(true);
        levels_btn.SetActive(true);
        next_btn.SetActive(true);

        PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
    }
    
    /// <summary>
    /// On Click of Resetter
    /// </summary>
    public void Action_Resetter()
    {
        // Hands the retry to all_ref.OnOKClicked and changes nothing here.
        all_ref.OnOKClicked();
    }
    
    ///////////////////////////////-----------Reset level------------------//////////////////
    public void Reset_level_6()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        // Puts all four pots back at the positions captured in OnEnable.
        pot_redleft.transform.localPosition = initial_pos_pot_red_left;
        pot_blueleft.transform.localPosition = initial_pos_pot_blue_left;
        pot_redright.transform.localPosition = initial_pos_pot_red_right;
        pot_blueright.transform.localPosition = initial_pos_pot_blue_right;
        // Clears the arrows before zeroing the counter and reloading the timer, so the restarted
        // round starts with no hits.
        DestroyAllObjects();
        Score_n_timer_Script.counter_prop = 0;
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);  
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[5].Timer_array[0];
		
		// Clearing both flags re-arms the win and loss checks in Update.
		levels_completes_once = false;
		level_fails_once = false;
		
		// The string must match the method name Active; after 0.5 s it reactivates the four pots
		// and their scripts.
		Invoke("Active",0.5f);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }

    public void Active()
    {
        pot_blueleft.SetActive(true);
        pot_redleft.SetActive(true);
        pot_redright.SetActive(true);
        pot_blueright.SetActive(true);
        pot_blue_left_script.enabled = true;
        pot_blue_right_script.enabled = true;
        pot_red_left_script.enabled = true;
        pot_red_right_script.enabled = true;
    }
    /// <summary>
    /// Destroys every object tagged "Arrow", has MT create a new arrow, then destroys every child
    /// of each of the four pots, from the last child index down to 0.
    /// </summary>
    public void DestroyAllObjects()  // /// Destroy Arrow shots
    {
        gameObjects = GameObject.FindGameObjectsWithTag("Arrow");

        for (int i = 0; i < gameObjects.Length; i++)
        {
            Destroy(gameObjects[i]);
        }
        MT.Instant_arrow();
        int childCount = pot_redleft.transform.childCount;
        for (int i = childCount - 1; i >= 0; i--)
        {

            GameObject.Destroy(pot_redleft.transform.GetChild(i).gameObject);
        }
        int childCount1 = pot_blueleft.transform.childCount;
        for (int i = childCount1 - 1; i >= 0; i--)
        {

            GameObject.Destroy(pot_blueleft.transform.GetChild(i).gameObject);
        }
        int childCount2 = pot_redright.transform.childCount;
        for (int i = childCount2 - 1; i >= 0; i--)
        {

            GameObject.Destroy(pot_redright.transform.GetChild(i).gameObject);
        }
        int childCount3 = pot_blueright.transform.childCount;
        for (int i = childCount3 - 1; i >= 0; i--)
        {

            GameObject.Destroy(pot_blueright.transform.GetChild(i).gameObject);
        }

    }

    public void Action_Home()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        
            
        // Hides the panel and moves the UI camera to x = -50 to show the play-button screen, then
        // destroys the loaded level object and unloads unused assets.
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
      
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false); 
        _level_Failed.SetActive(false);

        UIcam.transform.localPosition = new Vector3(-50, 1, -5);
        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);

        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();

        all_ref.main_screen_script.enabled = true;
        // Disabling morning_level_6_script returns control to the main screen script.
        all_ref.morning_level_6_script.enabled = false;

    }
    public void Action_Levels()
    {
        // ScreenID 4 matches no Escape case in this class.
        Main_Screen_UI.ScreenID = 4;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false); 
        _level_Failed.SetActive(false);

        // Moves the UI camera to x = -100, where the morning theme select screen is shown.
        UIcam.transform.localPosition = new Vector3(-100, 1, -5);
        all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);

        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();

        all_ref.morning_levels_select_script.enabled = true;
        all_ref.morning_level_6_script.enabled = false;


    }
    public void Action_Next()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        // Releases the current level object and its unused assets before the next level is
        // started.
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        pause_bool = false;
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

        all_ref.morning_level_6_script.enabled = false;
        // Disables this level's script and starts level 7 through the level select script.
        all_ref.morning_levels_select_script.Action_Level7_1();
        _level_cmpltd.SetActive(false);


    }
    
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
        pause_bool = false;
        _pause.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;

    }


    /// <summary>
    /// Stops the timer and shows the panel with resume, retry and levels; Home and Next are hidden.
    /// </summary>
    public void Action_Pause_IN_Game()
    {
        Main_Screen_UI.ScreenID = 6;
        if (all_ref.main_screen_script.soundON == true)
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
    public void OnDisable()
    {
        // Reset runs first, then every target and stand script is switched off and entry 5 of
        // levels_Active_inactive is hidden.
        Reset_level_6();
        pot_blue_left_script.enabled = false;
        pot_blue_right_script.enabled = false;
        pot_red_left_script.enabled = false;
        pot_red_right_script.enabled = false;
        for (int i = 0; i < stand_script.Length; i++)
        {
            stand_script[i].enabled = false;

        }
        all_ref.morning_levels_select_script.levels_Active_inactive[5].SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }
    ////////-=========  ON PAUSE
    void OnApplicationPause(bool paused)
    {
          if(!paused)
          {
                
                paused = true; 
            
          }
          else
          {
              if(levels_completes_once == true || level_fails_once == true)
              {
                  paused = true; 
              }
              else if(levels_completes_once == false || level_fails_once == false)
              {
                Action_Pause_IN_Game();
                InputX.enabled = true;  
              }
          }
    }
}
