/*
 * Runs one timed level with five props. OnEnable records each prop's starting local position,
 * enables its Ground_Target script, and loads the countdown from
 * GameNo_morning_Time[1].Timer_array[0]. Each frame, Update counts the timer down while unpaused
 * and reads the static Score_n_timer_Script.counter_prop, which is shared between levels. Five
 * hits open the completion screen through a coroutine, and a timer at zero opens the failure
 * screen. Button handlers slide complete_screen in (y 0) or out (y -15), swap panels and set the
 * static Main_Screen_UI.ScreenID that Escape dispatches on. Disabling the component resets the
 * level and hides its level root.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
using System.Collections.Generic;

public class Level2_Game : MonoBehaviour
{

    public MultiTouch MT;
    public ALl_refernce all_ref;
    /// <summary>
    /// One target script per prop. OnEnable and Active enable all five, and OnDisable disables
    /// them.
    /// </summary>
    public Ground_Target prop1_script_Left, prop2_script_Right, prop3_script_Front, prop4_script_Center, prop5_script_Back;
    public Transform _prop1, _prop2, _prop3, _prop4, _prop5;
    /// <summary>
    /// Captured on every OnEnable and written back by Reset_level_2. Because OnDisable resets
    /// positions first, re-enabling captures the restored positions rather than moved ones.
    /// </summary>
    public Vector3 _intial_pos_prop1, _intial_pos_prop2, _intial_pos_prop3, _intial_pos_prop4, _intial_pos_prop5;

    public Camera UIcam;
    /// <summary>
    /// Filled by DestroyAllObjects with every active object tagged "Arrow".
    /// </summary>
    private GameObject[] gameObjects;

    #region Screens

    /// <summary>
    /// While true the countdown stops. It is set whenever the pause, completion or failure overlay
    /// is showing.
    /// </summary>
    public bool pause_bool;
    /// <summary>
    /// Seconds remaining, clamped so it never drops below 0.
    /// </summary>
    public float Timer_value;
    public TextMesh _Timer;
    public TextMesh _Timer_Shdw;
    public GameObject _level_cmpltd, _level_Failed, _pause;
    #endregion

    #region End_Screen

    public Transform complete_screen;
    public Vector3 intial_pos_cmplt_screen;
    public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
    public PRIDALINAnimationCurve curve_screen;
    #endregion

    #region seperators
    /// <summary>
    /// End-state latches. Both branches in Update set both flags, so only the first end state
    /// reached fires. Reset_level_2 clears them again.
    /// </summary>
    public bool levels_completes_once;
    public bool level_fails_once;
    #endregion

    //============= INSTANTIATE ==============
    #region Instance

    public static Level2_Game InstanceLevel1_2;
    #endregion



    void Awake()
    {

        // Static handle to the most recently awoken instance.
        InstanceLevel1_2 = this;

    }

    void OnEnable()
    {
        // Static level number, rewritten to 2 every time this level is enabled.
        ALl_refernce.LevelNum = 2;
        _intial_pos_prop1 = _prop1.localPosition;
        _intial_pos_prop2 = _prop2.localPosition;
        _intial_pos_prop3 = _prop3.localPosition;
        _intial_pos_prop4 = _prop4.localPosition;
        _intial_pos_prop5 = _prop5.localPosition;
        prop1_script_Left.enabled = true;
        prop2_script_Right.enabled = true;
        prop3_script_Front.enabled = true;
        prop4_script_Center.enabled = true;
        prop5_script_Back.enabled = true;

        // Entry 1 of the timing table holds this level's time. The same index 1 selects the level
        // root hidden in OnDisable.
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[1].Timer_array[0];
        intial_pos_cmplt_screen = complete_screen.localPosition;
        // False during play; every overlay that opens sets it back to true.
        all_ref.MultiTouch.universal_touch_enable_disable = false;
        // The counter is static and shared, so it is zeroed here so hits from another level do not
        // carry over.
        Score_n_timer_Script.counter_prop = 0;

        
    }

    void Update()
    {
        #region Timer Of Screen
        if (!pause_bool)
        {
            // Clamps at zero. With 0.01 s left and a 0.016 s frame, the value becomes 0 rather
            // than -0.006.
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
            // "f2" formats to two decimals, so 12.3456 displays as "12.35". The shadow text gets
            // the same string.
            string _Timer_value_showing = Timer_value.ToString("f2");
            _Timer.text = _Timer_value_showing;
            _Timer_Shdw.text = _Timer_value_showing;
        }
        #endregion
        #region LEVELS COMPLETED SCREEN
        // Five hits, one per prop, complete the level. Setting level_fails_once too blocks the
        // failure branch, and pause_bool stops the timer during the coroutine's 0.5 s wait. InputX
        // stays off until the coroutine re-enables it.
        if (Score_n_timer_Script.counter_prop >= 5 && !levels_completes_once)
        {
            levels_completes_once = true;
            level_fails_once = true;
            InputX.enabled = false;
            Main_Screen_UI.ScreenID = 7;
            StartCoroutine(after_levels_completes());
            pause_bool = true;
        }
        #endregion
        #region LEVELS_FAILED_SCREEN
        // The timer reached zero before completion. Setting levels_completes_once also stops a
        // late fifth hit from opening the completion screen afterwards.
        if (Timer_value <= 0f && !level_fails_once)
        {
            pause_bool = true;
            Timer_value = 0f;
            level_fails_once = true;
            levels_completes_once = true;
            _level_Failed.SetActive(true);
            // Slides the end panel to y 0 over 0.25 s with curve_screen. The same call with y -15
            // hides it elsewhere.
            Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
            resume_btn.SetActive(false);
            Resetter_btn.SetActive(true);
            Home_btn.SetActive(true);
            levels_btn.SetActive(true);
            next_btn.SetActive(false);
            Main_Screen_UI.ScreenID = 7;
            if (all_ref.main_screen_script.soundON == true)
            {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();
            }
            all_ref.MultiTouch.universal_touch_enable_disable = true;
        }
        #endregion
        #region Back_KeyPress
        // Escape acts on the current screen: 5 (playing) pauses, 6 (paused) resumes, 7 (end
        // screen) goes to level select. Any other ID is ignored.
        if (InputX.GetKeyUp(KeyCode.Escape) == true)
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
        #endregion
    }

    /// <summary>
    /// Waits 0.5 s before showing the completion panel, playing the sound and saving progress.
    /// Reset, Resume and Pause are hidden here, while Next is shown.
    /// </summary>
    IEnumerator after_levels_completes()
    {
        #region Levels_complete_Actions
        yield return new WaitForSeconds(0.5f);
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
            all_ref.MultiTouch.Bow_arrow_audioSource.Play();
        }
        all_ref.MultiTouch.universal_touch_enable_disable = true;
        _level_cmpltd.SetActive(true);
        InputX.enabled = true;
        // Progress advances only when terminator_comparator_1 is at least the stored count. With
        // both at 3, the count becomes 4 and is saved; with the count already at 5 and the
        // comparator at 3, nothing is written.
        if (Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
        {
            all_ref.morning_levels_select_script.counter_for_level_completion_data++;
            PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
            PlayerPrefsX.Save();
        }
        resume_btn.SetActive(false);
        Resetter_btn.SetActive(false);
        Home_btn.SetActive(true);
        levels_btn.SetActive(true);
        next_btn.SetActive(true);
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        #endregion
    }

    #region Resetter
    public void Action_Resetter()
    {
        // Delegates the reset request to the shared reference object instead of calling
        // Reset_level_2 here.
        all_ref.OnOKClicked();
    }
    /// <summary>
    /// Returns the level to its start state. It restores prop positions and rotations, destroys
    /// arrows, zeroes the counter, hides every overlay, reloads the timer and clears both latches.
    /// The prop scripts are re-enabled 0.5 s later through Active.
    /// </summary>
    public void Reset_level_2()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        _prop1.localPosition = _intial_pos_prop1;
        _prop2.localPosition = _intial_pos_prop2;
        _prop3.localPosition = _intial_pos_prop3;
        _prop4.localPosition = _intial_pos_prop4;
        _prop5.localPosition = _intial_pos_prop5;
        // Every prop gets yaw 180, whatever rotation it was recorded with.
        _prop1.localEulerAngles = new Vector3(0f,180f,0f);
        _prop2.localEulerAngles = new Vector3(0f, 180f, 0f);
        _prop3.localEulerAngles = new Vector3(0f, 180f, 0f);
        _prop4.localEulerAngles = new Vector3(0f, 180f, 0f);
        _prop5.localEulerAngles = new Vector3(0f, 180f, 0f);
        DestroyAllObjects();
        Score_n_timer_Script.counter_prop = 0;
        Score_n_timer_Script.counter_prop = 0;
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[1].Timer_array[0];
        levels_completes_once = false;
        level_fails_once = false;
        all_ref.MultiTouch.universal_touch_enable_disable = false;
        // Invoke looks the method up by name, so renaming Active breaks this delayed call
        // silently.
        Invoke("Active", 0.5f);


    }
    public void Active()
    {
        prop1_script_Left.enabled = true;
        prop2_script_Right.enabled = true;
        prop3_script_Front.enabled = true;
        prop4_script_Center.enabled = true;
        prop5_script_Back.enabled = true;
    }
    public void DestroyAllObjects()
    {
        // FindGameObjectsWithTag returns only active objects, so inactive arrows are left in
        // place.
        gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
        for (int i = 0; i < gameObjects.Length; i++)
        {
            Destroy(gameObjects[i]);
        }
        // Called after the arrows are queued for destruction. Unity's Destroy takes effect at the
        // end of the frame.
        MT.Instant_arrow();
    }
    #endregion

    #region Screen_button_Funtions

    #region Home_button
    /// <summary>
    /// Returns to the main screen. It hides the end panel, moves the UI camera to x -50, destroys
    /// the level object held as Level_1, unloads unused assets and disables morning_level_2_script.
    /// </summary>
    public void Action_Home()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-50f, 1f, -5f);
        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.main_screen_script.enabled = true;
        all_ref.morning_level_2_script.enabled = false;//this is to remove script like other pages
    }
    #endregion
    #region Levels_button
    /// <summary>
    /// Goes to level selection with ScreenID 4 and the UI camera at x -100. The main screen script
    /// stays as it is, and the level-select script is enabled instead.
    /// </summary>
    public void Action_Levels()
    {
        Main_Screen_UI.ScreenID = 4;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();

        }

        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-100f, 1f, -5f);

        all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.morning_levels_select_script.enabled = true;
        all_ref.morning_level_2_script.enabled = false;//this is to remove script like other pages
    }
    #endregion
    #region Next_button
    /// <summary>
    /// Tears down this level like Home does, then asks the level-select script to start the next
    /// level through Action_Level3_1.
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
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        _level_cmpltd.SetActive(false);
        all_ref.morning_level_2_script.enabled = false;
        all_ref.morning_levels_select_script.Action_Level3_1();
    }
    #endregion
    #region Resume
    /// <summary>
    /// Leaves the pause menu: ScreenID back to 5, panel slid out and the countdown resumed.
    /// </summary>
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();

        }

        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = false;
        _pause.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }

    #endregion
    #region Pause
    /// <summary>
    /// Opens the pause menu with ScreenID 6. Resume, Reset and Levels are shown, while Home and
    /// Next are hidden.
    /// </summary>
    public void Action_Pause_IN_Game()
    {
        Main_Screen_UI.ScreenID = 6;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();

        }

        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = true;
        _pause.SetActive(true);
        resume_btn.SetActive(true);
        Resetter_btn.SetActive(true);
        Home_btn.SetActive(false);
        levels_btn.SetActive(true);
        next_btn.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }
    #endregion

    #endregion

    #region Disable_Reset
    void OnDisable()
    {
        // Resets before disabling the prop scripts. Reset_level_2 still schedules Active through
        // Invoke.
        Reset_level_2();
        prop1_script_Left.enabled = false;
        prop2_script_Right.enabled = false;
        prop3_script_Front.enabled = false;
        prop4_script_Center.enabled = false;
        prop5_script_Back.enabled = false;
        all_ref.morning_levels_select_script.levels_Active_inactive[1].SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }
    #endregion
    /// <summary>
    /// When the app goes to the background mid-play (neither latch set), it opens the pause menu
    /// and re-enables InputX. Returning to the foreground, or pausing after an end state, changes
    /// nothing.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused == false)
        {
            paused = true;
        }
        else
        {
            if (levels_completes_once == true || level_fails_once == true)
            {
                paused = true;
            }
            else if (levels_completes_once == false || level_fails_once == false)
            {
                Action_Pause_IN_Game();
                InputX.enabled = true;
            }
        }
    }
   
}
