/*
 * Runs one timed rope level. On enable it puts six rope props at fixed local positions, records
 * that pose, enables the hang and stand target scripts and starts a sideways animation on each
 * prop. Every frame, Update stops a prop's animation once its x rotation reaches 90 degrees and
 * counts the timer down while not paused. It shows the complete screen when the shared prop
 * counter hits six, or the failed screen when time runs out. The button actions slide the shared
 * complete_screen panel in or out, toggle panels and buttons and flip
 * universal_touch_enable_disable; a restart runs Reset_level_50, then Active half a second later.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level20_Game2 : MonoBehaviour
{
    public MultiTouch MT;
    public ALl_refernce all_ref;
    /// <summary>
    /// Parallel to rope_prop, initial_pos_rope_prop and initial_euler_rope_prop: loops use
    /// rope_hang_script.Length to index all of them, so each must be at least that long, and the
    /// fixed placements below need six props.
    /// </summary>
    public Rope_hang_Target[] rope_hang_script;
    public _Stand_Target[] stand_script;
    public Transform[] rope_prop;
    public Transform[] GT_props;
    /// <summary>
    /// Written by index in OnEnable and read back in Active, so the arrays must already be
    /// allocated in the inspector.
    /// </summary>
    public Vector3[] initial_pos_rope_prop;
    public Vector3[] initial_euler_rope_prop;


    public PRIDALINAnimationCurve curve_1;
    public PRIDALINAnimationCurve curve_2;
    public PRIDALINAnimationCurve curve_3;
    public PRIDALINAnimationCurve curve_4;
    public PRIDALINAnimationCurve curve_5;
    public PRIDALINAnimationCurve curve_6;

    /// <summary>
    /// One flag per rope prop, index n-1 for once_n, so that prop's animation is stopped only on
    /// the first frame its rotation passes the threshold; Active clears all six.
    /// </summary>
    public bool once_1;
    public bool once_2;
    public bool once_3;
    public bool once_4;
    public bool once_5;
    public bool once_6;

    /// <summary>
    /// Holds only the arrow search result from the latest DestroyAllObjects call.
    /// </summary>
    GameObject[] gameObjects;

    public Camera UIcam;
    /// <summary>
    /// Seconds left, shown with two decimals; reloaded from the score table in OnEnable and
    /// Reset_level_50 and clamped at zero in Update.
    /// </summary>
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
    /// While true, Update skips the countdown; set by pause, completion and failure.
    /// </summary>
    public bool pause_bool;

    /// <summary>
    /// Assigned in Awake so other scripts can reach this component statically; a later Awake on
    /// another instance replaces it.
    /// </summary>
    public static Level20_Game2 InstanceLevel2_20;
    void Awake()
    {
        InstanceLevel2_20 = this;
    }

    public PRIDALINAnimationCurve curve_screen;

    /// <summary>
    /// Both flags are set together whenever either outcome fires, so a won level cannot also fail
    /// when the timer later hits zero, and the reverse; only Active clears them.
    /// </summary>
    public bool levels_completes_once;
    public bool level_fails_once;
    /// <summary>
    /// Prepares a fresh run each time the component is enabled; the pose recorded here is what
    /// Active restores on every restart.
    /// </summary>
    void OnEnable()
    {
        ALl_refernce.LevelNum = 50;
        for (int i = 0; i < rope_hang_script.Length; i++)
        {
            rope_hang_script[i].enabled = true;
            Animation2D.StopAndRemoveAllAnimations(rope_prop[i]);
        }

        rope_prop[0].localPosition = new Vector3(2.341952f, 0.2936797f, -4.823729f);
        rope_prop[1].localPosition = new Vector3(3.79768f, 0.2936798f, -4.823728f);
        rope_prop[2].localPosition = new Vector3(0.3518422f, 0.2936798f, -4.823728f);
        rope_prop[3].localPosition = new Vector3(1.294197f, 0.2951144f, -0.7486939f);
        rope_prop[4].localPosition = new Vector3(3.942775f, 0.2951145f, -0.7486939f);
        rope_prop[5].localPosition = new Vector3(1.802458f, 0.2951144f, -0.7486939f);

        // Recording happens after the fixed placement and before the animations below move the
        // props, so the saved pose is the fixed one.
        for (int i = 0; i < rope_hang_script.Length; i++)
        {
            initial_pos_rope_prop [i] = rope_prop [i].localPosition;
            initial_euler_rope_prop[i] = rope_prop [i].localEulerAngles;
        }

        for (int i = 0; i < stand_script.Length; i++)
            stand_script [i].enabled = true;



        // Each target is the prop's current position moved a random 0.5 to 1 unit along x, toward
        // negative x for props 0, 1, 3 and 4 and positive x for 2 and 5, over 2.5 seconds on
        // curve_1; the offset is drawn again on every start.
        Animation2D.DoAnimate(rope_prop [0], new Vector3(rope_prop [0].localPosition.x - Random.Range(0.5f, 1f), rope_prop [0].localPosition.y, rope_prop [0].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));
        Animation2D.DoAnimate(rope_prop [1], new Vector3(rope_prop [1].localPosition.x - Random.Range(0.5f, 1f), rope_prop [1].localPosition.y, rope_prop [1].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));
        Animation2D.DoAnimate(rope_prop [2], new Vector3(rope_prop [2].localPosition.x + Random.Range(0.5f, 1f), rope_prop [2].localPosition.y, rope_prop [2].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));

        Animation2D.DoAnimate(rope_prop [3], new Vector3(rope_prop [3].localPosition.x - Random.Range(0.5f, 1f), rope_prop [3].localPosition.y, rope_prop [3].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));
        Animation2D.DoAnimate(rope_prop [4], new Vector3(rope_prop [4].localPosition.x - Random.Range(0.5f, 1f), rope_prop [4].localPosition.y, rope_prop [4].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));
        Animation2D.DoAnimate(rope_prop [5], new Vector3(rope_prop [5].localPosition.x + Random.Range(0.5f, 1f), rope_prop [5].localPosition.y, rope_prop [5].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));


        Timer_value = all_ref.score_n_time.GameNo_evening_Time [19].Timer_array[0];
        intial_pos_cmplt_screen = complete_screen.localPosition;
        all_ref.MultiTouch.universal_touch_enable_disable = false;
        // Update treats a count of six as every prop done, so the count must start at zero.
        Score_n_timer_Script.counter_prop = 0;
    }

    void Update()
    {
        // Unity reports localEulerAngles in the 0 to 360 range, so this also passes for negative
        // tilts: a prop at -30 degrees reads 330.
        if (rope_prop[0].localEulerAngles.x >= 90) 
        {
            if (!once_1) 
            {
                once_1 = true;
                Animation2D.StopAndRemoveAllAnimations(rope_prop[0]);
            }
        }

        if (rope_prop[1].localEulerAngles.x >= 90) 
        {
            if (!once_2) 
            {
                once_2 = true;
                Animation2D.StopAndRemoveAllAnimations(rope_prop[1]);
            }
        }

        if (rope_prop[2].localEulerAngles.x >= 90) 
        {
            if (!once_3) 
            {
                once_3 = true;
                Animation2D.StopAndRemoveAllAnimations(rope_prop[2]);
            }
        }

        if (rope_prop[3].localEulerAngles.x >= 90) 
        {
            if (!once_4) 
            {
                once_4 = true;
                Animation2D.StopAndRemoveAllAnimations(rope_prop[3]);
            }
        }

        if (rope_prop[4].localEulerAngles.x >= 90) 
        {
            if (!once_5) 
            {
                once_5 = true;
                Animation2D.StopAndRemoveAllAnimations(rope_prop[4]);
            }
        }

        if (rope_prop[5].localEulerAngles.x >= 90) 
        {
            if (!once_6) 
            {
                once_6 = true;
                Animation2D.StopAndRemoveAllAnimations(rope_prop[5]);
            }
        }

        // Example: at 10.00 with a 0.016 second frame the display shows 9.98; Mathf.Max keeps the
        // value from dropping below zero.
        if (!pause_bool)
        {
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
            string value_time = Timer_value.ToString("f2");
            _Timer.text = value_time;
            _Timer_Shdw.text = value_time;
        }


        // Setting both outcome flags blocks the fail branch below; InputX stays off until
        // after_levels_completes turns it back on, and screen id 7 sends Escape to Action_Levels.
        if (Score_n_timer_Script.counter_prop == 6 && !levels_completes_once) 
        {
            levels_completes_once =true;
            level_fails_once =true;
            InputX.enabled = false;
            Main_Screen_UI.ScreenID = 7;
            StartCoroutine (after_levels_completes ());
            pause_bool = true;

        }

        // Can fire on the same frame the countdown above reaches zero; it slides the panel to the
        // same on-screen spot the pause menu uses and offers restart, home and levels.
        if(Timer_value <= 0 && !level_fails_once)
        {
            pause_bool = true;
            Timer_value = 0;
            level_fails_once = true;
            levels_completes_once = true;
            _level_Failed.SetActive(true);
            Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
            if (all_ref.main_screen_script.soundON) 
            {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play ();
            }
            Main_Screen_UI.ScreenID = 7;

            resume_btn.SetActive(false);
            Resetter_btn.SetActive(true);
            Home_btn.SetActive(true);
            levels_btn.SetActive(true);
            next_btn.SetActive(false);
            all_ref.MultiTouch.universal_touch_enable_disable = true;
        }
        // Escape follows the current screen id: 5 pauses, 6 resumes, 7 returns to the level list,
        // and any other id is ignored.
        if (InputX.GetKeyUp (KeyCode.Escape)) {
            switch (Main_Screen_UI.ScreenID) {
                case 5:
                    Action_Pause_IN_Game ();
                    break;
                case 6:
                    Action_Resume ();
                    break;
                case 7:
                    Action_Levels ();
                    break;
            }
        }
    }
    /// <summary>
    /// Waits half a second before the sound and panel so the completing shot finishes first; input
    /// and touch come back here.
    /// </summary>
    IEnumerator after_levels_completes()
    {
        yield return new WaitForSeconds (0.5f);
        if(all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
            all_ref.MultiTouch.Bow_arrow_audioSource.Play();
        }
        all_ref.MultiTouch.universal_touch_enable_disable = true;
        _level_cmpltd.SetActive(true);
        InputX.enabled = true;
        // The saved counter only advances when the comparator is at least the current counter:
        // comparator 20 and counter 20 store 21, while counter 21 stores nothing.
        if (Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2) 
        {
            all_ref.evening_levels_select_script.counter_for_level_completion_data_2++;
            PlayerPrefsX.SetInt ("Number_of_level_completed_2", all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
            PlayerPrefsX.Save ();
        }
        resume_btn.SetActive(false);
        Resetter_btn.SetActive(false);
        Home_btn.SetActive(true);
        levels_btn.SetActive(true);
        next_btn.SetActive(true);
        Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
    }

    /// <summary>
    /// Hands the restart entirely to all_ref.OnOKClicked; no state here is changed directly.
    /// </summary>
    public void Action_Resetter()
    {
        all_ref.OnOKClicked();
    }

    /// <summary>
    /// Restores timer, counter and arrows right away but leaves both outcome flags set until Active
    /// runs 0.5 seconds later, so during that gap the timer runs yet neither outcome can fire.
    /// </summary>
    public void Reset_level_50()
    {
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Score_n_timer_Script.counter_prop = 0;
        DestroyAllObjects();
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_evening_Time [19].Timer_array[0];
        // Invoke looks Active up by its name string, so renaming that method breaks the restart
        // without a compile error.
        Invoke ("Active", 0.5f);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }

    /// <summary>
    /// Second half of a restart: stops the props, puts back the pose and rotation saved in
    /// OnEnable, re-enables the target scripts, restarts the sideways animations and re-arms the
    /// flags.
    /// </summary>
    public void Active()
    {
        for (int i = 0; i < rope_hang_script.Length; i++)
        {
            Animation2D.StopAndRemoveAllAnimations(rope_prop[i]);
        }


        rope_prop[0].localPosition = new Vector3(2.341952f, 0.2936797f, -4.823729f);
        rope_prop[1].localPosition = new Vector3(3.79768f, 0.2936798f, -4.823728f);
        rope_prop[2].localPosition = new Vector3(0.3518422f, 0.2936798f, -4.823728f);
        rope_prop[3].localPosition = new Vector3(1.294197f, 0.2951144f, -0.7486939f);
        rope_prop[4].localPosition = new Vector3(3.942775f, 0.2951145f, -0.7486939f);
        rope_prop[5].localPosition = new Vector3(1.802458f, 0.2951144f, -0.7486939f);

        // Resetting the rotation matters: a prop still tilted past 90 would have its new animation
        // stopped by Update as soon as its flag is cleared.
        for (int i = 0; i < rope_hang_script.Length; i++)
        {
            rope_prop [i].localPosition = initial_pos_rope_prop [i];
            rope_prop [i].localEulerAngles = initial_euler_rope_prop [i];
            rope_hang_script [i].enabled = true;
        }

        for (int i = 0; i < stand_script.Length; i++)
            stand_script [i].enabled = true;



        Animation2D.DoAnimate(rope_prop [0], new Vector3(rope_prop [0].localPosition.x - Random.Range(0.5f, 1f), rope_prop [0].localPosition.y, rope_prop [0].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));
        Animation2D.DoAnimate(rope_prop [1], new Vector3(rope_prop [1].localPosition.x - Random.Range(0.5f, 1f), rope_prop [1].localPosition.y, rope_prop [1].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));
        Animation2D.DoAnimate(rope_prop [2], new Vector3(rope_prop [2].localPosition.x + Random.Range(0.5f, 1f), rope_prop [2].localPosition.y, rope_prop [2].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));

        Animation2D.DoAnimate(rope_prop [3], new Vector3(rope_prop [3].localPosition.x - Random.Range(0.5f, 1f), rope_prop [3].localPosition.y, rope_prop [3].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));
        Animation2D.DoAnimate(rope_prop [4], new Vector3(rope_prop [4].localPosition.x - Random.Range(0.5f, 1f), rope_prop [4].localPosition.y, rope_prop [4].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));
        Animation2D.DoAnimate(rope_prop [5], new Vector3(rope_prop [5].localPosition.x + Random.Range(0.5f, 1f), rope_prop [5].localPosition.y, rope_prop [5].localPosition.z), Animation2D.AnimationMode.LocalPosition, true, 0.0f, curve_1, 2.5f, new Vector3 (1f, 1f, 1f));


        // Cleared last, so completion and failure only re-arm once the props are back in place.
        levels_completes_once =false;
        level_fails_once =false;

        once_1 = false;
        once_2 = false;
        once_3 = false;
        once_4 = false;
        once_5 = false;
        once_6 = false;
    }

    /// <summary>
    /// Removes every object tagged Arrow, then calls MT.Instant_arrow; Unity carries out Destroy at
    /// the end of the frame.
    /// </summary>
    public void DestroyAllObjects()
    {
        gameObjects = GameObject.FindGameObjectsWithTag("Arrow");

        foreach (GameObject target in gameObjects)
        {
            Destroy(target);
        }
        MT.Instant_arrow ();
    }

    /// <summary>
    /// Leaves the level for the play screen: slides the panel out, moves the UI camera, destroys
    /// the loaded Level_1 object, unloads unused assets and turns the main screen script back on
    /// before turning the level script off.
    /// </summary>
    public void Action_Home()
    {
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-50f, 1f, -5f);
        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
        Destroy(all_ref.evening_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.main_screen_script.enabled = true;
        all_ref.evening_level_20_script.enabled = false;
    }

    /// <summary>
    /// Screen id 4 has no Escape case in Update, so Escape does nothing here until another screen
    /// sets a new id.
    /// </summary>
    public void Action_Levels()
    {
        Main_Screen_UI.ScreenID = 4;
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-150f, 1f, -5f);
        all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);
        Destroy(all_ref.evening_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.evening_levels_select_script.enabled = true;
        all_ref.evening_level_20_script.enabled = false;
    }

    /// <summary>
    /// Unloads this level and hands over to Action_Level21_2 on the level select script.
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
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
        all_ref.evening_level_20_script.enabled = false;
        all_ref.evening_levels_select_script.Action_Level21_2 ();
        _level_cmpltd.SetActive(false);
    }

    /// <summary>
    /// Screen id 5 makes the next Escape pause again; touch goes back to the disabled state used
    /// while playing.
    /// </summary>
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5;
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
        pause_bool = false;
        _pause.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }

    /// <summary>
    /// Uses the same sliding panel as the outcome screens, offering resume, restart and levels with
    /// home hidden.
    /// </summary>
    public void Action_Pause_IN_Game()
    {
        Main_Screen_UI.ScreenID = 6;
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3 (1f, 1f, 1f));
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
    /// Runs the full reset first, then disables the target scripts, stops all prop animations,
    /// hides this level's entry in levels_Active_inactive and re-enables touch.
    /// </summary>
    void OnDisable()
    {
        Reset_level_50 ();
        for (int i = 0; i < rope_hang_script.Length; i++)
        {
            rope_hang_script[i].enabled = false;
            Animation2D.StopAndRemoveAllAnimations(rope_prop[i]);
        }

        for (int i = 0; i < stand_script.Length; i++)
            stand_script [i].enabled = false;

        all_ref.evening_levels_select_script.levels_Active_inactive [19].SetActive (false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }

    /// <summary>
    /// Only when the app is sent to the background mid-level, with neither outcome flag set, does
    /// this open the pause menu and re-enable InputX; the other branches change only the local
    /// parameter.
    /// </summary>
    void OnApplicationPause (bool paused)
    {
        if (!paused)
            {paused = true;}
        else if (levels_completes_once || level_fails_once)
            {paused = true;}
        else if (!levels_completes_once || !level_fails_once){Action_Pause_IN_Game ();InputX.enabled = true;}
    }
}
