/*
 * Drives a timed level in which six hits on pot targets win before the countdown reaches zero.
 * OnEnable enables every Pot_Target and loads the time from evening slot 5, and Update counts
 * down, reads the shared static hit counter and shows the win or failure panel. Reset_level_36
 * clears arrows and anything parented under the pots, then re-enables the pots half a second
 * later. The Action_ handlers move complete_screen between its shown and hidden positions, switch
 * menu buttons and set Main_Screen_UI.ScreenID, which Escape uses to pick the next handler.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;



public class Level6_Game2 : MonoBehaviour
{
    public MultiTouch MT;
    public ALl_refernce all_ref;
    /// <summary>
    /// pot_script and pots_prop are indexed in parallel, so pots_prop must have at least as many
    /// entries as pot_script; DestroyAllObjects also reads pots_prop entries 0 to 5 directly.
    /// </summary>
    public Pot_Target[] pot_script;
    public GameObject[] pots_prop;

    GameObject[] gameObjects;

    public Camera UIcam;
    public float Timer_value;

    public TextMesh _Timer;
    public TextMesh _Timer_Shdw;
    public GameObject _level_cmpltd, _level_Failed;
    public GameObject _pause;
    public Transform complete_screen;
    public Vector3 intial_pos_cmplt_screen;

    public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
    /// <summary>
    /// While true, Update leaves Timer_value untouched; pause, win and loss set it, and every
    /// handler that hides the panel clears it.
    /// </summary>
    public bool pause_bool;

    public PRIDALINAnimationCurve curve_screen;
    /// <summary>
    /// This flag and level_fails_once always change together: both become true on the first
    /// outcome, and only Reset_level_36 sets them back to false.
    /// </summary>
    public bool levels_completes_once;

    public bool level_fails_once;

    /// <summary>
    /// Written in Awake so other scripts can reach this component statically; a later Awake from
    /// another instance would replace it.
    /// </summary>
    public static Level6_Game2 InstanceLevel2_6;

    // Use this for initialization
    void Awake()
    {
        InstanceLevel2_6 = this;
    }

    void OnEnable()
    {

        // LevelNum 36 identifies this level in the shared ALl_refernce static.
        ALl_refernce.LevelNum = 36;
        for (int i = 0; i < pot_script.Length; i++)
        {
            pot_script[i].enabled = true;
        }
        // The starting time comes from the first Timer_array entry of evening slot 5, the same
        // value Reset_level_36 restores.
        Timer_value = all_ref.score_n_time.GameNo_evening_Time[5].Timer_array[0];
        intial_pos_cmplt_screen = complete_screen.localPosition;
        all_ref.MultiTouch.universal_touch_enable_disable = false;
        // The hit counter is a static shared with other levels, so zeroing it here keeps earlier
        // hits from counting.
        Score_n_timer_Script.counter_prop = 0;
    }



    // Update is called once per frame
    void Update()
    {
        if (!pause_bool)
        {
            // Never drops below zero. Example: 0.010 left and a 0.016 s frame gives max(-0.006, 0)
            // = 0, shown as "0.00", and the failure check fires in the same frame.
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);

            string timer_string = Timer_value.ToString("f2");
            _Timer.text = timer_string;
            _Timer_Shdw.text = timer_string;
        }

        // Six counted hits win. This runs before the timeout check and also sets level_fails_once,
        // so if both happen in one frame, the win is kept.
        if ( Score_n_timer_Script.counter_prop == 6 && levels_completes_once == false)
        {

            levels_completes_once = true;
            level_fails_once = true;
            // InputX stays off until after_levels_completes turns it back on after its 0.5 s wait.
            InputX.enabled = false;
            Main_Screen_UI.ScreenID = 7;
            StartCoroutine(after_levels_completes());
            pause_bool = true;

        }

        // Both flags are set so the win check cannot fire later while the failure panel is
        // showing.
        if (Timer_value <= 0f && level_fails_once == false)
        {
            pause_bool = true;
            Timer_value = 0f;
            level_fails_once = true;
            levels_completes_once = true;
            _level_Failed.SetActive(true);
            // Local (0, 0, -2.5) is the shown position of complete_screen; the hide handlers use
            // (0, -15, -2.5).
            Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
            if( all_ref.main_screen_script.soundON )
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

        // ScreenID 5 means playing, so Escape pauses; 6 means paused, so it resumes; 7 means an
        // outcome panel, so it returns to level select.
        if (InputX.GetKeyUp(KeyCode.Escape))
        {
            switch (Main_Screen_UI.ScreenID)
            {
                case 5:
                    {
                        Action_Pause_IN_Game();
                    }
                    break;
                case 6:
                    {
                        Action_Resume();
                    }
                    break;
                case 7:
                    {
                        Action_Levels();
                    }
                    break;
            }

        }

    }

    /// <summary>
    /// Waits 0.5 s after the win is detected, then plays the win sound, restores touch and input,
    /// shows the complete panel, updates saved progress and slides the panel in.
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

        // The saved count rises by one only when terminator_comparator_2 is at least the current
        // count. Example: comparator 6 and count 6 stores 7 under "Number_of_level_completed_2";
        // comparator 6 and count 7 stores nothing.
        if (Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2)
        {

            all_ref.evening_levels_select_script.counter_for_level_completion_data_2 += 1;
            PlayerPrefsX.SetInt("Number_of_level_completed_2", all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
            PlayerPrefsX.Save();

        }

        // The win panel leaves out Resume and Retry and offers Home, Levels and Next.
        resume_btn.SetActive(false);
        Resetter_btn.SetActive(false);
        Home_btn.SetActive(true);
        levels_btn.SetActive(true);
        next_btn.SetActive(true);

        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
    }

    /// <summary>
    /// Passes straight through to all_ref.OnOKClicked.
    /// </summary>
    public void Action_Resetter()
    {
        all_ref.OnOKClicked();

    }

    /// <summary>
    /// Puts the level back to its start: arrows and pot children are removed, the hit count and
    /// timer reset, panels hidden, and outcome flags cleared. The pots are turned back on by Active
    /// 0.5 s later. OnDisable also calls this.
    /// </summary>
    public void Reset_level_36()
    {
        if( all_ref.main_screen_script.soundON )
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        DestroyAllObjects();
        Score_n_timer_Script.counter_prop=0;

        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_evening_Time[5].Timer_array[0];
        levels_completes_once = false;
        level_fails_once = false;
        // Invoke finds Active by its string name, so the method must keep that exact name.
        Invoke("Active",0.5f);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }

    /// <summary>
    /// Reactivates each pot object and re-enables its target script.
    /// </summary>
    public void Active()
    {
        for (int i = 0; i < pot_script.Length; i++)
        {
            pots_prop[i].SetActive(true);
            pot_script[i].enabled = true;
        }
    }

    /// <summary>
    /// Destroys every "Arrow"-tagged object and every child of pots 0 to 5, then calls
    /// MT.Instant_arrow.
    /// </summary>
    void DestroyAllObjects()
    {

        GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("Arrow");

        foreach (GameObject gameObjss in gameObjs)
            GameObject.Destroy(gameObjss);

        int j = 0;

        j = pots_prop[0].transform.childCount;

        // Walks the children from last to first; Destroy only takes effect at the end of the
        // frame, so childCount and the indices stay valid during the loop.
        for (int i = j - 1; i >= 0; i--)
        {
            Destroy(pots_prop[0].transform.GetChild(i).gameObject);
        }

        j = pots_prop[1].transform.childCount;

        for (int i = j - 1; i >= 0; i--)
        {
            Destroy(pots_prop[1].transform.GetChild(i).gameObject);
        }

        j = pots_prop[2].transform.childCount;

        for (int i = j - 1; i >= 0; i--)
        {
            Destroy(pots_prop[2].transform.GetChild(i).gameObject);
        }

        j = pots_prop[3].transform.childCount;

        for (int i = j - 1; i >= 0; i--)
        {
            Destroy(pots_prop[3].transform.GetChild(i).gameObject);
        }

        j = pots_prop[4].transform.childCount;

        for (int i = j - 1; i >= 0; i--)
        {
            Destroy(pots_prop[4].transform.GetChild(i).gameObject);
        }

        j = pots_prop[5].transform.childCount;

        for (int i = j - 1; i >= 0; i--)
        {
            Destroy(pots_prop[5].transform.GetChild(i).gameObject);
        }

        MT.Instant_arrow();
    }

    /// <summary>
    /// Hides every panel, moves UIcam to (-50, 1, -5), shows the play-button screen, destroys
    /// Level_1, unloads unused assets and re-enables main_screen_script.
    /// </summary>
    public void Action_Home()
    {
        if(all_ref.main_screen_script.soundON)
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

        Destroy(all_ref.evening_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.main_screen_script.enabled = true;
        // If evening_level_6_script is this component, disabling it runs OnDisable, which resets
        // the level and turns the pots off.
        all_ref.evening_level_6_script.enabled = false;
    }

    /// <summary>
    /// Like Action_Home, but it sets ScreenID 4, moves UIcam to (-150, 1, -5), shows the evening
    /// theme screen and re-enables the level select.
    /// </summary>
    public void Action_Levels()
    {
        Main_Screen_UI.ScreenID = 4;
        if( all_ref.main_screen_script.soundON )
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);


        UIcam.transform.localPosition = new Vector3(-150f, 1f, -5f);

        all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);
        Destroy(all_ref.evening_levels_select_script.Level_1);

        Resources.UnloadUnusedAssets();


        all_ref.evening_levels_select_script.enabled = true;
        all_ref.evening_level_6_script.enabled = false;

    }

    /// <summary>
    /// Destroys Level_1, hides the panel, disables this level's script and then starts the
    /// following level through Action_Level7_2.
    /// </summary>
    public void Action_Next()
    {
        if( all_ref.main_screen_script.soundON )
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Destroy(all_ref.evening_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();

        pause_bool = false;
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));

        all_ref.evening_level_6_script.enabled = false;
        all_ref.evening_levels_select_script.Action_Level7_2();
        _level_cmpltd.SetActive(false);
    }

    /// <summary>
    /// Sets ScreenID 5 so the next Escape pauses, hides the panel and lets the countdown continue.
    /// </summary>
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5;
        if( all_ref.main_screen_script.soundON )
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));

        pause_bool = false;
        _pause.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;

    }

    /// <summary>
    /// Sets ScreenID 6, shows the pause panel with Resume, Retry and Levels, and stops the
    /// countdown.
    /// </summary>
    public void Action_Pause_IN_Game()
    {
        Main_Screen_UI.ScreenID = 6;
        if( all_ref.main_screen_script.soundON )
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
    /// Resets the level, disables every Pot_Target while leaving its pot object active, and hides
    /// entry 5 of levels_Active_inactive.
    /// </summary>
    void OnDisable()
    {
        Reset_level_36();
        for (int i = 0; i < pot_script.Length; i++)
        {

            pot_script[i].enabled = false;
            pots_prop[i].SetActive(true);
        }
        all_ref.evening_levels_select_script.levels_Active_inactive[5].SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }

    /// <summary>
    /// On going to the background, the pause menu opens and InputX is re-enabled only while no
    /// outcome has been reached; otherwise nothing visible changes.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!paused)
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
