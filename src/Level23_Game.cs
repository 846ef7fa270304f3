/*
 * Runs one archery level. OnEnable records where the targets and kites start, and the timer counts
 * down each frame while the level is not paused. Reaching the win count or running out of time
 * opens a result panel by sliding complete_screen into view. Update plays a one-shot fall
 * animation when a kite's Rigidbody turns kinematic, watches Score_n_timer_Script.counter_prop for
 * the win count, and maps Escape to the pause, resume or levels action according to
 * Main_Screen_UI.ScreenID. The button actions share pause_bool, the two outcome flags and the
 * panel objects, and Reset_level_23 returns all of them to their start values before re-enabling
 * the target scripts half a second later.
 */
using System.Collections;
using UnityEngine;
using PRIDALIN;

public class Level23_Game : MonoBehaviour
{

    public MultiTouch MT;
    public ALl_refernce all_ref;
    public Ground_Target[] Grount_target_scripts;
    public Kite_Target[] Kite_script;
    /// <summary>
    /// Start transforms are captured in OnEnable and written back in Reset_level_23. Each position
    /// array must be no longer than its matching prop array, and each euler array must be at least
    /// as long as its position array, or indexing throws.
    /// </summary>
    public Vector3[] Initial_pos_GT;
    public Vector3[] Initial_euler_GT;
    public Vector3[] initial_pos_kite;
    public Vector3[] initial_euler_kite;
    public Transform[] Ground_target_prop;
    public Transform[] Kite_prop;
    public PRIDALINAnimationCurve drop_dead_angle;
    public PRIDALINAnimationCurve drop_dead_position;
    /// <summary>
    /// Each flag keeps the matching kite's fall animation from restarting every frame once its
    /// Rigidbody is kinematic. Reset_level_23 clears all three.
    /// </summary>
    public bool once_1, once_2, once_3;
    private GameObject[] gameObjects;
    public Camera UIcam;
    public float Timer_value;
    public TextMesh _Timer, _Timer_Shdw;
    public GameObject _level_cmpltd, _level_Failed;
    public GameObject _pause;
    public Transform complete_screen;
    public Vector3 intial_pos_cmplt_screen;
    public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
    /// <summary>
    /// While true, the countdown stops. The pause, complete and fail paths set it, and the resume,
    /// reset and exit paths clear it.
    /// </summary>
    public bool pause_bool;
    public PRIDALINAnimationCurve curve_screen;
    /// <summary>
    /// Whichever outcome fires first sets both flags together, so a level cannot both complete and
    /// fail.
    /// </summary>
    public bool levels_completes_once, level_fails_once;

    /// <summary>
    /// Set in Awake, so static code can reach the live level instance.
    /// </summary>
    public static Level23_Game InstanceLevel1_23;





    private void Awake() {
        InstanceLevel1_23 = this;
    }


    void OnEnable()
    {
        ALl_refernce.LevelNum = 23;
        for (int i = 0; i < Grount_target_scripts.Length; ++i)
        {
            Grount_target_scripts[i].enabled = true;
        }

        for (int i = 0; i < Kite_script.Length; ++i)
        {
            Kite_script[i].enabled = true;
        }

        // The captured values are local, so the reset puts each prop back relative to its parent.
        for (int i = 0; i < Initial_pos_GT.Length; ++i)
        {
            Initial_pos_GT[i] = Ground_target_prop[i].localPosition;
            Initial_euler_GT[i] = Ground_target_prop[i].localEulerAngles;
        }

        for (int i = 0; i < initial_pos_kite.Length; ++i)
        {
            initial_pos_kite[i] = Kite_prop[i].localPosition;
            initial_euler_kite[i] = Kite_prop[i].localEulerAngles;

        }

        // The start time comes from entry 22 of the morning time table, the same slot index
        // OnDisable uses for levels_Active_inactive.
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[22].Timer_array[0];
        intial_pos_cmplt_screen = complete_screen.localPosition;

        // This flag is cleared while the level is being played. It is set again whenever a result
        // or pause panel opens or the level is disabled.
        all_ref.MultiTouch.universal_touch_enable_disable = false;

        // The hit counter is static and shared, so it is zeroed here. Otherwise a count left from
        // earlier play would carry over toward the win check of 11.
        Score_n_timer_Script.counter_prop = 0;




    }
    void Update()
    {

        // A kite whose Rigidbody has turned kinematic is rotated to -90 on x and dropped to local
        // y -1 over 0.5 seconds, with its other axes kept. Only the first three kites are polled.
        if (Kite_prop[0].GetComponent<Rigidbody>().isKinematic && !once_1)
        {
            once_1 = true;
            Animation2D.DoAnimate(Kite_prop[0], new Vector3(-90f, Kite_prop[0].localEulerAngles.y, Kite_prop[0].localEulerAngles.z), Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, Vector3.one);
            Animation2D.DoAnimate(Kite_prop[0], new Vector3(Kite_prop[0].localPosition.x, -1f, Kite_prop[0].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, Vector3.one);


        }

        if (Kite_prop[1].GetComponent<Rigidbody>().isKinematic && !once_2)
        {
            once_2 = true;

            Animation2D.DoAnimate(Kite_prop[1], new Vector3(-90f, Kite_prop[1].localEulerAngles.y, Kite_prop[1].localEulerAngles.z), Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, Vector3.one);
            Animation2D.DoAnimate(Kite_prop[1], new Vector3(Kite_prop[1].localPosition.x, -1f, Kite_prop[1].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, Vector3.one);

        }

        if (Kite_prop[2].GetComponent<Rigidbody>().isKinematic && !once_3)
        {
            once_3 = true;

            Animation2D.DoAnimate(Kite_prop[2], new Vector3(-90f, Kite_prop[2].localEulerAngles.y, Kite_prop[2].localEulerAngles.z), Animation2D.AnimationMode.LocalEulerAngles, false, 0, drop_dead_angle, 0.5f, Vector3.one);
            Animation2D.DoAnimate(Kite_prop[2], new Vector3(Kite_prop[2].localPosition.x, -1f, Kite_prop[2].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0, drop_dead_position, 0.5f, Vector3.one);

        }


        if (!pause_bool)
        {
            // The clamp stops the timer at zero. With 0.01 left and a 0.016 frame, the result is 0
            // rather than -0.006. The f2 format shows two decimals, so 12.3 appears as 12.30.
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
            string nn = Timer_value.ToString("f2");
            _Timer.text = nn;
            _Timer_Shdw.text = nn;

        }
        // A count of 11 wins the level. This check runs before the timeout check, so if both hold
        // in the same frame, completion sets level_fails_once and the failure branch is skipped.
        // Input stays off until the coroutine turns it back on.
        if (Score_n_timer_Script.counter_prop == 11 && !levels_completes_once)
        {
            levels_completes_once = true;
            level_fails_once = true;
            PRIDALIN.InputX.enabled = false;
            Main_Screen_UI.ScreenID = 7;
            StartCoroutine(after_levels_completes());
            pause_bool = true;
        }
        // On timeout, the panel slides to z -2.5 at the origin showing the failed text. Only the
        // retry, home and levels buttons stay visible.
        if (Timer_value <= 0f && !level_fails_once)
        {
            pause_bool = true;
            Timer_value = 0f;
            level_fails_once = true;
            levels_completes_once = true;
            _level_Failed.SetActive(true);
            Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, Vector3.one);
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

        if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
        {
            // Resume sets ScreenID 5, pause sets 6 and the result paths set 7. Escape therefore
            // toggles the pause menu during play and leaves for level select from a result panel.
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
    /// Waits half a second, then plays the win sound if sound is on, shows the completed panel,
    /// restores input and slides the panel in.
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
        PRIDALIN.InputX.enabled = true;
        // The completion counter is raised by one and saved through PlayerPrefsX only while
        // terminator_comparator_1 is at least its current value.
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
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, Vector3.one);
    }
    /// <summary>
    /// Passes the retry button on to all_ref.OnOKClicked.
    /// </summary>
    public void Action_Resetter()
    {

        all_ref.OnOKClicked();

    }
    public void Reset_level_23()
    {
        if (all_ref.main_screen_script.soundON)
        { all_ref.MultiTouch.UI_button_source.Play(); }

        // Restores every recorded prop and makes each kite non-kinematic again. That lets the
        // Update check detect the next hit and replay the fall once the once flags below are
        // cleared.
        for (int i = 0; i < Initial_pos_GT.Length; ++i)
        {
            Ground_target_prop[i].localPosition = Initial_pos_GT[i];
            Ground_target_prop[i].localEulerAngles = Initial_euler_GT[i];

        }

        for (int i = 0; i < initial_pos_kite.Length; ++i)
        {
            Kite_prop[i].localPosition = initial_pos_kite[i];
            Kite_prop[i].localEulerAngles = initial_euler_kite[i];
            Kite_prop[i].GetComponent<Rigidbody>().isKinematic = false;
        }

        once_1 = false; once_2 = false; once_3 = false;






        DestroyAllObjects();
        Score_n_timer_Script.counter_prop = 0;

        // The panel slides to y -15, the same target the exit actions use to take it away.
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, Vector3.one);
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[22].Timer_array[0];
        levels_completes_once = false;
        level_fails_once = false;
        all_ref.MultiTouch.universal_touch_enable_disable = false;
        // Target and kite scripts are re-enabled after 0.5 seconds. Invoke finds the method by the
        // string name Active, so renaming Active would stop this call without any compile error.
        Invoke("Active", 0.5f);




    }
    public void Active()
    {
        for (int i = 0; i < Grount_target_scripts.Length; ++i)
        {
            Grount_target_scripts[i].enabled = true;
        }

        for (int i = 0; i < Kite_script.Length; ++i)
        {
            Kite_script[i].enabled = true;
        }
    }
    void DestroyAllObjects()
    {
        // Finds every object tagged Arrow. Destroy takes effect at the end of the frame, so these
        // objects still exist for the rest of it.
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");

        for (var i = 0; i < gameObjects.Length; i++)
        {
            Destroy(gameObjects[i]);

        }
        MT.Instant_arrow();







    }
    /// <summary>
    /// Each exit action slides the panel away, hides the pause and result panels and moves UIcam to
    /// a fixed position. It then destroys the loaded Level_1 object and unloads unused assets
    /// before enabling the next screen's script.
    /// </summary>
    public void Action_Home()
    {
        if (all_ref.main_screen_script.soundON)
        { all_ref.MultiTouch.UI_button_source.Play(); }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, Vector3.one);

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);

        UIcam.transform.localPosition = new Vector3(-50.00f, 1.00f, -5.00f);
        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.main_screen_script.enabled = true;
        all_ref.morning_level_23_script.enabled = false;
    }
    public void Action_Levels()
    {
        Main_Screen_UI.ScreenID = 4;

        if (all_ref.main_screen_script.soundON)
        { all_ref.MultiTouch.UI_button_source.Play(); }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, Vector3.one);

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-100.00f, 1.00f, -5.00f);
        all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.morning_levels_select_script.enabled = true;
        all_ref.morning_level_23_script.enabled = false;

    }
    /// <summary>
    /// Unlike Home and Levels, Next leaves UIcam and ScreenID unchanged. It disables
    /// morning_level_23_script, then calls Action_Level24_1.
    /// </summary>
    public void Action_Next()
    {

        if (all_ref.main_screen_script.soundON)
        { all_ref.MultiTouch.UI_button_source.Play(); }
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        pause_bool = false;
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, Vector3.one);
        all_ref.morning_level_23_script.enabled = false;
        all_ref.morning_levels_select_script.Action_Level24_1();
        _level_cmpltd.SetActive(false);



    }
    /// <summary>
    /// Clearing pause_bool restarts the countdown on the next Update.
    /// </summary>
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5;
        if (all_ref.main_screen_script.soundON)
        { all_ref.MultiTouch.UI_button_source.Play(); }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, Vector3.one);

        pause_bool = false;
        _pause.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;




    }
    /// <summary>
    /// Shows resume, retry and levels but hides home and next. The panel uses the same slide-in as
    /// the result screens.
    /// </summary>
    public void Action_Pause_IN_Game()
    {
        Main_Screen_UI.ScreenID = 6;
        if (all_ref.main_screen_script.soundON)
        { all_ref.MultiTouch.UI_button_source.Play(); }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, Vector3.one);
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
    /// Resets the level first, so the props, flags and timer are back at their start values. It
    /// then disables the target and kite scripts and hides slot 22 of levels_Active_inactive.
    /// </summary>
    void OnDisable()
    {
        Reset_level_23();
        for (int i = 0; i < Grount_target_scripts.Length; ++i)
        {
            Grount_target_scripts[i].enabled = false;
        }

        for (int i = 0; i < Kite_script.Length; ++i)
        {
            Kite_script[i].enabled = false;
        }
        all_ref.morning_levels_select_script.levels_Active_inactive[22].SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;

    }

    /// <summary>
    /// Acts only when the app is being paused and neither outcome has fired; then it opens the
    /// pause menu and turns InputX back on. Resuming, or pausing while a result panel is up,
    /// changes nothing.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!paused)
        { paused = true; }
        else if (levels_completes_once || level_fails_once)
        { paused = true; }
        else if (!levels_completes_once || !level_fails_once)
        { Action_Pause_IN_Game(); PRIDALIN.InputX.enabled = true; }


    }
}
