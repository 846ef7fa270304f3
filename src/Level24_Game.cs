/*
 * Runs one timed level in which four pots are each paired with a lamp. When a pot object goes
 * inactive, its lamp floats away once, and the level is won when the shared
 * Score_n_timer_Script.counter_prop reaches 8 before the countdown hits zero. OnEnable captures
 * the lamp start positions and loads the time limit, and Update drives the lamp animations, the
 * timer and the win or fail check. The Action_ methods answer menu buttons and the Escape key by
 * sliding one shared overlay panel in or out and toggling its buttons, while
 * Main_Screen_UI.ScreenID records which screen is up. Reset_level_24 restores the starting state
 * and re-enables the pots half a second later through Active.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level24_Game : MonoBehaviour {
    public MultiTouch MT;
    public ALl_refernce all_ref;
    /// <summary>
    /// Pot and lamp arrays are indexed in parallel: loops bounded by pots_script.Length also index
    /// lamps_script, lamp_prop and Initial_pos_lamp, and Update reads indices 0 to 3, so each array
    /// needs at least four entries in matching order.
    /// </summary>
    public Pot_Target[] pots_script;
    public Lamp_Target[] lamps_script;
    public GameObject[] pot_prop;
    public GameObject[] lamp_prop;
    /// <summary>
    /// Filled from the lamps' local positions on each enable and written back in Reset_level_24, so
    /// lamps that flew off return to their slots.
    /// </summary>
    public Vector3[] Initial_pos_lamp;
    public PRIDALIN.PRIDALINAnimationCurve[] lamp_curves;
    /// <summary>
    /// One flag per pot, set when its lamp animation starts so Update launches it only once; Active
    /// clears them on reset. Active loops over pot_prop.Length, so this array must be at least that
    /// long.
    /// </summary>
    public bool[] once;
    private GameObject[] gameObjects;

    public Camera UIcam;
    public float Timer_value;
    public TextMesh _Timer;
    public TextMesh _Timer_Shdw;
    public GameObject _level_cmpltd;
    public GameObject _level_Failed;
    public GameObject _pause;
    public Transform complete_screen;
    /// <summary>
    /// Holds the panel's local position captured in OnEnable; the show and hide animations use
    /// fixed targets instead.
    /// </summary>
    public Vector3 intial_pos_cmplt_screen;
    public GameObject resume_btn;
    public GameObject Resetter_btn;
    public GameObject Home_btn;
    public GameObject levels_btn;
    public GameObject next_btn;
    /// <summary>
    /// While true the countdown stops; it is set by pause, win and fail, and cleared by resume,
    /// reset and the exit actions.
    /// </summary>
    public bool pause_bool;
    //animation variables
    public PRIDALINAnimationCurve curve_screen;
    /// <summary>
    /// These two flags latch the end of a round: each end branch sets both, so after a win the
    /// timer reaching zero cannot also raise the fail screen, and neither screen repeats on later
    /// frames.
    /// </summary>
    public bool levels_completes_once;
    public bool level_fails_once;

    public static Level24_Game InstanceLevel1_24;//use for singletone

    void Awake() {
        // Awake stores the instance so other code can reach it statically; if several instances
        // wake, the last one to wake is kept.
        InstanceLevel1_24 = this;
    }


    void OnEnable() {
        ALl_refernce.LevelNum = 24;
        for (int i = 0; i < pots_script.Length; i++) {
            pots_script[i].enabled = true;
            lamps_script[i].enabled = true;
            Initial_pos_lamp[i] = lamp_prop[i].transform.localPosition;

        }
        //The second par of timer for example if morning game is active then for morning
        //Game Levels score and time will be taken
        //==========================================
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[23].Timer_array[0];
        intial_pos_cmplt_screen = complete_screen.localPosition;
        // The shared touch flag is cleared while the level is being played and set whenever a menu
        // overlay is shown, a pattern the actions below follow.
        all_ref.MultiTouch.universal_touch_enable_disable = false;

        //Score
        Score_n_timer_Script.counter_prop = 0;
    }
    void Update() {
        // This file never deactivates the pots; once pot 0 is inactive, lamp 0 moves from its
        // current local position to a point 4 to 6 units higher and 2 to 4 units further in z over
        // 5 seconds along lamp_curves[0]. For example, a lamp at (1, 2, 0) might end near (1, 7,
        // 3). The same block repeats below for pots 1 to 3.
        if (!pot_prop[0].activeInHierarchy && !once[0]) {
            once[0] = true;
            Animation2D.DoAnimate(
                 lamp_prop[0].transform,
                 new Vector3(lamp_prop[0].transform.localPosition.x, lamp_prop[0].transform.localPosition.y + Random.Range(4f, 6f),
                 lamp_prop[0].transform.localPosition.z  +  Random.Range(2f, 4f)),
                 Animation2D.AnimationMode.LocalPosition,
                 true,
                 0f, lamp_curves[0],
                 5f,
                 new Vector3(1f, 1f, 1f)); 
        }



        if (!pot_prop[1].activeInHierarchy && !once[1]) {
            once[1] = true;
            Animation2D.DoAnimate(
                 lamp_prop[1].transform,
                 new Vector3(lamp_prop[1].transform.localPosition.x, lamp_prop[1].transform.localPosition.y + Random.Range(4f, 6f),
                 lamp_prop[1].transform.localPosition.z + Random.Range(2f, 4f)),
                 Animation2D.AnimationMode.LocalPosition,
                 true,
                 0f, lamp_curves[1],
                 5f,
                 new Vector3(1f, 1f, 1f)); 
        }

        if (!pot_prop[2].activeInHierarchy && !once[2]) {
            once[2] = true;
            Animation2D.DoAnimate(
                  lamp_prop[2].transform,
                  new Vector3(lamp_prop[2].transform.localPosition.x, lamp_prop[2].transform.localPosition.y + Random.Range(4f, 6f),
                  lamp_prop[2].transform.localPosition.z + Random.Range(2f, 4f)),
                  Animation2D.AnimationMode.LocalPosition,
                  true,
                  0f, lamp_curves[2],
                  5f,
                  new Vector3(1f, 1f, 1f)); 
        }

        if (!pot_prop[3].activeInHierarchy && !once[3]) {
            once[3] = true;
            Animation2D.DoAnimate(
                    lamp_prop[3].transform,
                    new Vector3(lamp_prop[3].transform.localPosition.x, lamp_prop[3].transform.localPosition.y + Random.Range(4f, 6f),
                    lamp_prop[3].transform.localPosition.z + Random.Range(2f, 4f)),
                    Animation2D.AnimationMode.LocalPosition,
                    true,
                    0f, lamp_curves[3],
                    5f,
                    new Vector3(1f, 1f, 1f)); 
        }




        if (!pause_bool) {
            // Mathf.Max clamps at zero so the display never goes negative and the fail check below
            // sees exactly 0; "f2" keeps two decimals, e.g. 12.3456 shows as "12.35", written to
            // both the text and its shadow copy.
            Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
            string timer = Timer_value.ToString("f2");
            _Timer.text = timer;
            _Timer_Shdw.text = timer;
        }

        //level complete active screens  -------------------------------------------------------------------------------------
        if (Score_n_timer_Script.counter_prop == 8 && !levels_completes_once) {
            levels_completes_once = true;
            level_fails_once = true;
            InputX.enabled = false;//X-Asset method disabled
            Main_Screen_UI.ScreenID = 7;
            StartCoroutine(after_levels_completes());
            pause_bool = true;
        }

        //level failed active screens  -------------------------------------------------------------------------------------
        else if (Timer_value <= 0f && !level_fails_once) {
            pause_bool = true;
            Timer_value = 0;
            level_fails_once = true;
            levels_completes_once = true;
            _level_Failed.SetActive(true);

            Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f),
                              Animation2D.AnimationMode.LocalPosition,
                              false,
                              0f, curve_screen,
                              0.25f,
                              new Vector3(1f, 1f, 1f));
            //==============================================================

            //SOUNDS======LEVELF FAILED
            if (all_ref.main_screen_script.soundON) {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();
            }
            //================================
            Main_Screen_UI.ScreenID = 7;
            resume_btn.SetActive(false);
            Resetter_btn.SetActive(true);
            Home_btn.SetActive(true);
            levels_btn.SetActive(true);
            next_btn.SetActive(false);
            all_ref.MultiTouch.universal_touch_enable_disable = true;
        }


        // Escape maps to the button for the current screen: 5 while playing opens the pause panel,
        // 6 while paused resumes, and 7 on a win or fail screen goes to the level list; other
        // values do nothing.
        if (InputX.GetKeyUp(KeyCode.Escape)) {
            switch (Main_Screen_UI.ScreenID) {
                case 5:
                    Action_Pause_IN_Game();
                    break;
                case 6: Action_Resume();
                    break;
                case 7: Action_Levels();
                    break;
            }
        }
    }


    /// <summary>
    /// Waits half a second before showing the completion panel, then plays the sound, re-enables
    /// input, records progress and shows home, levels and next.
    /// </summary>
    IEnumerator after_levels_completes() {
        yield return new WaitForSeconds(0.5f);
        //SOUNDS======LEVEL COMPLETE
        if (all_ref.main_screen_script.soundON) {
            all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
            all_ref.MultiTouch.Bow_arrow_audioSource.Play();
        }
        all_ref.MultiTouch.universal_touch_enable_disable = true;
        _level_cmpltd.SetActive(true);
        //================================
        InputX.enabled = true;
        // Progress advances only when the comparator is at or above the saved count, so replaying
        // an already counted level leaves it alone. For example, comparator 23 with count 23 saves
        // 24, while a count of 30 saves nothing. The new count is stored in PlayerPrefsX under
        // "Number_of_level_completed".
        if (Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data) {
            all_ref.morning_levels_select_script.counter_for_level_completion_data++;
            PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
            PlayerPrefsX.Save();
        }
        resume_btn.SetActive(false);
        Resetter_btn.SetActive(false);
        Home_btn.SetActive(true);
        levels_btn.SetActive(true);
        next_btn.SetActive(true);

        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f),
                             Animation2D.AnimationMode.LocalPosition,
                             false,
                             0f, curve_screen,
                             0.25f,
                             new Vector3(1f, 1f, 1f));
    }


    //============================RESETTER AT PAUSE, PLAY-BUTTON
    public void Action_Resetter() {
        // The pause and fail reset button goes through all_ref.OnOKClicked rather than calling
        // Reset_level_24 directly.
        all_ref.OnOKClicked();
    }

    /// <summary>
    /// Restores the starting state: it clears arrows and attachments, zeroes the hit counter,
    /// slides the overlay down to y -15 and hides all panels. It also reloads the time limit and
    /// clears both end flags, so Update can detect a new win or fail.
    /// </summary>
    public void Reset_level_24() {
        //sounds = UI===============================
        if (all_ref.main_screen_script.soundON) {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        //=========================================
        DestroyAllObjects();
        Score_n_timer_Script.counter_prop = 0;

        //completed screen - hide
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f),
                              Animation2D.AnimationMode.LocalPosition,
                              false,
                              0f, curve_screen,
                              0.25f,
                              new Vector3(1f, 1f, 1f));
        //------------------
        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);
        Timer_value = all_ref.score_n_time.GameNo_morning_Time[23].Timer_array[0];
        levels_completes_once = false;
        level_fails_once = false;

        //--target pot / lamps - INITiALIZATIONS
        for (int i = 0; i < pots_script.Length; i++) {
            // Positions are restored and lamp animations removed here, but pots and lamps are
            // reactivated only later, by Active.
            lamp_prop[i].transform.localPosition = Initial_pos_lamp[i];
            //remove lamp animation
            Animation2D.StopAndRemoveAllAnimations(lamp_prop[i].transform);
        }


        //---delay in deteting pots from detsination
        Invoke("Active", 0.5f);

        //-----
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }
    //Destroy && Active
    //------------

    public void Active() {
        // Reactivates every pot and lamp and clears its once flag, then re-enables their target
        // scripts; lamp_prop and once must be at least as long as pot_prop.
        for (int i = 0; i < pot_prop.Length; i++) {
            pot_prop[i].SetActive(true);
            lamp_prop[i].SetActive(true);
            once[i] = false;
        }
        for (int i = 0; i < pots_script.Length; i++) {
            pots_script[i].enabled = true;
            lamps_script[i].enabled = true;
        }
    }
    void DestroyAllObjects() {
        // Removes every object tagged "Arrow" in the scene, not only those attached to this
        // level's props.
        GameObject[] boltsArray = GameObject.FindGameObjectsWithTag("Arrow");//destroy all arrow tagged objects
        foreach (GameObject bolts in boltsArray)
            Destroy(bolts);
        int otherChildCount = pot_prop[0].transform.childCount;
        // this child is attachment
        for (var i = otherChildCount - 1; i >= 0; i--) {
            Destroy(pot_prop[0].transform.GetChild(i).gameObject);
        }

        int otherChildCount1 = pot_prop[1].transform.childCount;
        // this child is attachment
        for (var i = otherChildCount1 - 1; i >= 0; i--) {
            Destroy(pot_prop[1].transform.GetChild(i).gameObject);
        }

        int otherChildCount2 = pot_prop[2].transform.childCount;
        // this child is attachment
        for (var i = otherChildCount2 - 1; i >= 0; i--) {
            Destroy(pot_prop[2].transform.GetChild(i).gameObject);
        }

        int otherChildCount3 = pot_prop[3].transform.childCount;
        // this child is attachment
        for (var i = otherChildCount3 - 1; i >= 0; i--) {
            Destroy(pot_prop[3].transform.GetChild(i).gameObject);
        }
        int otherChildCount4 = lamp_prop[0].transform.childCount;
        // this child is attachment
        for (var i = otherChildCount4 - 1; i >= 0; i--) {
            Destroy(lamp_prop[0].transform.GetChild(i).gameObject);
        }
        int otherChildCount5 = lamp_prop[1].transform.childCount;
        // this child is attachment
        for (var i = otherChildCount5 - 1; i >= 0; i--) {
            Destroy(lamp_prop[1].transform.GetChild(i).gameObject);
        }
        int otherChildCount6 = lamp_prop[2].transform.childCount;
        // this child is attachment
        for (var i = otherChildCount6 - 1; i >= 0; i--) {
            Destroy(lamp_prop[2].transform.GetChild(i).gameObject);
        }
        int otherChildCount7 = lamp_prop[3].transform.childCount;
        // this child is attachment
        for (var i = otherChildCount7 - 1; i >= 0; i--) {
            Destroy(lamp_prop[3].transform.GetChild(i).gameObject);
        }
        MT.Instant_arrow();
    }



    /// <summary>
    /// Leaves for the start screen. It moves the UI camera to x -50, shows the play screen,
    /// destroys the level object held by the level-select script, unloads unused assets, then hands
    /// control back to the main screen script and disables the level-24 script.
    /// </summary>
    public void Action_Home() {
        //sounds = UI===============================
        if (all_ref.main_screen_script.soundON) {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        //=========================================
        //completed screen - hide
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f),
                              Animation2D.AnimationMode.LocalPosition,
                              false,
                              0f, curve_screen,
                              0.25f,
                              new Vector3(1f, 1f, 1f));
        //------------------


        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);

        UIcam.transform.localPosition = new Vector3(-50, 1f, -5);
        all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);//---------------------------------------------------------DESTROYED....LEVEL
        Resources.UnloadUnusedAssets();
        all_ref.main_screen_script.enabled = true;
        all_ref.morning_level_24_script.enabled = false;
    }
    /// <summary>
    /// Follows the same exit path as Action_Home but lands on the theme select screen, with the
    /// camera at x -100, ScreenID set to 4 and the level-select script enabled.
    /// </summary>
    public void Action_Levels() {
        Main_Screen_UI.ScreenID = 4;
        //sounds = UI===============================
        if (all_ref.main_screen_script.soundON) {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        //=========================================
        //completed screen - hide
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f),
                              Animation2D.AnimationMode.LocalPosition,
                              false,
                              0f, curve_screen,
                              0.25f,
                              new Vector3(1f, 1f, 1f));
        //------------------

        pause_bool = false;
        _pause.SetActive(false);
        _level_cmpltd.SetActive(false);
        _level_Failed.SetActive(false);

        UIcam.transform.localPosition = new Vector3(-100, 1f, -5);
        all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
        Destroy(all_ref.morning_levels_select_script.Level_1);//---------------------------------------------------------DESTROYED....LEVEL
        Resources.UnloadUnusedAssets();
        all_ref.morning_levels_select_script.enabled = true;
        all_ref.morning_level_24_script.enabled = false;
    }

    /// <summary>
    /// The level object is destroyed and this level's script disabled before Action_Level25_1
    /// starts the next level.
    /// </summary>
    public void Action_Next() {
        //sounds = UI===============================
        if (all_ref.main_screen_script.soundON) {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        //=========================================
        Destroy(all_ref.morning_levels_select_script.Level_1);//---------------------------------------------------------DESTROYED....LEVEL

        Resources.UnloadUnusedAssets();
        pause_bool = false;
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f),
                              Animation2D.AnimationMode.LocalPosition,
                              false,
                              0f, curve_screen,
                              0.25f,
                              new Vector3(1f, 1f, 1f));

        all_ref.morning_level_24_script.enabled = false;
        all_ref.morning_levels_select_script.Action_Level25_1();
        _level_cmpltd.SetActive(false);
    }

    /// <summary>
    /// Closes the pause panel and restarts the countdown; ScreenID 5 marks play, so Escape pauses
    /// again.
    /// </summary>
    public void Action_Resume() {
        Main_Screen_UI.ScreenID = 5;
        //sounds = UI===============================
        if (all_ref.main_screen_script.soundON) {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        //=========================================

        //completed screen - hide
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f),
                              Animation2D.AnimationMode.LocalPosition,
                              false,
                              0f, curve_screen,
                              0.25f,
                              new Vector3(1f, 1f, 1f));
        //------------------
        pause_bool = false;
        _pause.SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = false;
    }
    /// <summary>
    /// Slides the overlay in with the pause panel showing resume, reset and levels while hiding
    /// home and next; ScreenID 6 lets Escape resume.
    /// </summary>
    public void Action_Pause_IN_Game() {
        Main_Screen_UI.ScreenID = 6;
        //sounds = UI===============================
        if (all_ref.main_screen_script.soundON) {
            all_ref.MultiTouch.UI_button_source.Play();
        }
        //=========================================
        //pause screen shows
        Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f),
                              Animation2D.AnimationMode.LocalPosition,
                              false,
                              0f, curve_screen,
                              0.25f,
                              new Vector3(1f, 1f, 1f));
        //----------------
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
    /// Disabling the component resets the level first, then turns off the pot and lamp scripts and
    /// hides slot 23 of the level objects, the zero-based slot for level 24.
    /// </summary>
    void OnDisable() {
        Reset_level_24();
        for (int i = 0; i < pots_script.Length; i++) {
            pots_script[i].enabled = false;
            lamps_script[i].enabled = false;
        }
        all_ref.morning_levels_select_script.levels_Active_inactive[23].SetActive(false);
        all_ref.MultiTouch.universal_touch_enable_disable = true;

    }
    /// <summary>
    /// The round pauses itself only when the application goes to the background while neither end
    /// flag is latched; InputX is turned back on in that case.
    /// </summary>
    void OnApplicationPause(bool paused) {
        if (!paused) {
            paused = true;
        } else if (levels_completes_once || level_fails_once) {
            paused = true;
        } else if (!levels_completes_once || !level_fails_once) {
            Action_Pause_IN_Game();
            InputX.enabled = true;
        }
    }
}
