/*
 * Runs one timed level. OnEnable turns on the target scripts, records the three ground props'
 * start positions and loads the countdown from the shared score/time table. Update counts the
 * timer down while unpaused. It treats counter_prop reaching 8 as a win and the timer hitting zero
 * as a loss, and each outcome sets both once-flags so only the first one fires. Both outcomes
 * slide complete_screen into view and pick which buttons show, and the button actions slide it
 * back out. Main_Screen_UI.ScreenID is shared with other scripts: it records the current screen
 * and decides what Escape does. Reset_level_17 restores props, timer and flags, and OnDisable
 * calls it.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level17_Game : MonoBehaviour
{

    public MultiTouch MT;

    public ALl_refernce all_ref;

    public Ground_Target _1_GT_Script;

    public Ground_Target _2_GT_Script;
    public Ground_Target _3_GT_Script;

    public Pot_Target _1_pot_small_script;
    public Pot_Target _2_pot_small_script;
    public Pot_Target _3_pot_small_script;
    public Pot_Target _1_pot_big_script;
    public Pot_Target _2_pot_big_script;

    public GameObject _1_pot_prop_small;
    public GameObject _2_pot_prop_small;
    public GameObject _3_pot_prop_small;
    public GameObject _1_pot_prop_big;
    public GameObject _2_pot_prop_big;

    public Transform _1_GT_prop;
    public Transform _2_GT_prop;
    public Transform _3_GT_prop;

    /// <summary>
    /// Filled in OnEnable and written back to the props by Reset_level_17. Only position is stored;
    /// rotation is reset to a fixed value instead.
    /// </summary>
    public Vector3 Initial_pos_1_;
    public Vector3 Initial_pos_2_;
    public Vector3 Initial_pos_3_;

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
    /// While true, Update stops the countdown. The pause menu, the win and the loss set it; reset,
    /// resume, Home, Levels and Next clear it.
    /// </summary>
    public bool pause_bool;

    public PRIDALIN.PRIDALINAnimationCurve curve_screen;

    /// <summary>
    /// Guards the win block in Update. The loss block also sets it, so a win cannot follow a loss;
    /// only Reset_level_17 clears it.
    /// </summary>
    public bool levels_completes_once;
    public bool level_fails_once;

    /// <summary>
    /// Awake assigns it, so it points at the last instance awakened.
    /// </summary>
    public static Level17_Game InstanceLevel1_17;


    void Awake()
    {
        InstanceLevel1_17 = this;

    }

    // Use this for initialization
    void OnEnable()
    {

        ALl_refernce.LevelNum = 17;

        _1_GT_Script.enabled = true;
        _2_GT_Script.enabled = true;
        _3_GT_Script.enabled = true;

        _1_pot_small_script.enabled = true;
        _2_pot_small_script.enabled = true;
        _3_pot_small_script.enabled = true;
        _1_pot_big_script.enabled = true;
        _2_pot_big_script.enabled = true;

        Initial_pos_1_ = _1_GT_prop.localPosition;
        Initial_pos_2_ = _2_GT_prop.localPosition;
        Initial_pos_3_ = _3_GT_prop.localPosition;

        // Index 16 is the same level slot that OnDisable hides through levels_Active_inactive[16].
        // The first Timer_array entry is the starting time in seconds.
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[16].Timer_array[0];

        intial_pos_cmplt_screen = complete_screen.localPosition;

        // False while the level is being played. Every path that shows the overlay (pause, win,
        // loss) sets it true, and OnDisable also sets it true.
        all_ref.MultiTouch.universal_touch_enable_disable = false;

        // Other scripts count up from zero, and Update treats a value of 8 as the win condition.
        Score_n_timer_Script.counter_prop = 0;



    }

    void Update()
    {

        if (pause_bool == false)
        {
            // Clamps at zero so the display never goes negative: 0.01 minus a 0.02 frame gives 0,
            // which also triggers the loss check below.
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);

            // "f2" keeps two decimals, so 12.5 shows as "12.50". The shadow text mirrors the main
            // text.
            string countDownValAsString = Timer_value.ToString("f2");
            _Timer.text = countDownValAsString;
            _Timer_Shdw.text = countDownValAsString;


        }

        // This runs even while paused. InputX stays disabled until the coroutine turns it back on
        // 0.5 s later.
        if (Score_n_timer_Script.counter_prop == 8 && (!levels_completes_once))
        {
            levels_completes_once = true;
            level_fails_once = true;

            PRIDALIN.InputX.enabled = false;

            Main_Screen_UI.ScreenID = 7;

            StartCoroutine (after_levels_completes ());
            pause_bool = true;
        }


        // Setting levels_completes_once here stops a late score of 8 from also showing the win.
        if (Timer_value <= 0 && (!level_fails_once))
        {
            pause_bool = true;
            Timer_value = 0;

            level_fails_once = true;
            levels_completes_once = true;

            _level_Failed.SetActive(true);

            // Slides the panel to y = 0 (on screen) over 0.25 s along curve_screen. The other
            // calls hide it by sending it back to y = -15.
            Animation2D.DoAnimate (complete_screen, new Vector3 (0.0f, 0.0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f,curve_screen,0.25f, new Vector3 (1.0f, 1.0f, 1.0f));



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
        // ScreenID 5 is set on resume (playing), 6 on pause and 7 on win or loss, so Escape
        // pauses, resumes or leaves to the level list depending on the screen.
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
    /// Waits 0.5 s after the win before playing the sound, re-enabling input, recording progress
    /// and showing the win panel with Next.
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

        // Progress only advances when terminator_comparator_1 is at least the stored count. For
        // example, if both are 17 the count becomes 18 and is saved; replaying later with the
        // count at 18 leaves it unchanged.
        if (Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
        {
            all_ref.morning_levels_select_script.counter_for_level_completion_data = all_ref.morning_levels_select_script.counter_for_level_completion_data + 1;
            PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
            PlayerPrefsX.Save();
        }


        resume_btn.SetActive(false);
        Resetter_btn.SetActive(false);
        Home_btn.SetActive(true);
        levels_btn.SetActive(true);
        next_btn.SetActive(true);

        Animation2D.DoAnimate (complete_screen, new Vector3 (0.0f, 0.0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f,curve_screen,0.25f, new Vector3 (1.0f, 1.0f, 1.0f));
    }


    public void Action_Resetter()
    {
        all_ref.OnOKClicked();
    }

    /// <summary>
    /// Brings the level back to its start state. It plays the click sound, restores props, removes
    /// spawned objects, zeroes the score, hides every overlay, reloads the timer and clears both
    /// once-flags. It then schedules Active to re-enable the pots after 0.5 s.
    /// </summary>
    public void Reset_level_17()
    {

        


        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }


        _1_GT_prop.localPosition = Initial_pos_1_;
        _2_GT_prop.localPosition = Initial_pos_2_;
        _3_GT_prop.localPosition = Initial_pos_3_;

        // Every prop is turned to 180° about Y, whatever rotation it had when it was enabled.
        _1_GT_prop.localEulerAngles = new Vector3(0, 180.0f, 0);
        _2_GT_prop.localEulerAngles = new Vector3(0, 180.0f, 0);
        _3_GT_prop.localEulerAngles = new Vector3(0, 180.0f, 0);

        


        DestroyAllObjects();

        Score_n_timer_Script.counter_prop = 0;
        Animation2D.DoAnimate (complete_screen, new Vector3 (0.0f, -15.0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f,curve_screen,0.25f, new Vector3 (1.0f, 1.0f, 1.0f));

        pause_bool = false;

        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[16].Timer_array[0];

        levels_completes_once = false;
        level_fails_once = false;
        // Invoke looks the method up by name, so renaming Active without changing this string
        // stops the pots from coming back.
        Invoke("Active", 0.5f);

        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }
    /// <summary>
    /// Reactivates the five pot objects and all eight target scripts, undoing whatever they were
    /// set to during play.
    /// </summary>
    public void Active()
    {
        _1_pot_prop_small.SetActive(true);
        _2_pot_prop_small.SetActive(true);
        _3_pot_prop_small.SetActive(true);
        _1_pot_prop_big.SetActive(true);
        _2_pot_prop_big.SetActive(true);




        _1_pot_small_script.enabled = true;
        _2_pot_small_script.enabled = true;
        _3_pot_small_script.enabled = true;
        _1_pot_big_script.enabled = true;
        _2_pot_big_script.enabled = true;

        _1_GT_Script.enabled = true;
        _2_GT_Script.enabled = true;
        _3_GT_Script.enabled = true;
    }

    /// <summary>
    /// Destroys every object tagged "Arrow" and every child under the five pot props, then calls
    /// MT.Instant_arrow.
    /// </summary>
    public void DestroyAllObjects()
    {
        GameObject[] gameObjects1 = GameObject.FindGameObjectsWithTag("Arrow"); for (var i = 0; i < gameObjects1.Length; i++) Destroy(gameObjects1[i]);

        int childs1 = _1_pot_prop_small.transform.childCount;
        for (int i = childs1 - 1; i >= 0; i--)
        {
            Destroy(_1_pot_prop_small.transform.GetChild(i).gameObject);
        }

        int childs2 = _2_pot_prop_small.transform.childCount;
        for (int i = childs2 - 1; i >= 0; i--)
        {
            Destroy(_2_pot_prop_small.transform.GetChild(i).gameObject);
        }

        int childs3 = _3_pot_prop_small.transform.childCount;
        for (int i = childs3 - 1; i >= 0; i--)
        {
            Destroy(_3_pot_prop_small.transform.GetChild(i).gameObject);
        }



        int childs4 = _1_pot_prop_big.transform.childCount;
        for (int i = childs4 - 1; i >= 0; i--)
        {
            Destroy(_1_pot_prop_big.transform.GetChild(i).gameObject);
        }

        int childs5 = _2_pot_prop_big.transform.childCount;
        for (int i = childs5 - 1; i >= 0; i--)
        {
            Destroy(_2_pot_prop_big.transform.GetChild(i).gameObject);
        }



        MT.Instant_arrow();
    }


    /// <summary>
    /// Leaves for the main screen. It hides the overlays, moves UIcam to x = -50, shows the
    /// play-button screen, destroys the loaded level object, then unloads unused assets and hands
    /// control to the main screen script.
    /// </summary>
    public void Action_Home()
    {


        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Animation2D.DoAnimate (complete_screen, new Vector3 (0.0f, -15.0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f,curve_screen,0.25f, new Vector3 (1.0f, 1.0f, 1.0f));

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-50f, 1, -5);
        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        // Runs after the Destroy above so the level's assets can be counted as unused.
        Resources.UnloadUnusedAssets();
        all_ref.main_screen_script.enabled = true;
        all_ref.morning_level_17_script.enabled = false;

    }

    /// <summary>
    /// Like Action_Home, but it sets ScreenID 4, moves the camera to x = -100 and shows the theme
    /// select screen.
    /// </summary>
    public void Action_Levels()
    {



        Main_Screen_UI.ScreenID = 4;

        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }

        Animation2D.DoAnimate (complete_screen, new Vector3 (0.0f, -15.0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f,curve_screen,0.25f, new Vector3 (1.0f, 1.0f, 1.0f));

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        UIcam.transform.localPosition = new Vector3(-100f, 1, -5);
        all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);
        Resources.UnloadUnusedAssets();
        all_ref.morning_levels_select_script.enabled = true;
        all_ref.morning_level_17_script.enabled = false;

    }

    /// <summary>
    /// Tears down this level and its assets, then calls Action_Level18_1 on the level select script
    /// to start the next level.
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

        Animation2D.DoAnimate (complete_screen, new Vector3 (0.0f, -15.0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f,curve_screen,0.25f, new Vector3 (1.0f, 1.0f, 1.0f));
        all_ref.morning_level_17_script.enabled = false;
        all_ref.morning_levels_select_script.Action_Level18_1();
        _level_cmpltd.SetActive(false);
    }

    /// <summary>
    /// Closes the pause overlay: ScreenID back to 5, panel slid out, timer running again, and the
    /// touch flag returned to its in-play value.
    /// </summary>
    public void Action_Resume()
    {


        Main_Screen_UI.ScreenID = 5;

        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }


        Animation2D.DoAnimate (complete_screen, new Vector3 (0.0f, -15.0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f,curve_screen,0.25f, new Vector3 (1.0f, 1.0f, 1.0f));

        pause_bool = false;
        _pause.SetActive(false);

        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }

    /// <summary>
    /// Shows the pause overlay with Resume, Reset and Levels but not Home or Next. It sets ScreenID
    /// 6 so Escape resumes.
    /// </summary>
    public void Action_Pause_IN_Game()
    {


        Main_Screen_UI.ScreenID = 6;
        if (all_ref.main_screen_script.soundON == true)
        {
            all_ref.MultiTouch.UI_button_source.Play();
        }



        Animation2D.DoAnimate (complete_screen, new Vector3 (0.0f, 0.0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0.0f,curve_screen,0.25f, new Vector3 (1.0f, 1.0f, 1.0f));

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
    /// Resets first and then disables the eight target scripts. It also hides this level's
    /// container and sets the touch flag back to true.
    /// </summary>
    void OnDisable()
    {
        Reset_level_17();
        _1_GT_Script.enabled = false;
        _2_GT_Script.enabled = false;
        _3_GT_Script.enabled = false;
        _1_pot_small_script.enabled = false;
        _2_pot_small_script.enabled = false;
        _3_pot_small_script.enabled = false;
        _1_pot_big_script.enabled = false;
        _2_pot_big_script.enabled = false;
        all_ref.morning_levels_select_script.levels_Active_inactive[16].SetActive(false);


        all_ref.MultiTouch.universal_touch_enable_disable = true;
    }

	/// <summary>
	/// Only acts when the app is being paused (paused is true). If neither once-flag is set, it
	/// opens the in-game pause menu and re-enables InputX, so a level in progress comes back
	/// paused.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (!paused) {
			paused = true;
		}

		else if (levels_completes_once == true || level_fails_once == true)
			paused = true;
		else if (levels_completes_once == false || level_fails_once == false) {
			Action_Pause_IN_Game();
			InputX.enabled = true;

		}
	}
}
