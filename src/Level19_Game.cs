/*
 * Runs one timed level in which eight lamp objects drift on randomized animations while the player
 * scores hits on them. OnEnable records each lamp's starting local position, starts the drifting
 * and loads the time limit. Update counts the timer down and ends the level when the shared static
 * hit counter reaches eight or the time runs out. It also maps the Escape key to whichever screen
 * is current. The two latch flags and pause_bool are the state that Update, the completion
 * coroutine and the button handlers share, and Reset_level_19 restores all of it so the level can
 * be replayed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Level19_Game : MonoBehaviour
{
  public MultiTouch MT;
  public ALl_refernce all_ref;
  public Lamp_Target _1_lamp_script, _2_lamp_script, _3_lamp_script, _4_lamp_script, _5_lamp_script, _6_lamp_script, _7_lamp_script, _8_lamp_script;
  /// <summary>
  /// Filled in OnEnable from Lamps and read back by Reset_level_19 and OnDisable, which index it
  /// with Lamps.Length, so it needs one slot for each lamp in the same order as Lamps.
  /// </summary>
  public Vector3[] Initial_pos_lamps;
  public PRIDALIN.PRIDALINAnimationCurve _1_curve, _2_curve, _3_curve, _4_curve, _5_curve, _6_curve, _7_curve, _8_curve;
  /// <summary>
  /// Elements 0 to 7 are addressed directly, so at least eight lamps are needed; element i is
  /// animated with curve _(i+1)_curve.
  /// </summary>
  public GameObject[] Lamps;
  private GameObject[] gameObjects;

  public Camera UIcam;
  /// <summary>
  /// Seconds left; Update counts it down while pause_bool is false and clamps it so it never drops
  /// below zero.
  /// </summary>
  public float Timer_value;
  public TextMesh _Timer, _Timer_Shdw;
  public GameObject _level_cmpltd, _level_Failed, _pause;
  public Transform complete_screen;
  public Vector3 intial_pos_cmplt_screen;
  public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
  /// <summary>
  /// Set while a pause or result panel is up or the level has ended; in this class it only stops
  /// the countdown in Update.
  /// </summary>
  public bool pause_bool;
  public PRIDALIN.PRIDALINAnimationCurve curve_screen;

  /// <summary>
  /// Latches that make completion and failure each fire once. Each end path sets both, so after one
  /// outcome the other cannot fire until Reset_level_19 clears them.
  /// </summary>
  public bool levels_completes_once;
  public bool level_fails_once;

  /// <summary>
  /// Set in Awake to the latest instance to wake, so other code can reach this level without a
  /// serialized reference.
  /// </summary>
  public static Level19_Game InstanceLevel1_19;


  void Awake()
  {

    InstanceLevel1_19 = this;
  }
  // Use this for initialization

  void OnEnable()
  {
    // Publishes the current level number through a static on ALl_refernce.
    ALl_refernce.LevelNum = 19;

    _1_lamp_script.enabled = true;
    _2_lamp_script.enabled = true;
    _3_lamp_script.enabled = true;
    _4_lamp_script.enabled = true;
    _5_lamp_script.enabled = true;
    _6_lamp_script.enabled = true;
    _7_lamp_script.enabled = true;
    _8_lamp_script.enabled = true;

    // Positions are captured before any animation starts, since the calls below move the lamps
    // away from them.
    for (int i = 0; i < Initial_pos_lamps.Length; i++)
    {
      Initial_pos_lamps[i] = Lamps[i].transform.localPosition;

    }

    // Each lamp is sent to a point 4 to 6 units off its start on every axis: y and z always
    // increase, while x decreases for lamps 0, 3, 5 and 6 and increases for lamps 1, 2, 4 and 7.
    // All random values are drawn afresh for each lamp, so the lamps fall out of step. Example:
    // lamp 0 at (2, 1, 0) with draws of 5 on every axis heads toward (-3, 6, 5).
    PRIDALIN.Animation2D.DoAnimate(Lamps[0].transform, new Vector3(Lamps[0].transform.localPosition.x - UnityEngine.Random.Range(4f, 6f), Lamps[0].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[0].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _1_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[1].transform, new Vector3(Lamps[1].transform.localPosition.x + UnityEngine.Random.Range(4f, 6f), Lamps[1].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[1].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _2_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[2].transform, new Vector3(Lamps[2].transform.localPosition.x + UnityEngine.Random.Range(4f, 6f), Lamps[2].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[2].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _3_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[3].transform, new Vector3(Lamps[3].transform.localPosition.x - UnityEngine.Random.Range(4f, 6f), Lamps[3].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[3].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _4_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[4].transform, new Vector3(Lamps[4].transform.localPosition.x + UnityEngine.Random.Range(4f, 6f), Lamps[4].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[4].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _5_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[5].transform, new Vector3(Lamps[5].transform.localPosition.x - UnityEngine.Random.Range(4f, 6f), Lamps[5].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[5].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _6_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[6].transform, new Vector3(Lamps[6].transform.localPosition.x - UnityEngine.Random.Range(4f, 6f), Lamps[6].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[6].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _7_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[7].transform, new Vector3(Lamps[7].transform.localPosition.x + UnityEngine.Random.Range(4f, 6f), Lamps[7].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[7].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _8_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));


    // Entry 18 of the per-level time table is read here, and Reset_level_19 reads the same entry,
    // so a replay gets the same limit.
    Timer_value = all_ref.score_n_time.GameNo_morning_Time[18].Timer_array[0];
    intial_pos_cmplt_screen = complete_screen.localPosition;

    // Touch is off during play; it is set back to true whenever a pause or result panel takes over
    // or the level is disabled.
    all_ref.MultiTouch.universal_touch_enable_disable = false;

    // The shared hit counter starts at zero; Update treats the value eight as completion.
    Score_n_timer_Script.counter_prop = 0;

  }



  // Update is called once per frame
  void Update()
  {


    if (pause_bool == false)
    {
      // Example: with 0.01 left and a 0.016 s frame, the result is clamped to 0 rather than
      // -0.006, so the failure check below fires on that same frame.
      Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
      // Two decimals, so 12.3456 shows as "12.35"; the same string goes to the text and its shadow
      // copy.
      string s = Timer_value.ToString("f2");
      _Timer.text = s;
      _Timer_Shdw.text = s;
    }


    // The test is equality, so the level completes only on a frame where the counter is exactly
    // eight. Completion is checked before failure: if the eighth hit and a zero timer land on the
    // same frame, completion wins because it has already set level_fails_once.
    if (Score_n_timer_Script.counter_prop == 8)
    {


      if (levels_completes_once != true)
      {
        levels_completes_once = true;
        level_fails_once = true;

     

        // Input stays off during the 0.5 second wait in after_levels_completes, which turns it
        // back on; ScreenID 7 marks the result screen for the Escape handling below.
        PRIDALIN.InputX.enabled = false;
        Main_Screen_UI.ScreenID = 7;
        StartCoroutine(after_levels_completes());
        pause_bool = true;


      }
    }


    // Failure fires when time reaches zero and no end path has fired yet. It shows the failed
    // panel with reset, home and levels buttons, but no resume or next button.
    if (Timer_value <= 0f)
    {
      if (level_fails_once != true)
      {

        pause_bool = true;
        Timer_value = 0f;
        level_fails_once = true;
        levels_completes_once = true;
        _level_Failed.SetActive(true);

        // (0, 0, -2.5) is the panel's on-screen local position; every hide call sends it to (0,
        // -15, -2.5).
        PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, .25f, new Vector3(1f, 1f, 1f));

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
    }

    // Escape acts on the current screen: 5 (playing) opens pause, 6 (paused) resumes, 7 (level
    // ended) goes to level select; other values do nothing.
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

  /// <summary>
  /// Runs once per completion, started from Update after input is disabled. After half a second it
  /// plays the completion sound if sound is on, shows the completed panel and restores input. It
  /// then records progress and slides the panel in with home, levels and next buttons.
  /// </summary>
  IEnumerator after_levels_completes()
  {
    

    yield return new WaitForSeconds(0.5f);
	
	if( all_ref.main_screen_script.soundON ){
		all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
        all_ref.MultiTouch.Bow_arrow_audioSource.Play();
	}

    all_ref.MultiTouch.universal_touch_enable_disable = true;

    _level_cmpltd.SetActive(true);

    PRIDALIN.InputX.enabled = true;

    // Progress only moves forward while the stored counter has not passed terminator_comparator_1.
    // If both are 18, the counter becomes 19 and is saved under "Number_of_level_completed"; if
    // the counter is already 19, nothing is written.
    if (Morning_Levels.terminator_comparator_1 >= all_ref.morning_levels_select_script.counter_for_level_completion_data)
    {
      all_ref.morning_levels_select_script.counter_for_level_completion_data++;
      PRIDALIN.PlayerPrefsX.SetInt("Number_of_level_completed", all_ref.morning_levels_select_script.counter_for_level_completion_data);
      PRIDALIN.PlayerPrefsX.Save();
    }

    resume_btn.SetActive(false);
    Resetter_btn.SetActive(false);
    Home_btn.SetActive(true);
    levels_btn.SetActive(true);
    next_btn.SetActive(true);
    PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
  }

  /// <summary>
  /// Delegates to all_ref.OnOKClicked; this class does nothing else before that call.
  /// </summary>
  public void Action_Resetter()
  {
    all_ref.OnOKClicked();

  }


  /// <summary>
  /// Puts the level back to its start for a replay, and OnDisable also runs it. Lamp animations are
  /// stopped and positions restored before new animations start, because the new targets are
  /// computed from the current localPosition. Without the restore, each reset would offset the
  /// lamps from wherever they had drifted.
  /// </summary>
  public void Reset_level_19()
  {

	  if( all_ref.main_screen_script.soundON ){

      all_ref.MultiTouch.UI_button_source.Play();
    }
    for (int i = 0; i < Lamps.Length; i++)
    {
      PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Lamps[i].transform);
      Lamps[i].transform.localPosition = Initial_pos_lamps[i];
    }


    // Arrows and pieces left from the previous attempt are cleared before the counter and timer
    // are reset.
    DestroyAllObjects();

    Score_n_timer_Script.counter_prop = 0;

    PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
    pause_bool = false;
    _pause.SetActive(false);
    _level_cmpltd.SetActive(false);
    _level_Failed.SetActive(false);
    Timer_value = all_ref.score_n_time.GameNo_morning_Time[18].Timer_array[0];

    // Clearing both latches re-arms completion and failure detection in Update.
    levels_completes_once = false;
    level_fails_once = false;

    PRIDALIN.Animation2D.DoAnimate(Lamps[0].transform, new Vector3(Lamps[0].transform.localPosition.x - UnityEngine.Random.Range(4f, 6f), Lamps[0].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[0].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _1_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[1].transform, new Vector3(Lamps[1].transform.localPosition.x + UnityEngine.Random.Range(4f, 6f), Lamps[1].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[1].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _2_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[2].transform, new Vector3(Lamps[2].transform.localPosition.x + UnityEngine.Random.Range(4f, 6f), Lamps[2].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[2].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _3_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[3].transform, new Vector3(Lamps[3].transform.localPosition.x - UnityEngine.Random.Range(4f, 6f), Lamps[3].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[3].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _4_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[4].transform, new Vector3(Lamps[4].transform.localPosition.x + UnityEngine.Random.Range(4f, 6f), Lamps[4].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[4].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _5_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[5].transform, new Vector3(Lamps[5].transform.localPosition.x - UnityEngine.Random.Range(4f, 6f), Lamps[5].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[5].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _6_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[6].transform, new Vector3(Lamps[6].transform.localPosition.x - UnityEngine.Random.Range(4f, 6f), Lamps[6].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[6].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _7_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));
    PRIDALIN.Animation2D.DoAnimate(Lamps[7].transform, new Vector3(Lamps[7].transform.localPosition.x + UnityEngine.Random.Range(4f, 6f), Lamps[7].transform.localPosition.y + UnityEngine.Random.Range(4f, 6f), Lamps[7].transform.localPosition.z + UnityEngine.Random.Range(4f, 6f)), PRIDALIN.Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), _8_curve, UnityEngine.Random.Range(5f, 9f), new Vector3(1f, 1f, 1f));


    // Lamps are reactivated and their scripts re-enabled half a second later through Active, not
    // immediately.
    Invoke("Active", 0.5f);
    all_ref.MultiTouch.universal_touch_enable_disable = false;


  }

  /// <summary>
  /// Called by name through Invoke in Reset_level_19, so renaming it breaks that string lookup.
  /// </summary>
  public void Active()
  {

    for (int i = 0; i < Lamps.Length; i++)
    {

      Lamps[i].SetActive(true);
    }


    _1_lamp_script.enabled = true;
    _2_lamp_script.enabled = true;
    _3_lamp_script.enabled = true;
    _4_lamp_script.enabled = true;
    _5_lamp_script.enabled = true;
    _6_lamp_script.enabled = true;
    _7_lamp_script.enabled = true;
    _8_lamp_script.enabled = true;



  }

  /// <summary>
  /// Destroys every object tagged "Arrow" and every child of the eight lamps, then calls
  /// MT.Instant_arrow.
  /// </summary>
  void DestroyAllObjects()
  {
    GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");



    foreach (GameObject target in gameObjects)
    {
      Destroy(target);
    }

    //---------------Arrow pieces---
    int numchildren = Lamps[0].transform.childCount;
    // Walking children from the last index down keeps each remaining index valid while children
    // are destroyed.
    for (int i = numchildren - 1; i >= 0; i--)
      Destroy(Lamps[0].transform.GetChild(i).gameObject);

    int numchildren1 = Lamps[1].transform.childCount;
    for (int i = numchildren1 - 1; i >= 0; i--)
      Destroy(Lamps[1].transform.GetChild(i).gameObject);


    int numchildren2 = Lamps[2].transform.childCount;
    for (int i = numchildren2 - 1; i >= 0; i--)
      Destroy(Lamps[2].transform.GetChild(i).gameObject);


    int numchildren3 = Lamps[3].transform.childCount;
    for (int i = numchildren3 - 1; i >= 0; i--)
      Destroy(Lamps[3].transform.GetChild(i).gameObject);


    int numchildren4 = Lamps[4].transform.childCount;
    for (int i = numchildren4 - 1; i >= 0; i--)
      Destroy(Lamps[4].transform.GetChild(i).gameObject);


    int numchildren5 = Lamps[5].transform.childCount;
    for (int i = numchildren5 - 1; i >= 0; i--)
      Destroy(Lamps[5].transform.GetChild(i).gameObject);


    int numchildren6 = Lamps[6].transform.childCount;
    for (int i = numchildren6 - 1; i >= 0; i--)
      Destroy(Lamps[6].transform.GetChild(i).gameObject);


    int numchildren7 = Lamps[7].transform.childCount;
    for (int i = numchildren7 - 1; i >= 0; i--)
      Destroy(Lamps[7].transform.GetChild(i).gameObject);

    MT.Instant_arrow();

  }

  /// <summary>
  /// Hides the panel and moves the UI camera to x = -50 to show the play screen. It then destroys
  /// Level_1 and unloads unused assets, and finally enables the main screen script and disables
  /// morning_level_19_script.
  /// </summary>
  public void Action_Home()
  {


	 if( all_ref.main_screen_script.soundON ){

      all_ref.MultiTouch.UI_button_source.Play();
    }

    PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
    pause_bool = false;
    _pause.SetActive(false);
    _level_cmpltd.SetActive(false);
    _level_Failed.SetActive(false);

    UIcam.transform.localPosition = new Vector3(-50, 1, -5);

    all_ref.main_screen_script.itself_play_button_screen.SetActive(true);

    Destroy(all_ref.morning_levels_select_script.Level_1);
    Resources.UnloadUnusedAssets();



    all_ref.main_screen_script.enabled = true;
    all_ref.morning_level_19_script.enabled = false;
  }

  /// <summary>
  /// Does the same teardown as Action_Home, but sets ScreenID 4, moves the camera to x = -100 and
  /// shows the morning theme select screen before handing control to the level select script.
  /// Escape on the result screen lands here.
  /// </summary>
  public void Action_Levels()
  {
    Main_Screen_UI.ScreenID = 4;

    if( all_ref.main_screen_script.soundON ){

      all_ref.MultiTouch.UI_button_source.Play();
    }
    PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));

    pause_bool = false;
    _pause.SetActive(false);
    _level_cmpltd.SetActive(false);
    _level_Failed.SetActive(false);


    UIcam.transform.localPosition = new Vector3(-100, 1, -5);

    all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);

    Destroy(all_ref.morning_levels_select_script.Level_1);
    Resources.UnloadUnusedAssets();



    all_ref.morning_levels_select_script.enabled = true;
    all_ref.morning_level_19_script.enabled = false;
  }

  /// <summary>
  /// Destroys Level_1, unpauses, slides the panel away, disables morning_level_19_script and passes
  /// control to Action_Level20_1 on the level select script.
  /// </summary>
  public void Action_Next()
  {

	 if( all_ref.main_screen_script.soundON ){

      all_ref.MultiTouch.UI_button_source.Play();
    }

    Destroy(all_ref.morning_levels_select_script.Level_1);
    Resources.UnloadUnusedAssets();


    pause_bool = false;
    PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
    all_ref.morning_level_19_script.enabled = false;
    all_ref.morning_levels_select_script.Action_Level20_1();

  }


  /// <summary>
  /// Returns to play: ScreenID goes to 5, the panel slides off, the timer runs again and touch goes
  /// back off.
  /// </summary>
  public void Action_Resume()
  {

    Main_Screen_UI.ScreenID = 5;

    if( all_ref.main_screen_script.soundON ){

      all_ref.MultiTouch.UI_button_source.Play();
    }
    PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, -15, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
    pause_bool = false;
    _pause.SetActive(false);
    all_ref.MultiTouch.universal_touch_enable_disable = false;
  }

  /// <summary>
  /// Sets ScreenID 6 and slides the panel in with resume, reset and levels buttons; home and next
  /// stay hidden.
  /// </summary>
  public void Action_Pause_IN_Game()
  {
    Main_Screen_UI.ScreenID = 6;
     
	 if( all_ref.main_screen_script.soundON ){

      all_ref.MultiTouch.UI_button_source.Play();
    }

   PRIDALIN.Animation2D.DoAnimate(complete_screen, new Vector3(0, 0, -2.5f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, curve_screen, .25f, new Vector3(1f, 1f, 1f));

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
  /// Runs Reset_level_19 first, which restarts the lamp animations, then disables the eight lamp
  /// scripts and stops those animations again, leaving each lamp at its recorded start. It also
  /// hides entry 18 of levels_Active_inactive and turns touch back on.
  /// </summary>
  void OnDisable()
  {

    Reset_level_19();

    _1_lamp_script.enabled = false;
    _2_lamp_script.enabled = false;
    _3_lamp_script.enabled = false;
    _4_lamp_script.enabled = false;
    _5_lamp_script.enabled = false;
    _6_lamp_script.enabled = false;
    _7_lamp_script.enabled = false;
    _8_lamp_script.enabled = false;

    for (int i = 0; i < Lamps.Length; i++)
    {
      PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Lamps[i].transform);
      Lamps[i].transform.localPosition = Initial_pos_lamps[i];

    }

    all_ref.morning_levels_select_script.levels_Active_inactive[18].SetActive(false);
    all_ref.MultiTouch.universal_touch_enable_disable = true;



  }


  /// <summary>
  /// Acts only when the application goes into the background with neither latch set, that is
  /// mid-play: it opens the pause panel and re-enables input. On return to the foreground, or after
  /// the level has ended, nothing changes.
  /// </summary>
  void OnApplicationPause(bool paused)
  {

    if (paused != true)
    {

      paused = true;


    }
    else if (levels_completes_once || level_fails_once)
    {
      paused = true;

    }
    else if (!levels_completes_once || !level_fails_once)
    {
      Action_Pause_IN_Game();
      PRIDALIN.InputX.enabled = true;

    }
  }



}
