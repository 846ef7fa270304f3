/*
 * Runs one timed archery level. OnEnable turns on the hanging and lamp target scripts, records
 * where the hanging props start and loads the time limit. Update spins the hanging props and
 * counts the timer down. It ends the level either when the shared counter
 * Score_n_timer_Script.counter_prop reaches 12 or when time runs out. The flags
 * levels_completes_once and level_fails_once are always set together, so only the first outcome
 * takes effect until Reset_level_59 clears them. Button handlers slide complete_screen between y =
 * 0 (shown) and y = -15 (hidden), and they set Main_Screen_UI.ScreenID, which the Escape key
 * reads.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level29_Game2 : MonoBehaviour {

	public MultiTouch MT;
	public ALl_refernce all_ref;
	/// <summary>
	/// hang_GT_script, hang_props, initial_pos_hang and initial_euler_hang are indexed together, so
	/// the other three must be at least as long as hang_GT_script.
	/// </summary>
	public Ground_Target[] hang_GT_script;
	public _Stand_Target[] stand_script;
	/// <summary>
	/// stand_script and lamp_prop are looped over using lamp_script's length, so both must be at
	/// least that long.
	/// </summary>
	public Lamp_Target[] lamp_script;
	public Transform[] hang_props;
	public GameObject[] lamp_prop;
	public Vector3[] initial_pos_hang;
	public Vector3[] initial_euler_hang;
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
	public GameObject resume_btn,Resetter_btn,Home_btn,levels_btn,next_btn;
	public bool pause_bool;
	public PRIDALINAnimationCurve curve_screen;
	public bool levels_completes_once,level_fails_once;
	/// <summary>
	/// Holds whichever instance ran Awake last.
	/// </summary>
	public static Level29_Game2 InstanceLevel2_29;

	void Awake()
	{
		InstanceLevel2_29 = this;
	}



	void OnEnable(){

		ALl_refernce.LevelNum = 59;

		for(int i = 0; i < hang_GT_script.Length; i++)
		{
			hang_GT_script[i].enabled = true;
			// Start poses are captured on every enable, so Active restores the props to wherever
			// they stood when the level was last enabled.
			initial_pos_hang[i] = hang_props[i].localPosition;
			initial_euler_hang[i] = hang_props[i].localEulerAngles;
		}

		for(int i = 0; i < lamp_script.Length; i++)
		{
			lamp_script[i].enabled = true;
			stand_script[i].enabled = true;
		}
		// The time limit comes from entry 28 of GameNo_evening_Time, the same entry Reset_level_59
		// reloads.
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[28].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		// This flag is false during play and is set true whenever the pause, failed or complete
		// panel opens.
		all_ref.MultiTouch.universal_touch_enable_disable = false;
		// The counter is static and shared, so clearing it here keeps a leftover value from
		// counting toward the 12 needed below.
		Score_n_timer_Script.counter_prop = 0;
	}

	void Update()
	{
		// Each hanging prop turns about its local z axis by a random 1 to 1.5 degrees per frame
		// while its local y stays above -1, and stops turning once it drops below that.
		if(hang_props[0].localPosition.y > -1)
			hang_props[0].Rotate (0f, 0f, Random.Range (1, 1.5f));

		if(hang_props[1].localPosition.y > -1)
			hang_props[1].Rotate (0f,0f,Random.Range(1,1.5f));

		if(hang_props[2].localPosition.y > -1)
			hang_props[2].Rotate (0f, 0f, Random.Range (1, 1.5f));

		if(hang_props[3].localPosition.y > -1)
			hang_props[3].Rotate (0f, 0f, Random.Range (1, 1.5f));

		// The timer freezes while paused and after either outcome, since both set pause_bool.
		if(!pause_bool)
		{
			// Clamping keeps the display from going negative. With 0.01 s left and a 0.016 s frame
			// the value becomes 0 and shows "0.00", and the timeout check below fires in that same
			// frame.
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string v = Timer_value.ToString("f2");
			_Timer.text = v;
			_Timer_Shdw.text = v;
		}

		// This check runs before the timeout check. If the twelfth hit and the timer expiry land
		// in one frame, the level counts as completed, because setting level_fails_once here
		// blocks the failure branch.
		if (Score_n_timer_Script.counter_prop == 12 && !levels_completes_once) {
			levels_completes_once = true;
			level_fails_once = true;
			// Input stays off until after_levels_completes turns it back on after its 0.5 s wait.
			InputX.enabled = false;

			Main_Screen_UI.ScreenID = 7;
			StartCoroutine(after_levels_completes());
			pause_bool = true;
		}

		if(Timer_value <= 0 && !level_fails_once)
		{
			pause_bool = true;
			Timer_value = 0;
			level_fails_once = true;
			levels_completes_once = true;
			_level_Failed.SetActive(true);
			// Slides the result panel to local (0, 0, -2.5) over 0.25 s along curve_screen.
			Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f);

			if(all_ref.main_screen_script.soundON)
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

		// 5 (set by Action_Resume) opens the pause panel, 6 (set by Action_Pause_IN_Game) resumes,
		// and 7 (a result panel) returns to level select. Any other ID is ignored.
		if (InputX.GetKeyUp(KeyCode.Escape))
		{
			switch(Main_Screen_UI.ScreenID){

			case 5:Action_Pause_IN_Game();
				break;

			case 6:Action_Resume();
				break;

			case 7:Action_Levels();
				break;
			}
		}
	}

	IEnumerator after_levels_completes()
	{
		// The level is already paused by Update, so this delay only holds back the panel and the
		// sound.
		yield return new WaitForSeconds(0.5f);

		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		all_ref.MultiTouch.universal_touch_enable_disable = true;

		_level_cmpltd.SetActive(true);
		InputX.enabled = true;

		// Progress advances by one only while terminator_comparator_2 is at least the current
		// completion count. The new count is written under "Number_of_level_completed_2" and saved
		// at once.
		if(Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2)
		{
			all_ref.evening_levels_select_script.counter_for_level_completion_data_2++;
			PlayerPrefsX.SetInt("Number_of_level_completed_2", all_ref.evening_levels_select_script.counter_for_level_completion_data_2);

			PlayerPrefsX.Save();
		}


		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		// The complete panel offers Next, Home and Levels but hides Reset and Resume.
		next_btn.SetActive(true);
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f);
	}


	public void Action_Resetter(){
		all_ref.OnOKClicked ();
	}

	/// <summary>
	/// Clears arrows and lamp children, zeroes the counter, hides every panel, reloads the time
	/// limit and clears both outcome flags, so Update can end the level again. Props are restored
	/// half a second later by Active, which is called through Invoke by its name string, so
	/// renaming Active breaks the reset without a compile error.
	/// </summary>
	public void Reset_level_59()
	{
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f);
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[28].Timer_array[0];
		levels_completes_once = false;
		level_fails_once = false;
		Invoke ("Active", 0.5f);

		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}

	/// <summary>
	/// Returns each hanging prop to the pose recorded in OnEnable, re-enables its target script and
	/// reactivates every lamp object.
	/// </summary>
	public void Active()
	{
		for(int i = 0; i < hang_GT_script.Length; i++)
		{
			hang_GT_script[i].enabled = true;
			hang_props[i].localPosition = initial_pos_hang[i];
			hang_props[i].localEulerAngles = initial_euler_hang[i];
		}

		for(int i = 0; i < lamp_script.Length; i++)
		{
			lamp_prop[i].SetActive(true);
		}

	}

	/// <summary>
	/// Destroys every object tagged "Arrow" and every child of the first four lamp targets, walking
	/// the children from the last index down. lamp_script must therefore hold at least four
	/// entries.
	/// </summary>
	void DestroyAllObjects()
	{
		GameObject[] arrows;
		arrows = GameObject.FindGameObjectsWithTag("Arrow");
		
		foreach (GameObject c in arrows) {
			Destroy (c);
		}

		int totalChildern = lamp_script[0].transform.childCount;
		for (int i = totalChildern - 1; i >= 0; i--)
		{
			Destroy(lamp_script[0].transform.GetChild(i).gameObject);
		}

		int totalChildern1 = lamp_script[1].transform.childCount;
		for (int i = totalChildern1 - 1; i >= 0; i--)
		{
			Destroy(lamp_script[1].transform.GetChild(i).gameObject);
		}

		int totalChildern2 = lamp_script[2].transform.childCount;
		for (int i = totalChildern2 - 1; i >= 0; i--)
		{
			Destroy(lamp_script[2].transform.GetChild(i).gameObject);
		}

		int totalChildern3 = lamp_script[3].transform.childCount;
		for (int i = totalChildern3 - 1; i >= 0; i--)
		{
			Destroy(lamp_script[3].transform.GetChild(i).gameObject);
		}

		
		MT.Instant_arrow();
	}

	/// <summary>
	/// Hides the panels and moves the UI camera to (-50, 1, -5). It then shows the play screen,
	/// destroys the loaded Level_1 object, unloads unused assets and re-enables the main screen
	/// script.
	/// </summary>
	public void Action_Home()
	{

		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f);
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-50f, 1f, -5f);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled = true;
		all_ref.evening_level_29_script.enabled = false;
	}

	/// <summary>
	/// Does the same teardown as Action_Home, but sets ScreenID to 4, moves the camera to (-150, 1,
	/// -5) and opens the evening theme selection screen.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;

		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f);
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);

		UIcam.transform.localPosition= new Vector3(-150f, 1f, -5f);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.evening_levels_select_script.enabled = true;
		all_ref.evening_level_29_script.enabled = false;
	}

	/// <summary>
	/// Tears down the level, then asks the level select script to start Action_Level30_2.
	/// _level_cmpltd is hidden only after that call returns.
	/// </summary>
	public void Action_Next()
	{

		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		pause_bool = false;
		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f);
		all_ref.evening_level_29_script.enabled = false;
		all_ref.evening_levels_select_script.Action_Level30_2();
		_level_cmpltd.SetActive(false);
	}

	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.DoAnimate(complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f);
		pause_bool = false;
		_pause.SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = false;
	}

	/// <summary>
	/// Shows the pause panel with Resume, Reset and Levels but no Home or Next, and setting
	/// pause_bool stops the timer.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;

		if(all_ref.main_screen_script.soundON)
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		Animation2D.DoAnimate(complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, curve_screen, 0.25f);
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
	/// The full reset runs first. Then the target scripts are turned off and entry 28 of
	/// levels_Active_inactive is hidden.
	/// </summary>
	void OnDisable()
	{
		Reset_level_59();

		for(int i = 0; i < hang_GT_script.Length; i++)
		{
			hang_GT_script[i].enabled = false;
		}
		for(int i = 0; i < lamp_script.Length; i++)
		{
			lamp_script[i].enabled = false;
			stand_script[i].enabled = false;
		}

		all_ref.evening_levels_select_script.levels_Active_inactive[28].SetActive(false);
		all_ref.MultiTouch.universal_touch_enable_disable = true;
	}

	/// <summary>
	/// Only a pause while the level is still running reaches the last branch, which opens the pause
	/// menu and turns InputX back on. Resuming, or pausing after an outcome, changes nothing.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (!paused) {

			paused = true;
		}
		else if(levels_completes_once || level_fails_once)
		{
			paused = true;
		}

		else if(!levels_completes_once || !level_fails_once)
		{
			Action_Pause_IN_Game();
			InputX.enabled = true;
		}
	}
}
