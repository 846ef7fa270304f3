/*
 * Runs level 13 of a target-shooting game. A parent transform spins every frame and a countdown is
 * shown. The level is won when a shared static counter reaches 6 and lost when the timer reaches
 * zero. OnEnable turns on the target scripts, records the props' start positions and loads the
 * time limit. Update drives the timer, the two end checks and the Escape key, and the button
 * handlers slide the completion screen in or out and hand control to other screens. Static state
 * shared with other scripts (ScreenID, counter_prop, InputX.enabled) ties these screens together.
 * OnDisable resets the level, so disabling this component leaves it in its starting state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PRIDALIN;

public class Level13_Game : MonoBehaviour
{
    public MultiTouch MT;
    public ALl_refernce all_ref;
    public Ground_Target _1_GT_script;
    public Ground_Target _2_GT_script;
    public Rotating_Target_Ring      _Ring_script;

    public _Stand_Target stand_1;

    public Rotating_Target_Ring_Globe _L_globe_script, _R_globe_script, _T_globe_script, _B_globe_script;

    public Transform Main_Parent_rotator, _1_GT_prop, _2_GT_Prop  ;
    public GameObject _L_globe_, _R_globe_, _T_globe_, _B_globe_;
    /// <summary>
    /// Captured in OnEnable and written back to the two props by Reset_level_13.
    /// </summary>
    public Vector3 initial_pos_GT_1, initial_pos_GT_2 ;


    GameObject[] gameObjects;

    public Camera UIcam;

    //Level Time variables
    public float Timer_value;
    public TextMesh _Timer;
    public TextMesh _Timer_Shdw;

    //Win_screen
    public GameObject _level_cmpltd , _level_Failed;
    //Pause_screen
    public GameObject _pause;

    //Play-Done-Reset Screen
    public Transform complete_screen;
    public Vector3 intial_pos_cmplt_screen;

    public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;

    //Animation
    public bool pause_bool;
    public PRIDALINAnimationCurve curve_screen;

    //completion Screen
    public bool levels_completes_once,level_fails_once;

    /// <summary>
    /// Assigned in Awake, so it points at the most recently awoken instance.
    /// </summary>
    public static Level13_Game InstanceLevel1_13;
    //start
    private void Awake()
    {
        InstanceLevel1_13 = this;       
    }
    private void OnEnable()
    {
        ALl_refernce.LevelNum = 13;     
        _1_GT_script.enabled = true; _2_GT_script.enabled = true; _Ring_script.enabled = true; _L_globe_script.enabled = true; _R_globe_script.enabled = true; _T_globe_script.enabled = true; _B_globe_script.enabled = true;

        // Re-read on every enable; because OnDisable runs Reset_level_13 first, the props are back
        // at these positions before they are read again.
        initial_pos_GT_1 = _1_GT_prop.localPosition;
        initial_pos_GT_2 = _2_GT_Prop.localPosition;
            

        stand_1.enabled = true;

        // Index 12 is level 13 in a zero-based table, and the first entry of its Timer_array is
        // the limit in seconds.
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[12].Timer_array[0];

        //Animation

        intial_pos_cmplt_screen = complete_screen.localPosition;




        // Kept false during play; every end, pause or disable path below sets it back to true.
        all_ref.MultiTouch.universal_touch_enable_disable = false;


        //Initializes the counter value to 0
        Score_n_timer_Script.counter_prop = 0;

    }

    void Update()
    {
        // One degree about local z per frame, so spin speed follows frame rate: at 60 fps that is
        // 60 degrees per second.
        Main_Parent_rotator.Rotate(0, 0, 1);
     

        //Game Timer
        if (!pause_bool)
        {

            // Clamped at zero so it never goes negative, e.g. 0.01 minus a 0.016 frame gives 0,
            // which the fail check below catches; "f2" shows two decimals, e.g. 7.5 as "7.50".
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
            string time = Timer_value.ToString("f2");
            _Timer.text = time;
            _Timer_Shdw.text = time;

           
        }

        //---------------------------------------------Level Completion--------------------------------      
        if (Score_n_timer_Script.counter_prop == 6  && !levels_completes_once)
        {
            levels_completes_once = true;
            level_fails_once = true;

            // Input stays off during the coroutine's half-second wait, so Escape and other InputX
            // keys are ignored until the win screen appears.
            InputX.enabled = false;

              Main_Screen_UI.ScreenID = 7; //ScreenID 7


              StartCoroutine(after_levels_completes());

            pause_bool = true;


        }

        //---------------------------------Level Fail Code----------------------------
        if (Timer_value <= 0  && !level_fails_once)
        {
            pause_bool = true;
            Timer_value = 0;


            level_fails_once = true;
            levels_completes_once = true;

            _level_Failed.SetActive(true);
            // Local y 0 is where pause also places the screen; every handler that closes it moves
            // it to y -15.
            Animation2D.DoAnimate(complete_screen, new Vector3(0, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1,1,1));

            if (all_ref.main_screen_script.soundON)
            {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();

            }


             Main_Screen_UI.ScreenID = 7; //ScreenID 7

            // After a loss only retry, home and levels are offered.
            resume_btn.SetActive(false); Resetter_btn.SetActive(true); Home_btn.SetActive(true); levels_btn.SetActive(true); next_btn.SetActive(false);

            all_ref.MultiTouch.universal_touch_enable_disable = true; //To keep the arrow hidden below the screen

        }

        //Keyboard Controller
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

    IEnumerator after_levels_completes()
    {
        // Delays the sound and win screen by half a second after the counter reaches 6.
        yield return new WaitForSeconds(0.5f);

        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
            all_ref.MultiTouch.Bow_arrow_audioSource.Play();
        }

        all_ref.MultiTouch.universal_touch_enable_disable = true; //To keep the arrow hidden below the screen

        _level_cmpltd.SetActive(true);

        InputX.enabled = true;





        // Progress grows by at most one per win and only while the comparator is at least the
        // stored count: with both at 12 the count becomes 13 and is saved, and a later replay with
        // the count at 13 leaves it unchanged.
        if (Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
        {
            all_ref.morning_levels_select_script.counter_for_level_completion_data++;
            PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
            PlayerPrefsX.Save();
        }

        // After a win only home, levels and next are offered.
        resume_btn.SetActive(false); Resetter_btn.SetActive(false); Home_btn.SetActive(true); levels_btn.SetActive(true); next_btn.SetActive(true);

        Animation2D.DoAnimate(complete_screen, new Vector3(0, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
    }



    //Button Actions
    public void Action_Resetter()
    {
        all_ref.OnOKClicked();
    }

    /// <summary>
    /// Restores the props, removes arrows, zeroes the counter, hides all panels and reloads the
    /// time limit; it also plays the button sound when sound is on, including when called from
    /// OnDisable.
    /// </summary>
    public void Reset_level_13()
    {


        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play(); //Sound
        }

        _1_GT_prop.localPosition = initial_pos_GT_1;
        _2_GT_Prop.localPosition = initial_pos_GT_2;

        // Both props are set to face 180 degrees about y whatever rotation they had.
        _1_GT_prop.localEulerAngles = new Vector3(0, 180, 0);
        _2_GT_Prop.localEulerAngles = new Vector3(0, 180, 0);



        // Arrows are removed before the counter is zeroed so the new round starts with no leftover
        // hits.
        DestroyAllObjects(); //Destroy previous Arrows
        Score_n_timer_Script.counter_prop = 0;
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

        pause_bool = false;

        _pause.SetActive(false); _level_cmpltd.SetActive(false); _level_Failed.SetActive(false);

        Timer_value = all_ref.score_n_time.GameNo_morning_Time[12].Timer_array[0];

        levels_completes_once = false; level_fails_once = false;

        // Invoked by name, so renaming Active silently stops the globes and target scripts from
        // being re-enabled after the half-second delay.
        Invoke("Active", 0.5f);

        all_ref.MultiTouch.universal_touch_enable_disable = false; //To Remove the additional arrow


    }

    public void Active()
    {

        // Re-enables the four globes and six target scripts; the ring script and stand are not
        // touched here.
        _L_globe_.SetActive(true); _R_globe_.SetActive(true); _T_globe_.SetActive(true); _B_globe_.SetActive(true);
        _1_GT_script.enabled = true; _2_GT_script.enabled = true; _L_globe_script.enabled = true; _R_globe_script.enabled = true; _T_globe_script.enabled = true; _B_globe_script.enabled = true;
    }


    /// <summary>
    /// Removes every object tagged Arrow and every child of the four globes.
    /// </summary>
    public void DestroyAllObjects()
    {
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
        foreach (GameObject _arrow in gameObjects)
        {
            Destroy(_arrow);
        }

        int i = _L_globe_.transform.childCount;

        // Walking from the last child down keeps each index valid while the loop runs.
        for (int j = i - 1; j >= 0; j--)
        {
            Destroy(_L_globe_.transform.GetChild(j).gameObject);
        }

        int b = _R_globe_.transform.childCount;

        for (int j = b - 1; j >= 0; j--)
        {
            Destroy(_R_globe_.transform.GetChild(j).gameObject);
        }


        int c = _T_globe_.transform.childCount;

        for (int j = c - 1; j >= 0; j--)
        {
            Destroy(_T_globe_.transform.GetChild(j).gameObject);
        }

        int d = _B_globe_.transform.childCount;

        for (int j = d - 1; j >= 0; j--)
        {
            Destroy(_B_globe_.transform.GetChild(j).gameObject);
        }

        MT.Instant_arrow();
        // Destroy all the arrow after palying Done-Reset

    }

    /// <summary>
    /// Moves the UI camera to x -50, shows the play-button screen and switches control to the main
    /// screen script.
    /// </summary>
    public void Action_Home()
    {
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

        pause_bool = false;

        _pause.SetActive(false); _level_cmpltd.SetActive(false); _level_Failed.SetActive(false);

        UIcam.transform.localPosition = new Vector3(-50, 1, -5);

        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);

        // The level object is destroyed before UnloadUnusedAssets so assets it alone referenced
        // can be freed.
        Destroy(all_ref.morning_levels_select_script.Level_1);

        Resources.UnloadUnusedAssets();

        all_ref.main_screen_script.enabled = true;
        // Disabling the level 13 script reference ends play; when that reference is this
        // component, OnDisable runs the reset.
        all_ref.morning_level_13_script.enabled = false;

    }



    /// <summary>
    /// Same teardown as Action_Home, but the camera goes to x -100 and the level select screen and
    /// script take over.
    /// </summary>
    public void Action_Levels()
    {
        Main_Screen_UI.ScreenID = 4; //ScreenID 4

        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
        pause_bool = false;

        _pause.SetActive(false); _level_cmpltd.SetActive(false); _level_Failed.SetActive(false);

        UIcam.transform.localPosition = new Vector3(-100, 1, -5);

        all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);

        Resources.UnloadUnusedAssets();

        all_ref.morning_levels_select_script.enabled = true;
        all_ref.morning_level_13_script.enabled = false;
    }

    /// <summary>
    /// Leaves ScreenID unchanged and starts level 14 through the level select script once this
    /// level's script is disabled.
    /// </summary>
    public void Action_Next()
    {
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Destroy(all_ref.morning_levels_select_script.Level_1);

        Resources.UnloadUnusedAssets();

        pause_bool = false;

        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));

        all_ref.morning_level_13_script.enabled = false;
        all_ref.morning_levels_select_script.Action_Level14_1();

        _level_cmpltd.SetActive(false);
    }

    /// <summary>
    /// Hides the screen, restarts the timer and turns the touch flag back off for play.
    /// </summary>
    public void Action_Resume()
    {
        Main_Screen_UI.ScreenID = 5; //ScreenID 5

        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
        pause_bool = false;
        _pause.SetActive(false);

        all_ref.MultiTouch.universal_touch_enable_disable = false; //To secure the original arrow from the game when clicked outside the pause screen

    }

    /// <summary>
    /// In the pause menu Home is hidden, while resume, retry and levels are shown.
    /// </summary>
    public void Action_Pause_IN_Game()
    {
        Main_Screen_UI.ScreenID = 6; //ScreenID 6
        if (all_ref.main_screen_script.soundON)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        Animation2D.DoAnimate(complete_screen, new Vector3(0, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1, 1, 1));
        pause_bool = true;
        _pause.SetActive(true);

        resume_btn.SetActive(true); Resetter_btn.SetActive(true); Home_btn.SetActive(false); levels_btn.SetActive(true); next_btn.SetActive(false);

        all_ref.MultiTouch.universal_touch_enable_disable = true; //To keep the arrow hidden below the screen
    }    


    /// <summary>
    /// Resets first, then turns off every target script and hides this level's entry, index 12, in
    /// levels_Active_inactive.
    /// </summary>
    void OnDisable()
    {
        Reset_level_13();
        _1_GT_script.enabled = false; _2_GT_script.enabled = false; _Ring_script.enabled = false; _L_globe_script.enabled = false; _R_globe_script.enabled = false; _T_globe_script.enabled = false; _B_globe_script.enabled = false;
        stand_1.enabled = false;
        all_ref.morning_levels_select_script.levels_Active_inactive[12].SetActive(false);

        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }

    /// <summary>
    /// Unity passes true when the app goes to the background. Only then, and only while neither
    /// ending has fired, is the in-game pause screen opened and input re-enabled; returning to the
    /// foreground and pausing after an ending change nothing.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
           
            paused = true;
            
        }
        else if (levels_completes_once || level_fails_once )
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
