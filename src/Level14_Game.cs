/*
 * Runs one kite-shooting level. Four kites drift on random animations, and when something sets a
 * kite's Rigidbody to kinematic, Update plays a one-time drop animation for that kite. A countdown
 * runs while the level is not paused. The level completes when Score_n_timer_Script.counter_prop
 * reaches 4 and fails when the timer reaches zero; a pair of once-flags guards each outcome, and
 * each outcome slides complete_screen into view with its own set of buttons. Button handlers and
 * the Escape key move between play, pause and result using Main_Screen_UI.ScreenID values 5, 6 and
 * 7. OnEnable sets the level up, and Reset_level_14 and OnDisable return kites, flags, timer and
 * panels to their starting state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level14_Game : MonoBehaviour
{
    public MultiTouch MT;
    public ALl_refernce all_ref;
    public Kite_Target _1_kite_target_script;
    public Kite_Target _2_kite_target_script;
    public Kite_Target _3_kite_target_script;
    public Kite_Target _4_kite_target_script;
    public Transform _1_kite;
    public Transform _2_kite;
    public Transform _3_kite;
    public Transform _4_kite;
    /// <summary>
    /// Start positions captured in OnEnable; Reset_level_14 and OnDisable put the kites back here
    /// before the drift restarts.
    /// </summary>
    public Vector3 initial_pos_1_kite;
    public Vector3 initial_pos_2_kite;
    public Vector3 initial_pos_3_kite;
    public Vector3 initial_pos_4_kite;


    public PRIDALIN.PRIDALINAnimationCurve _1_kite_curve;
    public PRIDALIN.PRIDALINAnimationCurve _2_kite_curve;
    public PRIDALIN.PRIDALINAnimationCurve _3_kite_curve;
    public PRIDALIN.PRIDALINAnimationCurve _4_kite_curve;

    public PRIDALIN.PRIDALINAnimationCurve drop_dead_angle;
    public PRIDALIN.PRIDALINAnimationCurve drop_dead_position;
    /// <summary>
    /// One flag per kite, so its drop animation starts only once while its Rigidbody stays
    /// kinematic. Reset_level_14 clears these flags.
    /// </summary>
    public bool Once_1_;
    public bool Once_2_;
    public bool Once_3_;
    public bool Once_4_;

    GameObject[] gameObjects;

    public Camera UIcam;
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
    /// Only gates the timer countdown in Update. Kite drift and drop detection keep running while
    /// it is true.
    /// </summary>
    public bool pause_bool;
    public PRIDALIN.PRIDALINAnimationCurve curve_screen;
    /// <summary>
    /// Both outcomes set this flag and level_fails_once together, so once either result screen
    /// shows, the other outcome can no longer trigger.
    /// </summary>
    public bool levels_completes_once;
    public bool level_fails_once;

    // Level14 Instance
    public static Level14_Game InstanceLevel1_14;
    private void Awake()
    {
        InstanceLevel1_14 = this;
    }
    private void OnEnable()
    {

        // ----------------------------------------------------- Level 14 section ----------------------------------------------------------
        ALl_refernce.LevelNum = 14;
        PRIDALIN.Animation2D.CacheAnimation2D(100);

        // These positions must be read before the drift animations below start moving the kites.
        initial_pos_1_kite = _1_kite.localPosition;
        initial_pos_2_kite = _2_kite.localPosition;
        initial_pos_3_kite = _3_kite.localPosition;
        initial_pos_4_kite = _4_kite.localPosition;

        _1_kite_target_script.enabled = true;
        _2_kite_target_script.enabled = true;
        _3_kite_target_script.enabled = true;
        _4_kite_target_script.enabled = true;

        // Each kite's drift target is its current position offset by a random 1 to 5 units on each
        // axis. The other two arguments are also random, so the four kites do not move alike.
        PRIDALIN.Animation2D.DoAnimate(_1_kite, new Vector3(_1_kite.localPosition.x + Random.Range(1f, 5f), _1_kite.localPosition.y + Random.Range(1f, 5f), _1_kite.localPosition.z + Random.Range(1f, 5f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, Random.Range(0.0f, 1), _1_kite_curve, Random.Range(5f, 7f), new Vector3(1, 1, 1));
        PRIDALIN.Animation2D.DoAnimate(_2_kite, new Vector3(_2_kite.localPosition.x + Random.Range(1f, 5f), _2_kite.localPosition.y + Random.Range(1f, 5f), _2_kite.localPosition.z + Random.Range(1f, 5f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, Random.Range(0.0f, 1), _2_kite_curve, Random.Range(5f, 7f), new Vector3(1, 1, 1));
        PRIDALIN.Animation2D.DoAnimate(_3_kite, new Vector3(_3_kite.localPosition.x + Random.Range(1f, 5f), _3_kite.localPosition.y + Random.Range(1f, 5f), _3_kite.localPosition.z + Random.Range(1f, 5f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, Random.Range(0.0f, 1), _3_kite_curve, Random.Range(5f, 7f), new Vector3(1, 1, 1));
        PRIDALIN.Animation2D.DoAnimate(_4_kite, new Vector3(_4_kite.localPosition.x + Random.Range(1f, 5f), _4_kite.localPosition.y + Random.Range(1f, 5f), _4_kite.localPosition.z + Random.Range(1f, 5f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, Random.Range(0.0f, 1), _4_kite_curve, Random.Range(5f, 7f), new Vector3(1, 1, 1));

        // Index 13 is the same slot OnDisable uses in levels_Active_inactive. Reset_level_14
        // reloads the timer from the same entry.
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[13].Timer_array[0];

        intial_pos_cmplt_screen = complete_screen.localPosition;
        // This flag is false during play (here, in reset and in resume) and true whenever a menu
        // or result panel is up.
        all_ref.MultiTouch.universal_touch_enable_disable = false;
        // Completion is detected when this counter reaches 4 in Update, so it must start at zero.
        Score_n_timer_Script.counter_prop = 0;


    }

    // Update is called once per frame
    void Update()
    {



        // The else-if chain starts at most one kite's drop per frame. If two kites turn kinematic
        // in the same frame, the second is handled on the next frame.
        if (_1_kite.GetComponent<Rigidbody>().isKinematic && !Once_1_)
        {
            Once_1_ = true;
            // The drift animation is removed first so it does not fight the drop animations on the
            // same transform.
            PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_1_kite);
            // Tilts the kite to -90 degrees on x while keeping y and z. The next line lowers it to
            // local y = -1 using the drop_dead_position curve.
            PRIDALIN.Animation2D.DoAnimate(_1_kite, new Vector3(-90, _1_kite.localEulerAngles.y, _1_kite.localEulerAngles.z), PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0.0f, drop_dead_angle, 0.5f, new Vector3(1, 1, 1));
            PRIDALIN.Animation2D.DoAnimate(_1_kite, new Vector3(_1_kite.localPosition.x, -1f, _1_kite.localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, drop_dead_position, 0.5f, new Vector3(1, 1, 1));
        }
        else if (_2_kite.GetComponent<Rigidbody>().isKinematic && !Once_2_)
        {
            Once_2_ = true;
            PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_2_kite);
            PRIDALIN.Animation2D.DoAnimate(_2_kite, new Vector3(-90, _2_kite.localEulerAngles.y, _2_kite.localEulerAngles.z), PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0.0f, drop_dead_angle, 0.5f, new Vector3(1, 1, 1));
            PRIDALIN.Animation2D.DoAnimate(_2_kite, new Vector3(_2_kite.localPosition.x, -1f, _2_kite.localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, drop_dead_position, 0.5f, new Vector3(1, 1, 1));
        }
        else if (_3_kite.GetComponent<Rigidbody>().isKinematic && !Once_3_)
        {
            Once_3_ = true;
            PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_3_kite);
            PRIDALIN.Animation2D.DoAnimate(_3_kite, new Vector3(-90, _3_kite.localEulerAngles.y, _3_kite.localEulerAngles.z), PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0.0f, drop_dead_angle, 0.5f, new Vector3(1, 1, 1));
            PRIDALIN.Animation2D.DoAnimate(_3_kite, new Vector3(_3_kite.localPosition.x, -1f, _3_kite.localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, drop_dead_position, 0.5f, new Vector3(1, 1, 1));
        }
        else if (_4_kite.GetComponent<Rigidbody>().isKinematic && !Once_4_)
        {
            Once_4_ = true;
            PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_4_kite);
            PRIDALIN.Animation2D.DoAnimate(_4_kite, new Vector3(-90, _4_kite.localEulerAngles.y, _4_kite.localEulerAngles.z), PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0.0f, drop_dead_angle, 0.5f, new Vector3(1, 1, 1));
            PRIDALIN.Animation2D.DoAnimate(_4_kite, new Vector3(_4_kite.localPosition.x, -1f, _4_kite.localPosition.z), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, drop_dead_position, 0.5f, new Vector3(1, 1, 1));

        }


        if (!pause_bool)
        {
            // Clamped at zero so the display never goes negative. For example, 0.01 minus a 0.016
            // frame gives 0, shown as "0.00".
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
            // The "f2" format keeps two decimals, so 12.3456 becomes "12.35". The same text goes
            // to the label and its shadow.
            string tempTime_1 = Timer_value.ToString("f2");

            _Timer.text = tempTime_1;
            _Timer_Shdw.text = tempTime_1;


        }




        // This check runs before the failure check. If the last kite scores on the frame the timer
        // reaches zero, completion sets level_fails_once first and failure is skipped.
        if (Score_n_timer_Script.counter_prop == 4 && !levels_completes_once)
        {
            levels_completes_once = true;
            level_fails_once = true;
            // Input stays off until after_levels_completes turns it back on after its half-second
            // wait.
            PRIDALIN.InputX.enabled = false;
            Main_Screen_UI.ScreenID = 7;
            StartCoroutine(after_levels_completes());
            pause_bool = true;
        }

        // The timer was clamped above, so "<= 0" fires exactly when it reaches zero.
        if (Timer_value <= 0 && !level_fails_once)
        {

            pause_bool = true;
            Timer_value = 0f;
            level_fails_once = true;
            levels_completes_once = true;

            _level_Failed.SetActive(true);
            // Slides the result panel to local (0, 0, -2.5). Every close action moves it back to y
            // = -15.
            PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
            if (all_ref.main_screen_script.soundON)
            {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();
            }
            Main_Screen_UI.ScreenID = 7;

            // The failure panel offers retry, home and levels, but not resume or next.
            resume_btn.SetActive(false);
            Resetter_btn.SetActive(true);
            Home_btn.SetActive(true);
            levels_btn.SetActive(true);
            next_btn.SetActive(false);

            all_ref.MultiTouch.universal_touch_enable_disable = true;


        }

        // Escape maps the current ScreenID to an action: 5 (playing) pauses, 6 (paused) resumes,
        // and 7 (result shown) goes to the level list.
        if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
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

    IEnumerator after_levels_completes()
    {
        // WaitForSeconds uses scaled time, so the half-second delay stretches if Time.timeScale is
        // lowered.
        yield return new WaitForSeconds(.5f);

        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
            all_ref.MultiTouch.Bow_arrow_audioSource.Play();
        }
        all_ref.MultiTouch.universal_touch_enable_disable = true;

        _level_cmpltd.SetActive(true);

        PRIDALIN.InputX.enabled = true;

        // Progress only advances when terminator_comparator_1 is at least the stored count. For
        // example, 14 against a count of 14 stores 15, while 14 against 15 leaves it unchanged, so
        // replaying an earlier level adds nothing.
        if (Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
        {
            all_ref.morning_levels_select_script.counter_for_level_completion_data++;
            // The new count is saved under "Number_of_level_completed" and written out
            // immediately.
            PRIDALIN.PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
            PRIDALIN.PlayerPrefsX.Save();
        }

        // The completion panel offers home, levels and next, but not resume or retry.
        resume_btn.SetActive(false);
        Resetter_btn.SetActive(false);
        Home_btn.SetActive(true);
        levels_btn.SetActive(true);
        next_btn.SetActive(true);

        PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));

    }

    public void Action_Resetter()
    {
        // The retry button delegates to all_ref rather than resetting this level directly.
        all_ref.OnOKClicked();
    }
    public void Reset_level_14()
    {

        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }


        // Animations stop before the positions are restored. The drift restarted below reads
        // localPosition, so its random targets are measured from the start positions.
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_1_kite);
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_2_kite);
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_3_kite);
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_4_kite);

        _1_kite.localPosition = initial_pos_1_kite;
        _2_kite.localPosition = initial_pos_2_kite;
        _3_kite.localPosition = initial_pos_3_kite;
        _4_kite.localPosition = initial_pos_4_kite;

        // Every kite gets the fixed start rotation (0, 180, 25), the same one OnDisable applies.
        _1_kite.localEulerAngles = new Vector3(0, 180, 25);
        _2_kite.localEulerAngles = new Vector3(0, 180, 25);
        _3_kite.localEulerAngles = new Vector3(0, 180, 25);
        _4_kite.localEulerAngles = new Vector3(0, 180, 25);

        DestroyAllObjects();
        Score_n_timer_Script.counter_prop = 0;

        // Moves the result panel down to y = -15, the same spot all close actions use.
        PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);

        // Reloads the full countdown from the same time table entry OnEnable uses.
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[13].Timer_array[0];

        levels_completes_once = false;
        level_fails_once = false;

        PRIDALIN.Animation2D.DoAnimate(_1_kite, new Vector3(_1_kite.localPosition.x + Random.Range(1f, 5f), _1_kite.localPosition.y + Random.Range(1f, 5f), _1_kite.localPosition.z + Random.Range(1f, 5f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, Random.Range(0.0f, 1), _1_kite_curve, Random.Range(5f, 7f), new Vector3(1, 1, 1));
        PRIDALIN.Animation2D.DoAnimate(_2_kite, new Vector3(_2_kite.localPosition.x + Random.Range(1f, 5f), _2_kite.localPosition.y + Random.Range(1f, 5f), _2_kite.localPosition.z + Random.Range(1f, 5f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, Random.Range(0.0f, 1), _2_kite_curve, Random.Range(5f, 7f), new Vector3(1, 1, 1));
        PRIDALIN.Animation2D.DoAnimate(_3_kite, new Vector3(_3_kite.localPosition.x + Random.Range(1f, 5f), _3_kite.localPosition.y + Random.Range(1f, 5f), _3_kite.localPosition.z + Random.Range(1f, 5f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, Random.Range(0.0f, 1), _3_kite_curve, Random.Range(5f, 7f), new Vector3(1, 1, 1));
        PRIDALIN.Animation2D.DoAnimate(_4_kite, new Vector3(_4_kite.localPosition.x + Random.Range(1f, 5f), _4_kite.localPosition.y + Random.Range(1f, 5f), _4_kite.localPosition.z + Random.Range(1f, 5f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, Random.Range(0.0f, 1), _4_kite_curve, Random.Range(5f, 7f), new Vector3(1, 1, 1));

        // The Once flags and isKinematic are cleared together. Clearing only the flags would
        // restart the drop animation on a still-kinematic kite in the next Update.
        Once_1_ = false;
        Once_2_ = false;
        Once_3_ = false;
        Once_4_ = false;


        _1_kite.GetComponent<Rigidbody>().isKinematic = false;
        _2_kite.GetComponent<Rigidbody>().isKinematic = false;
        _3_kite.GetComponent<Rigidbody>().isKinematic = false;
        _4_kite.GetComponent<Rigidbody>().isKinematic = false;

        all_ref.MultiTouch.universal_touch_enable_disable = false;
        // The target scripts are re-enabled by name after half a second through Active.
        // Reset_level_14 never disables them itself; OnDisable does that after calling it.
        Invoke("Active", 0.5f);
    }

    public void Active()
    {
        _1_kite_target_script.enabled = true;
        _2_kite_target_script.enabled = true;
        _3_kite_target_script.enabled = true;
        _4_kite_target_script.enabled = true;
    }
    public void DestroyAllObjects()
    {
        // This local array hides the gameObjects field. Every object tagged "Arrow" is destroyed
        // before MT.Instant_arrow is called.
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
        for (var i = 0; i < gameObjects.Length; i++)
        {
            Destroy(gameObjects[i]);
        }
        MT.Instant_arrow();
    }
    public void Action_Home()
    {


        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        // Closes the panel and unpauses before switching to the main screen, so the level is not
        // left paused.
        PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);

        // The UI camera jumps to x = -50 for the home screen; Action_Levels uses x = -100 for the
        // theme select screen.
        UIcam.transform.localPosition = new Vector3(-50, 1, -5);
        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);

        // The loaded level object is destroyed before unused assets are unloaded, so its assets
        // can be freed.
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.main_screen_script.enabled = true;
        // Disabling morning_level_14_script runs that script's OnDisable, which resets the level.
        all_ref.morning_level_14_script.enabled = false;
    }
    public void Action_Levels()
    {
        // ScreenID 4 is set before leaving, so Escape in Update no longer maps to any of this
        // level's cases.
        Main_Screen_UI.ScreenID = 4;
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);

        UIcam.transform.localPosition = new Vector3(-100, 1, -5);
        all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);

        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.morning_levels_select_script.enabled = true;
        all_ref.morning_level_14_script.enabled = false;
    }
    public void Action_Next()
    {

        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        // Unlike Home and Levels, this handler does not move the camera or set ScreenID. It hands
        // control to Action_Level15_1 after disabling the level 14 script.
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();

        pause_bool = false;
        PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));

        all_ref.morning_level_14_script.enabled = false;

        all_ref.morning_levels_select_script.Action_Level15_1();
        _level_cmpltd.SetActive(false);

    }
    /// <summary>
    /// Reached from the pause menu or from Escape on ScreenID 6. It hides only the pause panel, not
    /// the result panels.
    /// </summary>
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5;
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));

        pause_bool = false;
        _pause.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;

    }
    public void Action_Pause_IN_Game()
    {
        // ScreenID 6 makes the next Escape resume the level.
        Main_Screen_UI.ScreenID = 6;
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1, 1, 1));

        pause_bool = true;
        _pause.SetActive(true);
        // The pause panel offers resume, retry and levels. Home and next stay hidden.
        resume_btn.SetActive(true);
        Resetter_btn.SetActive(true);
        Home_btn.SetActive(false);
        levels_btn.SetActive(true);
        next_btn.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;



    }
    private void OnDisable()
    {
        // Reset_level_14 restarts the drift animations, so the lines below stop them again and
        // re-apply the start positions and rotation. This leaves the kites still while the level
        // is off.
        Reset_level_14();

        _1_kite_target_script.enabled = false;
        _2_kite_target_script.enabled = false;
        _3_kite_target_script.enabled = false;
        _4_kite_target_script.enabled = false;

        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_1_kite);
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_2_kite);
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_3_kite);
        PRIDALIN.Animation2D.StopAndRemoveAllAnimations(_4_kite);

        _1_kite.localPosition = initial_pos_1_kite;
        _2_kite.localPosition = initial_pos_2_kite;
        _3_kite.localPosition = initial_pos_3_kite;
        _4_kite.localPosition = initial_pos_4_kite;

        _1_kite.localEulerAngles = new Vector3(0, 180, 25);
        _2_kite.localEulerAngles = new Vector3(0, 180, 25);
        _3_kite.localEulerAngles = new Vector3(0, 180, 25);
        _4_kite.localEulerAngles = new Vector3(0, 180, 25);
        // Hides this level's entry in the level list, using index 13 like the timer lookup.
        all_ref.morning_levels_select_script.levels_Active_inactive[13].SetActive(false);

        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }


    /// <summary>
    /// When the app resumes, nothing else happens. When it goes to the background after a result is
    /// shown, nothing happens either.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            paused = true;

        }
        else if (levels_completes_once || level_fails_once)
        {

            paused = true;

        }
        else if (!levels_completes_once || !level_fails_once)
        {
            // Reached only when both once-flags are false, meaning the level is still in play. It
            // opens the pause menu and re-enables InputX.
            Action_Pause_IN_Game();
            PRIDALIN.InputX.enabled = true;
        }
    }
}
