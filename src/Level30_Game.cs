/*
 * Runs a timed level built from pot and balloon pairs. OnEnable activates each pair and its
 * scripts, records the pots' starting local positions and loads the countdown from
 * GameNo_morning_Time[29].Timer_array[0]. Update watches the first four balloons. When one becomes
 * inactive, its pot is animated down to local y -1.25, once per latch flag. The static
 * counter_prop reaching exactly 8 ends the level in success, and the timer reaching zero ends it
 * in failure. Pause, overlays and Escape handling all run through Main_Screen_UI.ScreenID. A reset
 * stops pot animations and restores positions, then after 0.5 s reactivates the pairs and clears
 * arrows and pot children.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
public class Level30_Game : MonoBehaviour
{

    public MultiTouch MT;

    public ALl_refernce all_ref;
    /// <summary>
    /// Pot_scripts, ballon_script, pot_prop, ballon_prop and initial_pos_pot are indexed in
    /// parallel. Loops run to Pot_scripts.Length, so each other array needs at least that many
    /// entries.
    /// </summary>
    public Pot_Target[] Pot_scripts;
    public Ballon_Target[] ballon_script;
    public GameObject[] pot_prop, ballon_prop;
    public Vector3[] initial_pos_pot;
    /// <summary>
    /// Curves[0] through Curves[3] drive the drop animation of the matching pot.
    /// </summary>
    public PRIDALINAnimationCurve[] Curves;
    /// <summary>
    /// One latch per pot, so each drop starts only once. Active clears them all.
    /// </summary>
    public bool once_1, once_2, once_3, once_4;


    private GameObject[] gameObjects;

    public Camera UIcam;

    #region Screens
    /// <summary>
    /// Seconds remaining, clamped at 0. Pausing stops it.
    /// </summary>
    public float Timer_value;
    public TextMesh _Timer;
    public TextMesh _Timer_Shdw;
    public GameObject _level_cmpltd, _level_Failed, _pause;
    public bool pause_bool;
    #endregion

    #region End_Screen

    public Transform complete_screen;
    public Vector3 intial_pos_cmplt_screen;
    public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
    public PRIDALINAnimationCurve curve_screen;
    #endregion

    #region seperators
    /// <summary>
    /// Set together in both end branches, so only the first end state reached fires until
    /// Reset_level_30 clears them.
    /// </summary>
    public bool levels_completes_once;
    public bool level_fails_once;
    #endregion

    #region Instance

    /// <summary>
    /// Static handle to the most recently awoken instance.
    /// </summary>
    public static Level30_Game InstanceLevel1_30;
    #endregion

    void Awake()
    {

        InstanceLevel1_30 = this;

    }

    void OnEnable()
    {
        // Static level number, rewritten to 30 on every enable.
        ALl_refernce.LevelNum = 30;
        for (int i = 0; i < Pot_scripts.Length; i++)
        {
            Pot_scripts[i].enabled = true;
            ballon_script[i].enabled = true;
            ballon_prop[i].SetActive(true);
            pot_prop[i].SetActive(true);
            // The position is recorded after activation, so Reset_level_30 returns each pot to
            // where it stood when the level started.
            initial_pos_pot[i] = pot_prop[i].transform.localPosition;
        }

        // Entry 29 holds this level's time. The same index selects the level root hidden in
        // OnDisable.
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[29].Timer_array[0];
        intial_pos_cmplt_screen = complete_screen.localPosition;
        all_ref.MultiTouch.universal_touch_enable_disable = false;
        // Zeroed because the counter is static and shared between levels.
        Score_n_timer_Script.counter_prop = 0;
    }

    void Update()
    {
        // activeInHierarchy is also false when a parent is inactive. The target keeps the pot's
        // current x and z and changes only y, over one second.
        if (ballon_prop[0].activeInHierarchy == false && once_1 == false)
        {
            once_1 = true;
            Animation2D.DoAnimate(pot_prop[0].transform, new Vector3(pot_prop[0].transform.localPosition.x, -1.25f, pot_prop[0].transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, Curves[0], 1f, new Vector3(1.0f, 1.0f, 1.0f));
        }
        if (ballon_prop[1].activeInHierarchy == false && once_2 == false)
        {
            once_2 = true;
            Animation2D.DoAnimate(pot_prop[1].transform, new Vector3(pot_prop[1].transform.localPosition.x, -1.25f, pot_prop[1].transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, Curves[1], 1f, new Vector3(1.0f, 1.0f, 1.0f));
        }
        if (ballon_prop[2].activeInHierarchy == false && once_3 == false)
        {
            once_3 = true;
            Animation2D.DoAnimate(pot_prop[2].transform, new Vector3(pot_prop[2].transform.localPosition.x, -1.25f, pot_prop[2].transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, Curves[2], 1f, new Vector3(1.0f, 1.0f, 1.0f));
        }
        if (ballon_prop[3].activeInHierarchy == false && once_4 == false)
        {
            once_4 = true;
            Animation2D.DoAnimate(pot_prop[3].transform, new Vector3(pot_prop[3].transform.localPosition.x, -1.25f, pot_prop[3].transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, Curves[3], 1f, new Vector3(1.0f, 1.0f, 1.0f));
        }
        #region Timer Of Screen
        if (!pause_bool)
        {
            // Clamped so a frame longer than the time left shows "0.00" rather than a negative
            // value.
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
            string _Timer_value_showing = Timer_value.ToString("f2");
            _Timer.text = _Timer_value_showing;
            _Timer_Shdw.text = _Timer_value_showing;
        }
        #endregion
        #region LEVELS COMPLETED SCREEN
        // The level completes only when the counter equals exactly 8. Setting level_fails_once
        // also blocks the failure branch, and pause_bool stops the countdown during the 0.5 s
        // delay.
        if (Score_n_timer_Script.counter_prop == 8 && !levels_completes_once)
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
        // The timer reached zero before completion. Both latches are set, so a late hit cannot
        // open the completion screen.
        if (Timer_value <= 0f && !level_fails_once)
        {
            pause_bool = true;
            Timer_value = 0f;
            level_fails_once = true;
            levels_completes_once = true;
            _level_Failed.SetActive(true);
            // Slides the end panel to y 0 over 0.25 s with curve_screen.
            Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
            if (all_ref.main_screen_script.soundON == true)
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
        #endregion
        #region Back_KeyPress
        if (InputX.GetKeyUp(KeyCode.Escape) == true)
        {
            // 5 (playing) pauses, 6 (paused) resumes, 7 (end screen) goes to level select. Any
            // other ID is ignored.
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
    /// After 0.5 s, plays the completion sound, re-enables input, saves progress and shows the
    /// panel. Next stays hidden, so Home and Levels are the only buttons offered.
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
        // both at 7, the count becomes 8 and is saved through PlayerPrefsX.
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
        next_btn.SetActive(false);
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        #endregion
    }
    #region Resetter
    public void Action_Resetter()
    {
        // Hands the reset request to the shared reference object.
        all_ref.OnOKClicked();
    }
    /// <summary>
    /// Restores the start state: pot positions, counter, overlays, timer and latches. Reactivating
    /// the pairs and clearing arrows waits for Active, 0.5 s later.
    /// </summary>
    public void Reset_level_30()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        for (int i = 0; i < pot_prop.Length; i++)
        {
            // Stops any running drop first. Otherwise an animation in progress would keep moving
            // the pot after its position is restored.
            Animation2D.StopAndRemoveAllAnimations(pot_prop[i].transform);
            pot_prop[i].transform.localPosition = initial_pos_pot[i];
        }

        Score_n_timer_Script.counter_prop = 0;
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[29].Timer_array[0];
        levels_completes_once = false;
        level_fails_once = false;
        // Invoke finds Active by name, so renaming that method breaks this call without a compile
        // error.
        Invoke("Active", 0.5f);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }
    public void Active()
    {
        for (int i = 0; i < Pot_scripts.Length; i++)
        {
            ballon_prop[i].SetActive(true);
            pot_prop[i].SetActive(true);
            Pot_scripts[i].enabled = true;
            ballon_script[i].enabled = true;
        }
        // Clearing the latches lets each pot drop again the next time its balloon disappears.
        once_1 = false;
        once_2 = false;
        once_3 = false;
        once_4 = false;
        // Arrows and pot children are therefore removed 0.5 s after the reset request, not at
        // once.
        DestroyAllObjects();
    }
    void DestroyAllObjects()
    {
        // Only active arrows are found. The local array hides the field with the same name.
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
        foreach (GameObject go in gameObjects)
        {
            Destroy(go);
        }
        // Removes every child of each of the first four pots, walking from the last index down to
        // 0.
        int childCount = pot_prop[0].transform.childCount;

        for (int i = childCount - 1; i >= 0; i--)
        {
            Destroy(pot_prop[0].transform.GetChild(i).gameObject);
        }
        int childCount1 = pot_prop[1].transform.childCount;

        for (int i = childCount1 - 1; i >= 0; i--)
        {
            Destroy(pot_prop[1].transform.GetChild(i).gameObject);
        }
        int childCount2 = pot_prop[2].transform.childCount;

        for (int i = childCount2 - 1; i >= 0; i--)
        {
            Destroy(pot_prop[2].transform.GetChild(i).gameObject);
        }
        int childCount3 = pot_prop[3].transform.childCount;

        for (int i = childCount3 - 1; i >= 0; i--)
        {
            Destroy(pot_prop[3].transform.GetChild(i).gameObject);
        }
        // Called after the arrows and children are queued for destruction, which Unity applies at
        // frame end.
        MT.Instant_arrow();
    }
    #endregion

    #region Screen_button_Funtions

    #region Home_button
    /// <summary>
    /// Returns to the main screen. It moves the UI camera to x -50, destroys Level_1, unloads
    /// unused assets and disables morning_level_30_script.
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
        all_ref.morning_level_30_script.enabled = false;//this is to remove script like other pages
    }
    #endregion
    #region Levels_button
    /// <summary>
    /// ScreenID 4, UI camera at x -100 and the level-select script enabled.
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
        all_ref.morning_level_30_script.enabled = false;//this is to remove script like other pages
    }
    #endregion
    #region Next_button
    /// <summary>
    /// Tears the level down and then goes through Action_Levels, so this ends on the level
    /// selection screen.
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
        Action_Levels();
        _pause.SetActive(false);
    }
    #endregion
    #region Resume
    /// <summary>
    /// ScreenID back to 5, end panel slid out and the countdown resumed.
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
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }
    #endregion
    #region Pause
    /// <summary>
    /// ScreenID 6. Resume, Reset and Levels are shown, while Home and Next are hidden.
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
    public void OnDisable()
    {
        // Resets first, then deactivates every pair and its scripts.
        Reset_level_30();
        for (int i = 0; i < Pot_scripts.Length; i++)
        {
            Pot_scripts[i].enabled = false;
            ballon_script[i].enabled = false;
            ballon_prop[i].SetActive(false);
            pot_prop[i].SetActive(false);
        }
        // Hides this level's root, entry 29.
        all_ref.morning_levels_select_script.levels_Active_inactive[29].SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }
    #endregion
    /// <summary>
    /// When the app goes to the background during play (no latch set), it opens the pause menu and
    /// re-enables InputX. Otherwise nothing changes.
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
