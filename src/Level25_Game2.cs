/*
 * Runs one timed evening level with lamp targets and ground targets. On enable it enables their
 * scripts, snapshots the ground targets' poses and loads the level's time limit. Each frame the
 * timer counts down while not paused, Score_n_timer_Script.counter_prop is checked for 12 hits,
 * and the timer is checked for zero. Pause and result screens share the complete_screen panel, and
 * two boolean latches keep either outcome from firing twice. Reset_level_55 clears the run at once
 * and invokes Active half a second later to bring back the lamps and ground targets.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Level25_Game2 : MonoBehaviour {
    public MultiTouch MT;
    public ALl_refernce all_ref;
	/// <summary>
	/// lamp_prop is indexed in step with lamp_script in Active, and DestroyAllObjects reads its
	/// entries 0 to 7.
	/// </summary>
	public Lamp_Target[] lamp_script;
	public Ground_Target[] GT_script;
	public GameObject[] lamp_prop;
	public Transform[] GT_prop;
	/// <summary>
	/// Ground target pose snapshots from OnEnable, indexed like GT_prop; Active writes them back.
	/// </summary>
	public Vector3[] initial_pos_GT;
	public Vector3[] initial_euler_GT;

	private GameObject[] gameObjects;
	public Camera UIcam;
	public float Timer_value;
	public TextMesh _Timer;
	public TextMesh _Timer_Shdw;
	public GameObject _level_cmpltd;
	public GameObject _level_Failed;
	public GameObject _pause;
	public Transform complete_screen;
	public Vector3 intial_pos_cmplt_screen;
	public GameObject resume_btn, Resetter_btn, Home_btn, levels_btn, next_btn;
	public bool pause_bool;
	public  PRIDALINAnimationCurve curve_screen;
	/// <summary>
	/// Both latches are set together by the first outcome and cleared only by Reset_level_55.
	/// </summary>
	public bool levels_completes_once;
	public bool level_fails_once;
	/// <summary>
	/// Set in Awake to the most recently awakened instance.
	/// </summary>
	public static Level25_Game2 InstanceLevel2_25;
	
	void Awake()
	{
		InstanceLevel2_25 = this;
	}
	void OnEnable () {
		// Publishes 55 as the current level number before setup.
		ALl_refernce.LevelNum =55;
		for(int i=0;i<lamp_script.Length;i++)
		{
			lamp_script [i].enabled = true;
		}

		for(int i=0;i<GT_script.Length;i++)
		{
				GT_script [i].enabled = true;
				// Snapshots are taken after the scripts are enabled, so both arrays must be at
				// least as long as GT_script.
				initial_pos_GT [i] = GT_prop [i].localPosition;
			initial_euler_GT [i] = GT_prop [i].localEulerAngles;
		}
		// Time limit is read from the zero-based entry 24 of the evening time table;
		// Reset_level_55 reads the same entry.
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[24].Timer_array[0];
		intial_pos_cmplt_screen = complete_screen.localPosition;
		// Clears the shared hit counter so the win check starts from 0.
		Score_n_timer_Script.counter_prop = 0;
		all_ref.MultiTouch.universal_touch_enable_disable=false;
	}

	// Update is called once per frame
	void Update () {

		if(!pause_bool)
		{
			// Example: with 10.00 left and a 0.016 s frame this gives 9.984, shown as "9.98"; it
			// is clamped at 0.
			Timer_value = Mathf.Max(Timer_value - Time.deltaTime, 0f);
			string value= Timer_value.ToString("f2");
			_Timer.text = value;
			_Timer_Shdw.text = value;
		}

		// Twelve hits win. This check runs before the timeout check and also sets
		// level_fails_once, so a twelfth hit in the frame the time runs out still counts as a win.
		if(Score_n_timer_Script.counter_prop==12 && !levels_completes_once)
		{  
			levels_completes_once=true;
			level_fails_once=true;
			// Input stays off until after_levels_completes turns it back on after its 0.5 s wait.
			PRIDALIN.InputX.enabled=false;
			Main_Screen_UI.ScreenID=7;
			StartCoroutine(after_levels_completes());
			pause_bool=true;
		}

		// The loss path shows the failure panel at once, with reset, home and levels but no resume
		// or next.
		if(Timer_value<=0 && !level_fails_once)
		{
			pause_bool=true;
			Timer_value=0;
			level_fails_once=true;
			levels_completes_once=true;
			_level_Failed.SetActive(true);
			PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,0,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,curve_screen,0.25f,new Vector3(1f,1f,1f));
			if(all_ref.main_screen_script.soundON==true)
			{
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.level_failed_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play ();
			}
			Main_Screen_UI.ScreenID=7;

			resume_btn.SetActive(false);
			Resetter_btn.SetActive(true);
			Home_btn.SetActive(true);
			levels_btn.SetActive(true);
			next_btn.SetActive(false);
			all_ref.MultiTouch.universal_touch_enable_disable=true;
		}
		// Screen ID 5 pauses, 6 resumes, and 7 leaves for the level select screen.
		if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			//EXIT APP WORK

			switch (Main_Screen_UI.ScreenID)
			{
			case 5://Game Play Screen  :-

				Action_Pause_IN_Game();

				break;
			case 6://Game Pause Screen :-
				
				Action_Resume();

				break;
				
			case 7://Level Completed of Level Failed Screen  :-

				Action_Levels();

				break;
			}
		}
	} 

	/// <summary>
	/// Waits 0.5 s after the win, plays the completion sound if sound is on, shows the completed
	/// panel, re-enables input, records progress and slides the panel in with home, levels and
	/// next.
	/// </summary>
	IEnumerator after_levels_completes()
	{
		
		yield return new WaitForSeconds (0.5f);

		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Level_complete_sound;
			all_ref.MultiTouch.Bow_arrow_audioSource.Play ();
		}
		all_ref.MultiTouch.universal_touch_enable_disable=true;
		_level_cmpltd.SetActive(true);
		PRIDALIN.InputX.enabled=true;

		// Example: with comparator 25 and counter 25, the counter becomes 26 and is saved; with
		// the counter already above the comparator, nothing changes.
		if (Evening_Levels.terminator_comparator_2 >= all_ref.evening_levels_select_script.counter_for_level_completion_data_2)
		{
			all_ref.evening_levels_select_script.counter_for_level_completion_data_2 = all_ref.evening_levels_select_script.counter_for_level_completion_data_2+1;
			PlayerPrefsX.SetInt("Number_of_level_completed_2",all_ref.evening_levels_select_script.counter_for_level_completion_data_2);
			PlayerPrefsX.Save ();
		}

		resume_btn.SetActive(false);
		Resetter_btn.SetActive(false);
		Home_btn.SetActive(true);
		levels_btn.SetActive(true);
		next_btn.SetActive(true);
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,0,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,curve_screen,0.25f,new Vector3(1f,1f,1f));		
	}

	/// <summary>
	/// Hands the reset request to ALl_refernce.OnOKClicked.
	/// </summary>
	public void Action_Resetter()
	{
		all_ref.OnOKClicked();
		
	}

	/// <summary>
	/// Clears arrows, lamp children, the counter, panels, the timer and both latches at once; the
	/// targets come back in Active 0.5 s later.
	/// </summary>
	public void Reset_level_55()
	{
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		DestroyAllObjects ();
		Score_n_timer_Script.counter_prop = 0;
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		Timer_value = all_ref.score_n_time.GameNo_evening_Time[24].Timer_array[0];
		levels_completes_once=false;
		level_fails_once=false;

		// Active is called by its string name, so renaming it breaks the delayed restore.
		Invoke ("Active", 0.5f);
		all_ref.MultiTouch.universal_touch_enable_disable=false;
	}
	/// <summary>
	/// Reactivates each lamp prop and its script, then returns the ground targets to their OnEnable
	/// poses before re-enabling their scripts.
	/// </summary>
	public void Active()
	{
		for(int i=0;i<lamp_script.Length;i++)
		{
			lamp_prop [i].SetActive (true);
			lamp_script [i].enabled = true;

		}
		for(int i=0;i<GT_prop.Length;i++)
		{
				GT_prop [i].localPosition = initial_pos_GT [i];
				GT_prop [i].localEulerAngles = initial_euler_GT [i];
		}
		for(int i=0;i<GT_script.Length;i++)
		{
				GT_script [i].enabled = true;
		}
	}
	/// <summary>
	/// Removes arrows, then every child of lamp props 0 to 7, walking each child list from the last
	/// index down to 0, and finally calls MT.Instant_arrow.
	/// </summary>
	public void DestroyAllObjects()//when we will reset the game means all playing current level objects destroy
	{
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Arrow");
		
		foreach(GameObject obj in gameObjects)
		{
			Destroy(obj);
		}
		int childCount1 = lamp_prop[0].transform.childCount;
		for (int j = childCount1 - 1; j >= 0; j--)
		{
			Destroy(lamp_prop[0].transform.GetChild(j).gameObject);
		}
		int childCount2 = lamp_prop[1].transform.childCount;
		for (int j = childCount2 - 1; j >= 0; j--)
		{
			Destroy(lamp_prop[1].transform.GetChild(j).gameObject);
		}
		int childCount3 = lamp_prop[2].transform.childCount;
		for (int j = childCount3 - 1; j >= 0; j--)
		{
			Destroy(lamp_prop[2].transform.GetChild(j).gameObject);
		}
		int childCount4 = lamp_prop[3].transform.childCount;
		for (int j = childCount4 - 1; j >= 0; j--)
		{
			Destroy(lamp_prop[3].transform.GetChild(j).gameObject);
		}
		int childCount5 = lamp_prop[4].transform.childCount;
		for (int j = childCount5 - 1; j >= 0; j--)
		{
			Destroy(lamp_prop[4].transform.GetChild(j).gameObject);
		}
		int childCount6 = lamp_prop[5].transform.childCount;
		for (int j = childCount6 - 1; j >= 0; j--)
		{
			Destroy(lamp_prop[5].transform.GetChild(j).gameObject);
		}
		int childCount7 = lamp_prop[6].transform.childCount;
		for (int j = childCount7 - 1; j >= 0; j--)
		{
			Destroy(lamp_prop[6].transform.GetChild(j).gameObject);
		}
		int childCount8 = lamp_prop[7].transform.childCount;
		for (int j = childCount8 - 1; j >= 0; j--)
		{
			Destroy(lamp_prop[7].transform.GetChild(j).gameObject);
		}
		MT.Instant_arrow();
	}
	/// <summary>
	/// Hides every panel, moves UIcam to (-50, 1, -5), shows the play-button screen, destroys
	/// Level_1, frees unused assets, enables the main screen script and disables
	/// evening_level_25_script.
	/// </summary>
	public void Action_Home()
	{
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-50f,1f,-5f);
		all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.main_screen_script.enabled=true;
		all_ref.evening_level_25_script.enabled = false;
	}
	/// <summary>
	/// Same teardown as Action_Home, but it sets ScreenID 4, moves UIcam to x -150 and opens the
	/// evening theme select screen.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = false;
		_pause.SetActive(false);
		_level_cmpltd.SetActive(false);
		_level_Failed.SetActive(false);
		UIcam.transform.localPosition = new Vector3(-150f,1f,-5f);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive(true);
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		all_ref.evening_levels_select_script.enabled=true;
		all_ref.evening_level_25_script.enabled = false;
	
	}
	/// <summary>
	/// Destroys the current level object and starts the next level through Action_Level26_2.
	/// </summary>
	public void Action_Next()
	{
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		Destroy(all_ref.evening_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		pause_bool = false;
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,curve_screen,0.25f,new Vector3(1f,1f,1f));
		all_ref.evening_level_25_script.enabled=false;
		all_ref.evening_levels_select_script.Action_Level26_2();
		_level_cmpltd.SetActive(false);

	}

	
	/// <summary>
	/// Back to play: ScreenID 5, the panel slides out to y -15, and the countdown and touch flag
	/// are restored.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID=5;
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,-15,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = false;
		_pause.SetActive(false);

		all_ref.MultiTouch.universal_touch_enable_disable=false;
	}

	/// <summary>
	/// Shows the pause panel with resume, reset and levels; ScreenID 6 makes the next Escape
	/// resume.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID=6;
		if (all_ref.main_screen_script.soundON == true) {
			all_ref.MultiTouch.UI_button_source.Play ();
		}
		PRIDALIN.Animation2D.DoAnimate(complete_screen,new Vector3(0,0,-2.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0f,curve_screen,0.25f,new Vector3(1f,1f,1f));
		pause_bool = true;
		_pause.SetActive(true);

		resume_btn.SetActive(true);
		Resetter_btn.SetActive(true);
		Home_btn.SetActive(false);
		levels_btn.SetActive(true);
		next_btn.SetActive(false);
	
		all_ref.MultiTouch.universal_touch_enable_disable=true;
	}




	

	/// <summary>
	/// Runs Reset_level_55 first, then disables the lamp and ground scripts and deactivates entry
	/// 24 of levels_Active_inactive.
	/// </summary>
	void OnDisable(){

		Reset_level_55 ();
		for (int i = 0; i < lamp_script.Length; i++) {
			lamp_script [i].enabled = false;
		}
		for(int i=0;i<GT_script.Length;i++)
		{
			GT_script [i].enabled = false;
		}
		all_ref.evening_levels_select_script.levels_Active_inactive [24].SetActive (false);
		all_ref.MultiTouch.universal_touch_enable_disable=true;
	}

	/// <summary>
	/// Returning to the foreground does nothing, and neither does going to the background after a
	/// win or loss; otherwise it opens the pause screen and turns input on.
	/// </summary>
	void OnApplicationPause(bool paused)
	
	{
		if (paused == false) {
			paused = true;
		} else if (levels_completes_once==true || level_fails_once ==true) {
			paused = true;
		} else if (levels_completes_once==false || level_fails_once ==false) {
			Action_Pause_IN_Game ();
			PRIDALIN.InputX.enabled = true;
		}
	}
}
