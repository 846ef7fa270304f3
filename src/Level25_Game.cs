/*
 * Runs one timed level with four swinging doors. On enable it presets the door angles, records the
 * starting transforms of the doors and ground props, and starts swing animations with random
 * durations. Each frame it stops a door's swing once its matching prop reads 270 degrees on x,
 * counts the timer down while not paused, and shows a win or loss overlay when the shared prop
 * counter reaches four or the timer hits zero. Button handlers slide the overlay panel in or out
 * and set a screen ID that the Escape key routes back into them. Disabling the component resets
 * the level and turns off the door, frame and ground components.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PRIDALIN;

public class Level25_Game : MonoBehaviour
{
    #region Variables

    /// <summary>
    /// Used only to call Instant_arrow after the arrows are destroyed during a reset.
    /// </summary>
    public MultiTouch MT;
    public ALl_refernce all_ref;

    /// <summary>
    /// The three component arrays are walked with doors_script.Length as the bound, so
    /// door_frames_script and GT_script need at least that many entries.
    /// </summary>
    public Door_Target[] doors_script;
    public Frame_Door_Target[] door_frames_script;
    public Ground_Target[] GT_script;

    /// <summary>
    /// Indices 0 to 3 of doors_swings are addressed directly, and the restore loops index both
    /// arrays up to initial_pos_GT.Length.
    /// </summary>
    public Transform[] doors_swings;
    public Transform[] GT_prop;

    /// <summary>
    /// Snapshots taken in OnEnable and written back in Reset_level_25 and OnDisable.
    /// </summary>
    public Vector3[] initial_pos_GT;
    public Vector3[] initial_pos_GT_euler;
    public Vector3[] initial_euler_door;

    /// <summary>
    /// Checked per door in Update; every entry is set back to false on reset and on disable.
    /// </summary>
    public bool[] stop_swing;

    /// <summary>
    /// One curve per door, matched by index in the swing animations.
    /// </summary>
    public PRIDALINAnimationCurve curve_0, curve_1, curve_2, curve_3;

    GameObject[] gameObjects;
    public Camera UIcam;

    /// <summary>
    /// Seconds left, loaded from entry 24 of the time table and counted down to a floor of 0.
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
    /// While true the countdown and its display stop; a win, a loss and the pause menu all set it.
    /// </summary>
    public bool pause_bool;

    public PRIDALINAnimationCurve curve_screen;

    /// <summary>
    /// Both flags are set together by either outcome, so once one branch fires neither can fire
    /// again until a reset clears them.
    /// </summary>
    public bool levels_completes_once;
    public bool level_fails_once;

    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance.
    /// </summary>
    public static Level25_Game InstanceLevel1_25;
    #endregion
    void Awake()
    {
        InstanceLevel1_25 = this;
    }
    void OnEnable()
    {
        // Level 25 maps to index 24 in the zero-based time and level tables used below.
        ALl_refernce.LevelNum = 25;
        for (int i = 0; i < doors_script.Length; i++)
        {
            doors_script[i].enabled = true;
            door_frames_script[i].enabled = true;
            GT_script[i].enabled = true;
        }
        // Doors alternate between +90 and -90 so each later swings to the mirror angle, a 180
        // degree sweep.
        doors_swings[0].localEulerAngles = new Vector3(0, 90, 0);
        doors_swings[1].localEulerAngles = new Vector3(0, -90, 0);
        doors_swings[2].localEulerAngles = new Vector3(0, 90, 0);
        doors_swings[3].localEulerAngles = new Vector3(0, -90, 0);
        for (int i = 0; i < initial_pos_GT.Length; i++)
        {
            // Captured after the preset, so a reset returns the doors to these alternating angles
            // rather than to the scene's angles.
            initial_euler_door[i] = doors_swings[i].localEulerAngles;
            initial_pos_GT[i] = GT_prop[i].localPosition;
            initial_pos_GT_euler[i] = GT_prop[i].localEulerAngles;
        }
        // Each door animates toward the mirror of its preset, for example door 0 from 90 to -90 on
        // y, over a random 2 to 3 seconds, so the doors move out of step.
        Animation2D.DoAnimate(doors_swings[0], new Vector3(0, -90, 0), Animation2D.AnimationMode.LocalEulerAngles, true, 0.0f, curve_0, Random.Range(2f, 3f), new Vector3(1.0f, 1.0f, 1.0f));
        Animation2D.DoAnimate(doors_swings[1], new Vector3(0, 90, 0), Animation2D.AnimationMode.LocalEulerAngles, true, 0.0f, curve_1, Random.Range(2f, 3f), new Vector3(1.0f, 1.0f, 1.0f));
        Animation2D.DoAnimate(doors_swings[2], new Vector3(0, -90, 0), Animation2D.AnimationMode.LocalEulerAngles, true, 0.0f, curve_2, Random.Range(2f, 3f), new Vector3(1.0f, 1.0f, 1.0f));
        Animation2D.DoAnimate(doors_swings[3], new Vector3(0, 90, 0), Animation2D.AnimationMode.LocalEulerAngles, true, 0.0f, curve_3, Random.Range(2f, 3f), new Vector3(1.0f, 1.0f, 1.0f));
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[24].Timer_array[0];
        intial_pos_cmplt_screen = complete_screen.localPosition;
        // Touch flag stays false during play; the overlays set it to true.
        all_ref.MultiTouch.universal_touch_enable_disable=false;
        // Shared counter of props knocked down; Update treats 4 as a win.
        Score_n_timer_Script.counter_prop = 0;
    }
    void Update()
    {

        // Unity reports local Euler angles in the range 0 to 360, so a prop tipped to -90 on x
        // reads 270 here.
        if (GT_prop[0].localEulerAngles.x == 270 && stop_swing[0] == false)
        {
            Animation2D.StopAndRemoveAllAnimations(doors_swings[0]);
        }
        if (GT_prop[1].localEulerAngles.x == 270 && stop_swing[1] == false)
        {
            Animation2D.StopAndRemoveAllAnimations(doors_swings[1]);
        }
        if (GT_prop[2].localEulerAngles.x == 270 && stop_swing[2] == false)
        {
            Animation2D.StopAndRemoveAllAnimations(doors_swings[2]);
        }
        if (GT_prop[3].localEulerAngles.x == 270 && stop_swing[3] == false)
        {
            Animation2D.StopAndRemoveAllAnimations(doors_swings[3]);
        }
        if (pause_bool == false)
        {
            // Clamped at zero, for example 0.5 left with a 0.7 frame gives 0 rather than -0.2;
            // "f2" shows two decimals, so 12.3456 displays as "12.35".
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
            string s = Timer_value.ToString("f2");
            _Timer.text = s;
            _Timer_Shdw.text = s;
        }
        // ScreenID 7 makes Escape go to Action_Levels; input stays off until the coroutine turns
        // it back on after half a second.
        if (Score_n_timer_Script.counter_prop == 4 && levels_completes_once == false)
        {
            levels_completes_once = true;
            level_fails_once = true;
            InputX.enabled = false;
            Main_Screen_UI.ScreenID = 7;
            StartCoroutine(after_levels_completes());
            pause_bool = true;
        }
        // A win has already set level_fails_once, so the timer running out afterwards cannot show
        // the loss overlay.
        if (Timer_value <= 0 && level_fails_once == false)
        {
            pause_bool = true;
            Timer_value=0;
            level_fails_once = true;
            levels_completes_once = true;
            _level_Failed.SetActive(true);
            // The overlay panel is shown at y 0 and hidden at y -15, both at z -2.5.
            Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
            if (all_ref.main_screen_script.soundON == true)
            {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();
            }
            Main_Screen_UI.ScreenID = 7;
            // Loss overlay offers reset, home and levels, but no resume or next.
            resume_btn.SetActive(false);
            Resetter_btn.SetActive(true);
            Home_btn.SetActive(true);
            levels_btn.SetActive(true);
            next_btn.SetActive(false);
            all_ref.MultiTouch.universal_touch_enable_disable = true;
        }
        // Escape maps screen 5 (playing) to pause, 6 (paused) to resume and 7 (result) to level
        // select; other IDs are ignored.
        if (InputX.GetKeyUp(KeyCode.Escape))
        {
            switch (Main_Screen_UI.ScreenID)
            {
                case 5: Action_Pause_IN_Game(); break;
                case 6: Action_Resume(); break;
                case 7: Action_Levels(); break;
            }
        }
    }
    /// <summary>
    /// Delays the win sound and overlay by 0.5 seconds, then restores touch and input and shows
    /// home, levels and next.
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
        // Advances and saves the completed-level count only when the comparator is at least the
        // current count, for example comparator 24 and count 24 stores 25.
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

        Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));

    }
    /// <summary>
    /// Delegates the reset button to all_ref.OnOKClicked.
    /// </summary>
    public void Action_Resetter()
    {
        all_ref.OnOKClicked();
    }
    /// <summary>
    /// Restores the level to its start: door animations stop before the saved angles are written
    /// back, so a running animation cannot overwrite them, then the swings restart, arrows are
    /// cleared, overlays hide and the timer and outcome flags are refilled.
    /// </summary>
    public void Reset_level_25()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        for (int i = 0; i < initial_pos_GT.Length; i++)
        {
            Animation2D.StopAndRemoveAllAnimations(doors_swings[i]);
            doors_swings[i].localEulerAngles = initial_euler_door[i];
            GT_prop[i].localPosition = initial_pos_GT[i];
            GT_prop[i].localEulerAngles = initial_pos_GT_euler[i];
            stop_swing[i] = false;
        }
        Animation2D.DoAnimate(doors_swings[0], new Vector3(0, -90, 0), Animation2D.AnimationMode.LocalEulerAngles, true, 0.0f, curve_0, Random.Range(2f, 3f), new Vector3(1.0f, 1.0f, 1.0f));
        Animation2D.DoAnimate(doors_swings[1], new Vector3(0, 90, 0), Animation2D.AnimationMode.LocalEulerAngles, true, 0.0f, curve_1, Random.Range(2f, 3f), new Vector3(1.0f, 1.0f, 1.0f));
        Animation2D.DoAnimate(doors_swings[2], new Vector3(0, -90, 0), Animation2D.AnimationMode.LocalEulerAngles, true, 0.0f, curve_2, Random.Range(2f, 3f), new Vector3(1.0f, 1.0f, 1.0f));
        Animation2D.DoAnimate(doors_swings[3], new Vector3(0, 90, 0), Animation2D.AnimationMode.LocalEulerAngles, true, 0.0f, curve_3, Random.Range(2f, 3f), new Vector3(1.0f, 1.0f, 1.0f));
        // Runs before the counter is cleared, so the arrows are removed and a fresh arrow is
        // requested first.
        DestroyAllObjects();
        Score_n_timer_Script.counter_prop = 0;
        // Slides the overlay panel back out to y -15.
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[24].Timer_array[0];
        levels_completes_once = false;
        level_fails_once = false;
        all_ref.MultiTouch.universal_touch_enable_disable=false;
        // The string must match the Active method name; the door, frame and ground components come
        // back on half a second later.
        Invoke("Active", 0.5f);
    }
    public void Active()
    {
        for (int i = 0; i < doors_script.Length; i++)
        {
            doors_script[i].enabled = true;
            door_frames_script[i].enabled = true;
            GT_script[i].enabled = true;
        }
    }
    /// <summary>
    /// Finds every object tagged "Arrow"; Unity finishes destroying them at the end of the current
    /// frame, after which a new arrow is requested.
    /// </summary>
    void DestroyAllObjects()
    {
        GameObject[] allObjects = GameObject.FindGameObjectsWithTag("Arrow");
        foreach (GameObject arrow in allObjects)
        {
            Destroy(arrow);
        }
        MT.Instant_arrow();
    }
    /// <summary>
    /// Hides every overlay, moves the UI camera to x -50, shows the play screen, destroys the
    /// loaded level object, unloads unused assets and switches control from the level script to the
    /// main screen script.
    /// </summary>
    public void Action_Home()
    {
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-50, 1, -5);
        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();

        all_ref.main_screen_script.enabled = true;
        all_ref.morning_level_25_script.enabled = false;
    }
    /// <summary>
    /// Same teardown as Action_Home, but sets screen 4, moves the camera to x -100, shows the theme
    /// select screen and re-enables the level select script.
    /// </summary>
    public void Action_Levels()
    {
        Main_Screen_UI.ScreenID = 4;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-100, 1, -5);
        all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.morning_levels_select_script.enabled = true;
        all_ref.morning_level_25_script.enabled = false;
    }
    /// <summary>
    /// Destroys the current level object, hides the panel and disables this level's script before
    /// asking level select to open the next level.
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
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        all_ref.morning_level_25_script.enabled = false;
        all_ref.morning_levels_select_script.Action_Level26_1();
        _level_cmpltd.SetActive(false);
    }
    /// <summary>
    /// Screen 5 is the playing state; touch goes back to false as in OnEnable.
    /// </summary>
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
        pause_bool = false;
        _pause.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }
    /// <summary>
    /// Pause offers resume, reset and levels but hides home and next; touch is enabled while the
    /// panel shows.
    /// </summary>
    public void Action_Pause_IN_Game()
    {
        Main_Screen_UI.ScreenID = 6;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f, curve_screen, 0.25f, new Vector3(1.0f, 1.0f, 1.0f));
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
    /// Runs the full reset first, then writes the saved transforms and stop flags again and turns
    /// off the door, frame and ground components.
    /// </summary>
    void OnDisable()
    {

        Reset_level_25();
        for (int i = 0; i < initial_pos_GT.Length; i++)
        {
            doors_swings[i].localEulerAngles = initial_euler_door[i];
            GT_prop[i].localPosition = initial_pos_GT[i];
            GT_prop[i].localEulerAngles = initial_pos_GT_euler[i];
            stop_swing[i] = false;
        }
        for (int i = 0; i < doors_script.Length; i++)
        {
            doors_script[i].enabled = false;
            door_frames_script[i].enabled = false;
            GT_script[i].enabled = false;
        }
        // Hides entry 24 of the level select's object list, the zero-based slot for this level.
        all_ref.morning_levels_select_script.levels_Active_inactive[24].SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }
    /// <summary>
    /// Unity passes true when the app goes to the background; that case opens the pause menu only
    /// if neither outcome flag is set, and resuming (false) changes nothing.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused == false)
        {
            paused = true;
        }
        else if (levels_completes_once == true || level_fails_once == true)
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
