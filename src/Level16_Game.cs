/*
 * Runs level 16: each frame it spins two prop parents in opposite directions, counts the timer
 * down, and checks for the win (Score_n_timer_Script.counter_prop reaching 12) or the loss (timer
 * reaching zero). Either outcome sets both once-flags, so the result is handled only one time.
 * Then it slides complete_screen in with the matching buttons. OnEnable records the starting
 * positions and enables the prop, target and stand scripts. Reset_level_16 restores that state,
 * and OnDisable runs the reset before disabling everything again. The pause, resume, home, levels
 * and next actions switch Main_Screen_UI.ScreenID, which the Escape key reads to pick an action.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
using System.Collections.Generic;
public class Level16_Game : MonoBehaviour
{
    public MultiTouch  MT;
    public ALl_refernce all_ref;
    
    /// <summary>
    /// Strip-circle scripts are enabled and disabled only in OnEnable and OnDisable; Active does
    /// not touch them.
    /// </summary>
    public Rotating_Prop_strip_circle _1_prop_strip_circle_script, _2_prop_astrip_circle_script;
    public Rotating_prop_strips_globe _1_Prop_C_script, _1_Prop_T_script, _1_Prop_B_script, _1_Prop_R_script, _1_Prop_L_script,
                                      _2_Prop_C_script, _2_Prop_T_script, _2_Prop_B_script, _2_Prop_R_script, _2_Prop_L_script;
    public Ground_Target _1_GT_Script,_2_GT_Script;
    public GameObject _1_Prop_Globe_C, _1_Prop_Globe_B, _1_Prop_Globe_T, _1_Prop_Globe_L, _1_Prop_Globe_R,
                      _2_Prop_Globe_C, _2_Prop_Globe_B, _2_Prop_Globe_T, _2_Prop_Globe_L, _2_Prop_Globe_R;
    public Transform _1_prop_Parent, _2_prop_Parent, _1_GT_prop, _2_GT_prop;
	
	/// <summary>
	/// Enabled and disabled only in OnEnable and OnDisable, never by the reset.
	/// </summary>
	public _Stand_Target[] stand_script;
    /// <summary>
    /// Captured in OnEnable and written back by Reset_level_16, so a replay starts the
    /// ground-target props where they began.
    /// </summary>
    public Vector3 Initial_pos_1_, Initial_pos_2_;
	
    GameObject[] gameObjects;
    public Camera UIcam;
    public float Timer_value;
    public TextMesh _Timer;
    public TextMesh _Timer_Shdw;
    public GameObject _level_cmpltd, _level_Failed, _pause;
    public Transform complete_screen;
    public Vector3 intial_pos_cmplt_screen;
    public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
	/// <summary>
	/// Static handle to the most recently awoken instance, set in Awake.
	/// </summary>
	public static Level16_Game InstanceLevel1_16;
	public bool pause_bool;
    public PRIDALINAnimationCurve curve_screen;
    /// <summary>
    /// Latches that stop the win and loss branches in Update from repeating. Both are set together
    /// when either outcome fires, and both are cleared by Reset_level_16.
    /// </summary>
    public bool levels_completes_once, level_fails_once;
	
	void Awake()
	{
		InstanceLevel1_16 =  this;
	}
	
    void OnEnable()
    { 
        // Index 15 is used for this level both here (via the time table) and in OnDisable
        // (levels_Active_inactive).
        ALl_refernce.LevelNum =16;
        _1_prop_strip_circle_script.enabled = true;
        _2_prop_astrip_circle_script.enabled = true;
        _1_Prop_C_script.enabled = true;
        _1_Prop_T_script.enabled = true;
        _1_Prop_B_script.enabled = true;
        _1_Prop_R_script.enabled = true;
        _1_Prop_L_script.enabled = true;
        _2_Prop_C_script.enabled = true;
        _2_Prop_T_script.enabled = true;
        _2_Prop_B_script.enabled = true;
        _2_Prop_R_script.enabled = true;
        _2_Prop_L_script.enabled = true;
        _1_GT_Script.enabled = true;
        _2_GT_Script.enabled = true;
        // Records positions at enable time; Reset_level_16 relies on these values.
        Initial_pos_1_ = _1_GT_prop.localPosition;
        Initial_pos_2_ = _2_GT_prop.localPosition;
		for(int b=0; b<stand_script.Length; b++)
		{
			stand_script[b].enabled =true;
		}
        // The countdown starts from the first entry of the morning time table at index 15;
        // Reset_level_16 reloads the same value.
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[15].Timer_array[0];
        intial_pos_cmplt_screen = complete_screen.localPosition;
        // Touch stays false while the level is being played and is set true whenever an overlay
        // (pause, fail, complete) is shown.
        all_ref.MultiTouch.universal_touch_enable_disable = false;
        // Clears the shared hit counter so the win check in Update starts from zero.
        Score_n_timer_Script.counter_prop = 0;
    }
    // Update is called once per frame
    void Update()
    {
        // Fixed one-degree steps per frame about Z, with opposite signs, so the two groups
        // counter-rotate and their speed follows the frame rate.
        _1_prop_Parent.Rotate(0, 0, +1);
        _2_prop_Parent.Rotate(0, 0, -1);


        if (!pause_bool)
        {
            // Clamped at zero, so the loss check sees exactly 0. For example, 0.3 s left with
            // deltaTime 0.5 gives 0, not -0.2.
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
            // Two decimals, so 12.3456 is shown as "12.35" on both the text and its shadow.
            string B = Timer_value.ToString("f2");
            _Timer.text = B;
            _Timer_Shdw.text= B;
        }
            // Win: twelve counted props. Setting level_fails_once here also blocks the loss branch
            // if the timer runs out during the 0.5 s wait.
            if (Score_n_timer_Script.counter_prop == 12 && !levels_completes_once)
        {
            levels_completes_once = true;
            level_fails_once = true;		
            // Input is off until after_levels_completes turns it back on after its delay.
            InputX.enabled = false;
            Main_Screen_UI.ScreenID = 7;
            StartCoroutine(after_levels_completes());
			pause_bool = true;
        }


        // Loss: the timer has hit zero before a win. Setting levels_completes_once here blocks a
        // late win from also firing.
        if (Timer_value <= 0f && !level_fails_once)
        {
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
            levels_completes_once = true;
            _level_Failed.SetActive(true);
            // Target local position y = 0 brings the result panel on screen; the hide calls
            // elsewhere use y = -15.
            Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
            if (all_ref.main_screen_script.soundON == true)
            {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();
            }
            Main_Screen_UI.ScreenID = 7;
            // The failure panel offers reset, home and levels, but neither resume nor next.
            resume_btn.SetActive(false);
            Resetter_btn.SetActive(true);
            Home_btn.SetActive(true);
            levels_btn.SetActive(true);
            next_btn.SetActive(false);
			all_ref.MultiTouch.universal_touch_enable_disable = true;
        }

        // ScreenID picks the Escape action: 5 (playing) pauses, 6 (paused) resumes, and 7 (result
        // shown) goes to the level list. Other IDs are ignored.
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
    /// Delayed win sequence started from Update. It waits 0.5 s, plays the sound, shows the
    /// completed banner, restores input, records progress and slides the panel in.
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
            // Progress only grows when the comparator has caught up with the saved counter. For
            // example, with a counter of 15 and a comparator of 15, the counter becomes 16 and is
            // saved. A replay with the counter already at 16 leaves it alone.
            if (Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
            {
                all_ref.morning_levels_select_script.counter_for_level_completion_data++;
                PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);		
                PlayerPrefsX.Save();
            }
            // The win panel offers next, home and levels; reset and resume are hidden.
            resume_btn.SetActive(false);
            Resetter_btn.SetActive(false);
            Home_btn.SetActive(true);
            levels_btn.SetActive(true);
            next_btn.SetActive(true);
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
    }

    /// <summary>
    /// Forwards to all_ref.OnOKClicked and does no reset work here.
    /// </summary>
    public void Action_Resetter()
    {
        all_ref.OnOKClicked();
    }
    /// <summary>
    /// Returns the level to its starting state: target props, globes, spawned objects, counter,
    /// panels, timer and flags. It is also called at the start of OnDisable.
    /// </summary>
    public void Reset_level_16()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        _1_GT_prop.localPosition = Initial_pos_1_;
        _2_GT_prop.localPosition = Initial_pos_2_;
        // Both ground-target props get the same fixed rotation of 180 degrees about Y.
        _1_GT_prop.localEulerAngles = new Vector3(0f, 180f, 0f);
        _2_GT_prop.localEulerAngles = new Vector3(0f, 180f, 0f);

        // Globes are reactivated before DestroyAllObjects clears their children.
        _1_Prop_Globe_C.SetActive(true);
        _1_Prop_Globe_T.SetActive(true);
        _1_Prop_Globe_B.SetActive(true);
        _1_Prop_Globe_L.SetActive(true);
        _1_Prop_Globe_R.SetActive(true);
        _2_Prop_Globe_C.SetActive(true);
        _2_Prop_Globe_T.SetActive(true);
        _2_Prop_Globe_B.SetActive(true);
        _2_Prop_Globe_L.SetActive(true);
        _2_Prop_Globe_R.SetActive(true);
   
        DestroyAllObjects();
        Score_n_timer_Script.counter_prop =0;
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));

		pause_bool = false;
		_pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[15].Timer_array[0];

        // Clearing both latches lets Update detect a win or loss again.
        levels_completes_once = false;
        level_fails_once = false;
		// Re-enables the prop and ground-target scripts after 0.5 s.
		Invoke("Active", 0.5f);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }

    /// <summary>
    /// Turns on the ten globe-prop scripts and both ground-target scripts, but not the strip-circle
    /// or stand scripts.
    /// </summary>
    public void Active()
    {
        _1_Prop_C_script.enabled = true;
        _1_Prop_T_script.enabled = true;
        _1_Prop_B_script.enabled = true;
        _1_Prop_R_script.enabled = true;
        _1_Prop_L_script.enabled = true;
        _2_Prop_C_script.enabled = true;
        _2_Prop_T_script.enabled = true;
        _2_Prop_B_script.enabled = true;
        _2_Prop_R_script.enabled = true;
        _2_Prop_L_script.enabled = true;
        _1_GT_Script.enabled = true;
        _2_GT_Script.enabled = true;
    }
    /// <summary>
    /// Destroys every object tagged "Arrow", plus every child under each of the ten globes, then
    /// calls MT.Instant_arrow.
    /// </summary>
    public void DestroyAllObjects()
    {
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
        foreach (var arrow in gameObjects)
        {
            Destroy(arrow);
        }
        int noOfChild_1 = _1_Prop_Globe_C.transform.childCount;
        // Walks the children from the last index down to zero, so GetChild(i) always refers to a
        // valid index.
        for (int i = noOfChild_1 - 1; i >= 0; i--)
        {
            Destroy(_1_Prop_Globe_C.transform.GetChild(i).gameObject);
        }

        int noOfChild_2 = _1_Prop_Globe_B.transform.childCount;
        for (int i = noOfChild_2 - 1; i >= 0; i--)
        {
            Destroy(_1_Prop_Globe_B.transform.GetChild(i).gameObject);
        }

        int noOfChild_3 = _1_Prop_Globe_T.transform.childCount;
        for (int i = noOfChild_3 - 1; i >= 0; i--)
        {
            Destroy(_1_Prop_Globe_T.transform.GetChild(i).gameObject);
        }

        int noOfChild_4 = _1_Prop_Globe_L.transform.childCount;
        for (int i = noOfChild_4 - 1; i >= 0; i--)
        {
            Destroy(_1_Prop_Globe_L.transform.GetChild(i).gameObject);
        }

        int noOfChild_5 = _1_Prop_Globe_R.transform.childCount;
        for (int i = noOfChild_5 - 1; i >= 0; i--)
        {
            Destroy(_1_Prop_Globe_R.transform.GetChild(i).gameObject);
        }


        int noOfChild_6 = _2_Prop_Globe_C.transform.childCount;
        for (int i = noOfChild_6 - 1; i >= 0; i--)
        {
            Destroy(_2_Prop_Globe_C.transform.GetChild(i).gameObject);
        }

        int noOfChild_7 = _2_Prop_Globe_B.transform.childCount;
        for (int i = noOfChild_7 - 1; i >= 0; i--)
        {
            Destroy(_2_Prop_Globe_B.transform.GetChild(i).gameObject);
        }

        int noOfChild_8 = _2_Prop_Globe_T.transform.childCount;
        for (int i = noOfChild_8 - 1; i >= 0; i--)
        {
            Destroy(_2_Prop_Globe_T.transform.GetChild(i).gameObject);
        }

        int noOfChild_9 = _2_Prop_Globe_L.transform.childCount;
        for (int i = noOfChild_9 - 1; i >= 0; i--)
        {
            Destroy(_2_Prop_Globe_L.transform.GetChild(i).gameObject);
        }

        int noOfChild_10 = _2_Prop_Globe_R.transform.childCount;
        for (int i = noOfChild_10 - 1; i >= 0; i--)
        {
            Destroy(_2_Prop_Globe_R.transform.GetChild(i).gameObject);
        }
		MT.Instant_arrow();
    }
    /// <summary>
    /// Hides all panels, moves the UI camera to x = -50, shows the play-button screen, destroys the
    /// level object held by the level-select script and frees unused assets. It then enables the
    /// main screen script and disables morning_level_16_script.
    /// </summary>
    public void Action_Home()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-50f, 1f, -5f);
        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.main_screen_script.enabled = true;
        all_ref.morning_level_16_script.enabled = false;
    }

    /// <summary>
    /// Same teardown as Action_Home, but it sets ScreenID 4, moves the camera to x = -100, shows
    /// the morning theme-select screen and enables the level-select script.
    /// </summary>
    public void Action_Levels()
    {

        Main_Screen_UI.ScreenID = 4;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-100f, 1f, -5f);
        all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.morning_levels_select_script.enabled = true;
        all_ref.morning_level_16_script.enabled = false;
    }

    /// <summary>
    /// Tears down this level and disables morning_level_16_script before asking the level-select
    /// script to start level 17.
    /// </summary>
    public void Action_Next()
    {

        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        pause_bool = false;
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
        all_ref.morning_level_16_script.enabled = false;
        all_ref.morning_levels_select_script.Action_Level17_1();
        _level_cmpltd.SetActive(false);
    }

    /// <summary>
    /// Hides the panel and the pause overlay and returns touch to play mode; ScreenID 5 maps Escape
    /// back to pause.
    /// </summary>
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
        pause_bool = false;
        _pause.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }

    /// <summary>
    /// Slides the panel in with resume, reset and levels shown; ScreenID 6 maps Escape to resume.
    /// </summary>
    public void Action_Pause_IN_Game()
    {
        Main_Screen_UI.ScreenID = 6;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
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
    /// Resets first, so the next OnEnable finds the props, timer and counter back at their start
    /// values.
    /// </summary>
    void OnDisable()
    {
        Reset_level_16();
        _1_prop_strip_circle_script.enabled = false;
        _2_prop_astrip_circle_script.enabled = false;
        _1_Prop_C_script.enabled = false;
        _1_Prop_T_script.enabled = false;
        _1_Prop_B_script.enabled = false;
        _1_Prop_R_script.enabled = false;
        _1_Prop_L_script.enabled = false;
        _2_Prop_C_script.enabled = false;
        _2_Prop_T_script.enabled = false;
        _2_Prop_B_script.enabled = false;
        _2_Prop_R_script.enabled = false;
        _2_Prop_L_script.enabled = false;
        _1_GT_Script.enabled = false;
        _2_GT_Script.enabled = false;
        for (int b = 0; b < stand_script.Length; b++)
        {
            stand_script[b].enabled = false;
        }
        // Hides this level's entry (index 15) in the level-select active list.
        all_ref.morning_levels_select_script.levels_Active_inactive[15].SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }

    /// <summary>
    /// On losing focus during play, with neither latch set, it opens the pause menu and keeps
    /// InputX enabled. After a result it changes nothing.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if(!paused)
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
                InputX.enabled = true;
            }
        }
    }
}
