/*
 * Runs one timed level with two sets of four spinning ring parts and two ground props. OnEnable
 * turns on the target scripts, records the starting rotations and positions, starts the ring
 * animations and loads the countdown from the shared score and time table. Update spins two props,
 * counts the timer down while not paused, and ends the level when either the shared hit counter
 * reaches 10 or the timer reaches zero; a pair of once-flags lets only one ending fire. Button
 * handlers pause, resume, retry or leave the level, and a reset restores the recorded state and
 * restarts the ring animations half a second later through Active. OnDisable runs that reset and
 * then switches everything off, so the next OnEnable starts from the restored state.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level28_Game2 : MonoBehaviour 
{
    #region Variable Declation
    public MultiTouch MT;

    public ALl_refernce all_ref;

    public Ground_Target GT_1_script;

    public Ground_Target GT_2_script;

    public _Stand_Target _1_stand;
    public _Stand_Target _2_stand;

    public Rotating_Target_Ring ring_1_script;

    public Rotating_Target_Ring ring_2_script;

    /// <summary>
    /// Every loop here runs over globe_1.Length and uses the same index into globe_2, both part
    /// arrays and both initial_euler arrays, so each of those must have at least as many entries as
    /// globe_1.
    /// </summary>
    public Rotating_Target_Ring_Globe[] globe_1;
    public Rotating_Target_Ring_Globe[] globe_2;

    /// <summary>
    /// The animation calls index parts 0 to 3 directly, so each part array needs four entries;
    /// children attached to these parts are destroyed on reset.
    /// </summary>
    public GameObject[] circle_prop_part;
    public GameObject[] circle_prop_part2;

    public Transform GT_1_prop;
    public Transform GT_2_prop;

    public Transform complete_prop;
    public Transform complete_prop_2;

    /// <summary>
    /// Written by index in OnEnable and never allocated here, so the arrays must already be sized;
    /// Active and OnDisable snap the parts back to these angles.
    /// </summary>
    public Vector3[] initial_euler_part1;
    public Vector3[] initial_euler_part2;

    /// <summary>
    /// Captured in OnEnable and written back to GT_1_prop and GT_2_prop by Reset_level_58.
    /// </summary>
    public Vector3 initial_pos_1;
    public Vector3 initial_euler_1;

    public Vector3 initial_pos_2;
    public Vector3 initial_euler_2;


    /// <summary>
    /// Curve curve_1_N drives part N-1 of the first set, and curve_2_N drives the same index of the
    /// second set.
    /// </summary>
    public PRIDALINAnimationCurve curve_1_1;
    public PRIDALINAnimationCurve curve_1_2;
    public PRIDALINAnimationCurve curve_1_3;
    public PRIDALINAnimationCurve curve_1_4;

    public PRIDALINAnimationCurve curve_2_1;
    public PRIDALINAnimationCurve curve_2_2;
    public PRIDALINAnimationCurve curve_2_3;
    public PRIDALINAnimationCurve curve_2_4;

    /// <summary>
    /// Scratch array filled by FindGameObjectsWithTag in DestroyAllObjects.
    /// </summary>
    private GameObject[] gameObjects;

    public Camera UIcam;

    /// <summary>
    /// Seconds left, reloaded from the table on enable and reset, and clamped so it never goes
    /// below 0.
    /// </summary>
    public float Timer_value;

    public TextMesh _Timer;

    public TextMesh _Timer_Shdw;

    public GameObject _level_cmpltd;

    public GameObject _level_Failed;

    public GameObject _pause;

    public Transform complete_screen;

    /// <summary>
    /// Recorded in OnEnable from complete_screen's local position.
    /// </summary>
    public Vector3 intial_pos_cmplt_screen;

    public GameObject resume_btn;

    public GameObject Resetter_btn;

    public GameObject Home_btn;

    public GameObject levels_btn;

    public GameObject next_btn;

    /// <summary>
    /// While true the countdown freezes. It is set by pause and by both endings, and cleared by
    /// resume, reset, home, levels and next.
    /// </summary>
    public bool pause_bool = false;

    public PRIDALINAnimationCurve curve_screen;

    /// <summary>
    /// Both endings set both flags, so whichever ending fires first blocks the other until
    /// Reset_level_58 clears them.
    /// </summary>
    public bool levels_completes_once = false;

    public bool level_fails_once = false;

    // **** Making it Singleton **** // 
    public static Level28_Game2 InstanceLevel2_28;
    /// <summary>
    /// Each Awake overwrites the static reference, so it points at the instance that woke last.
    /// </summary>
    void Awake()
    {
        InstanceLevel2_28 = this;
    }
    // **** Making it Singleton **** // 
    #endregion

    #region Built in Functions


    void OnEnable()
    {
        ALl_refernce.LevelNum = 58;

        ring_1_script.enabled = true;
        ring_2_script.enabled = true;

        GT_1_script.enabled = true;
        GT_2_script.enabled = true;

        _1_stand.enabled = true;
        _2_stand.enabled = true;

        // Animations are stopped before the angles are read, so no running tween moves a part
        // between capture and the new DoAnimate calls below.
        for (int k1 = 0; k1 < globe_1.Length; k1++)
        {
            globe_1[k1].enabled = true;
            globe_2[k1].enabled = true;

            Animation2D.StopAndRemoveAllAnimations(circle_prop_part[k1].transform);
            Animation2D.StopAndRemoveAllAnimations(circle_prop_part2[k1].transform);

            initial_euler_part1[k1] = circle_prop_part[k1].transform.localEulerAngles;
            initial_euler_part2[k1] = circle_prop_part2[k1].transform.localEulerAngles;
        }

        // Each part of the first set is driven toward its own euler target over 2 seconds by its
        // own curve. The second set below uses the same four targets with the curve_2 curves, and
        // Active repeats these eight calls after a reset.
        Animation2D.DoAnimate(circle_prop_part[0].transform,
                       new Vector3(-90f, 0, 0),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_1_1,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part[1].transform,
                        new Vector3(0, -90f, 90f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_1_2,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part[2].transform,
                        new Vector3(90f, 0, 180f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_1_3,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part[3].transform,
                       new Vector3(0, 90f, 270f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_1_4,
                       2f,
                       Vector3.one);


        Animation2D.DoAnimate(circle_prop_part2[0].transform,
                       new Vector3(-90f, 0, 0),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_2_1,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part2[1].transform,
                       new Vector3(0, -90f, 90f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_2_2,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part2[2].transform,
                       new Vector3(90f, 0, 180f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_2_3,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part2[3].transform,
                       new Vector3(0, 90f, 270f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_2_4,
                       2f,
                       Vector3.one);

        // The props are recorded after the rings start, and Reset_level_58 restores them.
        initial_pos_1 = GT_1_prop.localPosition;
        initial_euler_1 = GT_1_prop.localEulerAngles;

        initial_pos_2 = GT_2_prop.localPosition;
        initial_euler_2 = GT_2_prop.localEulerAngles;

        // Row 27 of the zero-based table is the 28th entry, and its Timer_array[0] gives the
        // starting seconds; Reset_level_58 reads the same value.
        Timer_value = all_ref.score_n_time.GameNo_evening_Time[27].Timer_array[0];

        intial_pos_cmplt_screen = complete_screen.localPosition;

        // Cleared while the level is playing; pause and both endings set it back to true.
        all_ref.MultiTouch.universal_touch_enable_disable = false;

        // Shared static hit counter; Update ends the level when it equals 10, and the reset zeroes
        // it again.
        Score_n_timer_Script.counter_prop = 0;
    }

    void Update()
    {
        // Turns 0.75 degrees about local z every frame, so the speed follows the frame rate; at 60
        // frames per second that is 45 degrees per second.
        complete_prop.Rotate(0, 0, 0.75f);
        complete_prop_2.Rotate(0, 0, 0.75f);

        if (!pause_bool)
        {
            // The clamp stops the display going negative. With 0.01 seconds left and a 0.016
            // second frame, Max(-0.006, 0) gives 0 and the text shows "0.00"; with 12.3 it shows
            // "12.30".
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);

            string str = Timer_value.ToString("f2");
            _Timer.text = str;
            _Timer_Shdw.text = str;
        }
        // The completion branch disables InputX, marks screen 7 for the Escape handler, freezes
        // the timer, and leaves sound, panel and progress to the coroutine, which runs 0.5 seconds
        // later.
        if (Score_n_timer_Script.counter_prop == 10 && !levels_completes_once)
        {
            levels_completes_once = true;
            level_fails_once = true;

            InputX.enabled = false;

            Main_Screen_UI.ScreenID = 7;

            StartCoroutine(after_levels_completes());

            pause_bool = true;
        }

        // This check comes after the completion check in the same frame, so if the counter reaches
        // 10 on the frame the timer hits 0, completion has already set level_fails_once and wins.
        if (Timer_value <= 0 && !level_fails_once)
        {
            pause_bool = true;
            Timer_value = 0;
            level_fails_once = true;
            levels_completes_once = true;

            _level_Failed.SetActive(true);

            // Slides the overlay to (0, 0, -2.5) over 0.25 seconds; the handlers that hide it send
            // it to (0, -15, -2.5).
            Animation2D.DoAnimate(complete_screen,
                         new Vector3(0f, 0, -2.5f),
                         Animation2D.AnimationMode.LocalPosition,
                         false,
                         0,
                         curve_screen,
                         0.25f,
                         Vector3.one);

            if (all_ref.main_screen_script.soundON)
            {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();
            }
            Main_Screen_UI.ScreenID = 7;

            // The failure menu offers retry, home and levels, with no resume and no next.
            resume_btn.SetActive(false);
            Resetter_btn.SetActive(true);
            Home_btn.SetActive(true);
            levels_btn.SetActive(true);
            next_btn.SetActive(false);

            all_ref.MultiTouch.universal_touch_enable_disable = true;

        }

        // Escape follows ScreenID. Screen 5 (set by resume) pauses, screen 6 (set by pause)
        // resumes, and screen 7 (set by either ending) goes to the level list. Action_Levels sets
        // screen 4, after which Escape does nothing here.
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
    #endregion

    #region NONBUILT_FUNCTION_YEILD
    /// <summary>
    /// Runs 0.5 seconds after the counter reaches 10. It plays the completion sound if sound is on,
    /// shows the completion panel, turns InputX back on, updates saved progress, shows home, levels
    /// and next, and slides the overlay in.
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

        // The saved completion count rises by one only while
        // Evening_Levels.terminator_comparator_2 is at least the current count. The new value is
        // written to the key and saved at once.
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

        Animation2D.DoAnimate(complete_screen,
                     new Vector3(0, 0, -2.5f),
                     Animation2D.AnimationMode.LocalPosition,
                     false,
                     0,
                     curve_screen,
                     0.25f,
                     Vector3.one);
    }
    #endregion

    #region Functions
    /// <summary>
    /// Hands the retry button to all_ref.OnOKClicked and changes no state here.
    /// </summary>
    public void Action_Resetter()
    {
        all_ref.OnOKClicked();
    }

    /// <summary>
    /// Clears attached objects, zeroes the hit counter, hides the overlay and panels, unpauses,
    /// reloads the timer and clears both once-flags. Unity's Destroy takes effect at the end of the
    /// frame, so the cleared children are gone before Active runs 0.5 seconds later.
    /// </summary>
    public void Reset_level_58()
    {
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        DestroyAllObjects();
        Score_n_timer_Script.counter_prop = 0;

        Animation2D.DoAnimate(complete_screen,
                   new Vector3(0f, -15f, -2.5f),
                   Animation2D.AnimationMode.LocalPosition,
                   false,
                   0,
                   curve_screen,
                   0.25f,
                   Vector3.one);
        pause_bool = false;
        _pause.SetActive(false);

        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);

        Timer_value = all_ref.score_n_time.GameNo_evening_Time[27].Timer_array[0];

        levels_completes_once = false;
        level_fails_once = false;

        // Active restarts the ring animations after the delay rather than in this call.
        Invoke("Active", .5f);

        GT_1_prop.localPosition = initial_pos_1;
        GT_1_prop.localEulerAngles = initial_euler_1;

        GT_2_prop.localPosition = initial_pos_2;
        GT_2_prop.localEulerAngles = initial_euler_2;

        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }



    /// <summary>
    /// Called by the reset through Invoke. It re-enables the globes and ground-target scripts,
    /// reactivates the parts, stops their animations, snaps them to the angles recorded in
    /// OnEnable, and starts the same eight animations as OnEnable. The ring and stand scripts are
    /// left as they are.
    /// </summary>
    public void Active()
    {
        for (int k1 = 0; k1 < globe_1.Length; k1++)
        {
            globe_1[k1].enabled = true;
            globe_2[k1].enabled = true;
            circle_prop_part[k1].SetActive(true);
            circle_prop_part2[k1].SetActive(true);

            Animation2D.StopAndRemoveAllAnimations(circle_prop_part[k1].transform);
            Animation2D.StopAndRemoveAllAnimations(circle_prop_part2[k1].transform);

            circle_prop_part[k1].transform.localEulerAngles = initial_euler_part1[k1];
            circle_prop_part2[k1].transform.localEulerAngles = initial_euler_part2[k1];
        }

        GT_1_script.enabled = true;
        GT_2_script.enabled = true;

        Animation2D.DoAnimate(circle_prop_part[0].transform,
                       new Vector3(-90f, 0, 0),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_1_1,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part[1].transform,
                        new Vector3(0, -90f, 90f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_1_2,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part[2].transform,
                        new Vector3(90f, 0, 180f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_1_3,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part[3].transform,
                       new Vector3(0, 90f, 270f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_1_4,
                       2f,
                       Vector3.one);


        Animation2D.DoAnimate(circle_prop_part2[0].transform,
                       new Vector3(-90f, 0, 0),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_2_1,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part2[1].transform,
                       new Vector3(0, -90f, 90f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_2_2,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part2[2].transform,
                       new Vector3(90f, 0, 180f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_2_3,
                       2f,
                       Vector3.one);

        Animation2D.DoAnimate(circle_prop_part2[3].transform,
                       new Vector3(0, 90f, 270f),
                       Animation2D.AnimationMode.LocalEulerAngles,
                       true,
                       0,
                       curve_2_4,
                       2f,
                       Vector3.one);
    }
    /// <summary>
    /// First destroys every object tagged "Arrow", then every child of all eight ring parts, then
    /// calls MT.Instant_arrow.
    /// </summary>
    public void DestroyAllObjects()
    {
        gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
        foreach (GameObject target in gameObjects)
        {
            Destroy(target);
        }

        // Each loop walks the children from index count-1 down to 0. A part with no children gives
        // a count of 0, so the loop body never runs.
        int count1 = circle_prop_part[0].transform.childCount;
        for (int k1 = (count1 - 1); k1 >= 0; k1--)
        {
            Destroy(circle_prop_part[0].transform.GetChild(k1).gameObject);
        }

        int count2 = circle_prop_part[1].transform.childCount;
        for (int k2 = (count2 - 1); k2 >= 0; k2--)
        {
            Destroy(circle_prop_part[1].transform.GetChild(k2).gameObject);
        }

        int count3 = circle_prop_part[2].transform.childCount;
        for (int k3 = (count3 - 1); k3 >= 0; k3--)
        {
            Destroy(circle_prop_part[2].transform.GetChild(k3).gameObject);
        }

        int count4 = circle_prop_part[3].transform.childCount;
        for (int k4 = (count4 - 1); k4 >= 0; k4--)
        {
            Destroy(circle_prop_part[3].transform.GetChild(k4).gameObject);
        }

        int count11 = circle_prop_part2[0].transform.childCount;
        for (int k11 = (count11 - 1); k11 >= 0; k11--)
        {
            Destroy(circle_prop_part2[0].transform.GetChild(k11).gameObject);
        }

        int count22 = circle_prop_part2[1].transform.childCount;
        for (int k22 = (count22 - 1); k22 >= 0; k22--)
        {
            Destroy(circle_prop_part2[1].transform.GetChild(k22).gameObject);
        }

        int count33 = circle_prop_part2[2].transform.childCount;
        for (int k33 = (count33 - 1); k33 >= 0; k33--)
        {
            Destroy(circle_prop_part2[2].transform.GetChild(k33).gameObject);
        }

        int count44 = circle_prop_part2[3].transform.childCount;
        for (int k44 = (count44 - 1); k44 >= 0; k44--)
        {
            Destroy(circle_prop_part2[3].transform.GetChild(k44).gameObject);
        }

        MT.Instant_arrow();
    }
    /// <summary>
    /// Hides the overlay and panels and unpauses. It then moves the UI camera to x = -50, shows the
    /// play-button screen, destroys the loaded Level_1 object, unloads unused assets, and hands
    /// control to the main screen script.
    /// </summary>
    public void Action_Home()
    {
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen,
                   new Vector3(0f, -15f, -2.5f),
                   Animation2D.AnimationMode.LocalPosition,
                   false,
                   0,
                   curve_screen,
                   0.25f,
                   Vector3.one);
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);

        // The camera's x position picks which menu is in view: -50 here, and -150 for the level
        // list in Action_Levels.
        UIcam.transform.localPosition = new Vector3(-50f, 1f, -5.0f);

        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);

        Destroy(all_ref.evening_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();

        all_ref.main_screen_script.enabled = true;
        all_ref.evening_level_28_script.enabled = false;
    }

    /// <summary>
    /// Like Action_Home, but it sets screen 4, moves the camera to x = -150, shows the evening
    /// theme select screen and enables the level select script.
    /// </summary>
    public void Action_Levels()
    {

        Main_Screen_UI.ScreenID = 4;

        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Animation2D.DoAnimate(complete_screen,
                   new Vector3(0f, -15f, -2.5f),
                   Animation2D.AnimationMode.LocalPosition,
                   false,
                   0,
                   curve_screen,
                   0.25f,
                   Vector3.one);
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);

        UIcam.transform.localPosition = new Vector3(-150f, 1f, -5.0f);
        all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);

        Destroy(all_ref.evening_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();

        all_ref.evening_levels_select_script.enabled = true;
        all_ref.evening_level_28_script.enabled = false;

    }

    /// <summary>
    /// Destroys the current level object and unloads assets first, hides the overlay, disables the
    /// level 28 script, and then starts the next level through Action_Level29_2.
    /// </summary>
    public void Action_Next()
    {
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Destroy(all_ref.evening_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();

        pause_bool = false;

        Animation2D.DoAnimate(complete_screen,
                  new Vector3(0f, -15f, -2.5f),
                  Animation2D.AnimationMode.LocalPosition,
                  false,
                  0,
                  curve_screen,
                  0.25f,
                  Vector3.one);

        all_ref.evening_level_28_script.enabled = false;
        all_ref.evening_levels_select_script.Action_Level29_2();

        _level_cmpltd.SetActive(false);
    }

    /// <summary>
    /// Sets screen 5 so Escape pauses again. It hides the overlay, restarts the countdown and
    /// clears the touch flag as in OnEnable.
    /// </summary>
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5;

        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Animation2D.DoAnimate(complete_screen,
                   new Vector3(0f, -15f, -2.5f),
                   Animation2D.AnimationMode.LocalPosition,
                   false,
                   0,
                   curve_screen,
                   0.25f,
                   Vector3.one);

        pause_bool = false;
        _pause.SetActive(false);

        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }

    /// <summary>
    /// Sets screen 6 so Escape resumes. The pause menu shows resume, retry and levels, and hides
    /// home and next.
    /// </summary>
    public void Action_Pause_IN_Game()
    {
        Main_Screen_UI.ScreenID = 6;

        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen,
                    new Vector3(0f, 0, -2.5f),
                    Animation2D.AnimationMode.LocalPosition,
                    false,
                    0,
                    curve_screen,
                    0.25f,
                    Vector3.one);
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
    /// Runs the full reset first, so the timer, once-flags and prop positions are restored. It then
    /// disables every target script, snaps the parts back to their recorded angles and hides level
    /// entry 27 in the select list.
    /// </summary>
    public void OnDisable()
    {
        Reset_level_58();

        ring_1_script.enabled = false;
        ring_2_script.enabled = false;

        GT_1_script.enabled = false;
        GT_2_script.enabled = false;

        _1_stand.enabled = false;
        _2_stand.enabled = false;

        for (int k1 = 0; k1 < globe_1.Length; k1++)
        {
            globe_1[k1].enabled = false;
            globe_2[k1].enabled = false;

            Animation2D.StopAndRemoveAllAnimations(circle_prop_part[k1].transform);
            Animation2D.StopAndRemoveAllAnimations(circle_prop_part2[k1].transform);

            circle_prop_part[k1].transform.localEulerAngles = initial_euler_part1[k1];
            circle_prop_part2[k1].transform.localEulerAngles = initial_euler_part2[k1];
        }

        all_ref.evening_levels_select_script.levels_Active_inactive[27].SetActive(false);

        all_ref.MultiTouch.universal_touch_enable_disable = true;

    }
    /// <summary>
    /// Only one case has an effect: the app is being paused and neither once-flag is set. Then the
    /// in-game pause menu opens and InputX is turned on. Once the level has ended, nothing happens.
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
    #endregion
}
