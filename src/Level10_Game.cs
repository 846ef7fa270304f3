/*
 * Runs one timed round with four bobbing balloon targets: OnEnable records each balloon's rest
 * position, starts its looping tween, loads the countdown and resets the shared hit counter.
 * Update then tracks the balloons, counts the timer down and ends the round once, as completed
 * when Score_n_timer_Script.counter_prop reaches 4 or as failed when the timer reaches zero. The
 * pause, resume, reset, home, levels and next handlers slide one shared panel (complete_screen) to
 * y 0 to show it or to y -15 to hide it, toggle its buttons and set the static
 * Main_Screen_UI.ScreenID. Update reads that ID to decide what Escape does. The once flags and
 * both end flags are cleared only by Reset_level_10.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PRIDALIN;
using UnityEngine;

public class Level10_Game : MonoBehaviour
{
	public MultiTouch MT;

	public ALl_refernce all_ref;

	/// <summary>
	/// The four balloon scripts are enabled in OnEnable and Active and disabled in OnDisable.
	/// </summary>
	public Ballon_Target _1_ballon_script;

	public Ballon_Target _2_ballon_script;

	public Ballon_Target _3_ballon_script;

	public Ballon_Target _4_ballon_script;

	public GameObject _1_Ballon;

	public GameObject _2_Ballon;

	public GameObject _3_Ballon;

	public GameObject _4_Ballon;

	/// <summary>
	/// Captured in OnEnable before any tween moves the balloons, so these hold the rest positions
	/// that Update, Reset_level_10 and OnDisable restore.
	/// </summary>
	public Vector3 Initial_pos_ballon_1;

	public Vector3 Initial_pos_ballon_2;

	public Vector3 Initial_pos_ballon_3;

	public Vector3 Initial_pos_ballon_4;

	/// <summary>
	/// Set the first frame a balloon is found inactive, so that balloon's tween is stopped and its
	/// position restored only once per round.
	/// </summary>
	public bool once_1;

	public bool once_2;

	public bool once_3;

	public bool once_4;

	public _Stand_Target[] stand_script;

	public Camera UIcam;

	public PRIDALINAnimationCurve _1_curve;

	public PRIDALINAnimationCurve _2_curve;

	public PRIDALINAnimationCurve _3_curve;

	public PRIDALINAnimationCurve _4_curve;

	/// <summary>
	/// Remaining seconds, loaded from entry 9 of GameNo_morning_Time, decreased in Update while
	/// pause_bool is false and never taken below 0.
	/// </summary>
	public float Timer_value;

	public TextMesh _Timer;

	public TextMesh _Timer_Shdw;

	public GameObject _level_cmpltd;

	public GameObject _level_Failed;

	public GameObject _pause;

	/// <summary>
	/// Shared panel for the pause, completed and failed views; every handler tweens it to (0, 0,
	/// -2.5) to show it or to (0, -15, -2.5) to hide it, over 0.25 s.
	/// </summary>
	public Transform complete_screen;

	public Vector3 intial_pos_cmplt_screen;

	public GameObject resume_btn;

	public GameObject Resetter_btn;

	public GameObject Home_btn;

	public GameObject levels_btn;

	public GameObject next_btn;

	/// <summary>
	/// While true, Update leaves the timer unchanged; the pause handler and both round endings set
	/// it, and resume, reset, home, levels and next clear it.
	/// </summary>
	public bool pause_bool;

	public PRIDALINAnimationCurve curve_screen;

	/// <summary>
	/// Either outcome sets both end flags, so only the first outcome to fire runs and neither
	/// repeats in later frames.
	/// </summary>
	public bool levels_completes_once;

	public bool level_fails_once;

	private GameObject[] gameObjects;

	/// <summary>
	/// Set in Awake, so it refers to whichever instance ran Awake last.
	/// </summary>
	public static Level10_Game InstanceLevel1_10;

	private void Awake()
	{
		Level10_Game.InstanceLevel1_10 = this;
	}

	private void OnEnable()
	{
		ALl_refernce.LevelNum = 10;
		this._1_ballon_script.enabled = true;
		this._2_ballon_script.enabled = true;
		this._3_ballon_script.enabled = true;
		this._4_ballon_script.enabled = true;
		this._1_Ballon.SetActive(true);
		this._2_Ballon.SetActive(true);
		this._3_Ballon.SetActive(true);
		this._4_Ballon.SetActive(true);
		// Positions are read before the tweens start; reading them later could capture a point
		// partway through a bob.
		this.Initial_pos_ballon_1 = this._1_Ballon.transform.localPosition;
		this.Initial_pos_ballon_2 = this._2_Ballon.transform.localPosition;
		this.Initial_pos_ballon_3 = this._3_Ballon.transform.localPosition;
		this.Initial_pos_ballon_4 = this._4_Ballon.transform.localPosition;
		// Each balloon tweens toward a point 0.5 units above its rest position, using its own
		// curve and a separate random value in 0..1.
		Animation2D.DoAnimate(this._1_Ballon.transform, new Vector3(this._1_Ballon.transform.localPosition.x, this._1_Ballon.transform.localPosition.y + 0.5f, this._1_Ballon.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), this._1_curve, 3f, new Vector3(1f, 1f, 1f));
		Animation2D.DoAnimate(this._2_Ballon.transform, new Vector3(this._2_Ballon.transform.localPosition.x, this._2_Ballon.transform.localPosition.y + 0.5f, this._2_Ballon.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), this._2_curve, 3f, new Vector3(1f, 1f, 1f));
		Animation2D.DoAnimate(this._3_Ballon.transform, new Vector3(this._3_Ballon.transform.localPosition.x, this._3_Ballon.transform.localPosition.y + 0.5f, this._3_Ballon.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), this._3_curve, 3f, new Vector3(1f, 1f, 1f));
		Animation2D.DoAnimate(this._4_Ballon.transform, new Vector3(this._4_Ballon.transform.localPosition.x, this._4_Ballon.transform.localPosition.y + 0.5f, this._4_Ballon.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), this._4_curve, 3f, new Vector3(1f, 1f, 1f));
		for (int i = 0; i < this.stand_script.Length; i++)
		{
			this.stand_script[i].enabled = true;
		}
		// Entry 9 is read again in Reset_level_10, so a retry starts with the same time.
		this.Timer_value = this.all_ref.score_n_time.GameNo_morning_Time[9].Timer_array[0];
		this.intial_pos_cmplt_screen = this.complete_screen.localPosition;
		// Kept false while the round plays; set back to true when an end panel or the pause panel
		// shows.
		this.all_ref.MultiTouch.universal_touch_enable_disable = false;
		// Cleared so the completion check in Update counts only hits from this round.
		Score_n_timer_Script.counter_prop = 0;
	}

	private void Update()
	{
		// When a balloon has been deactivated elsewhere, its bobbing stops and it goes back to
		// rest, so Active shows it at its start point after a reset.
		if (!this._1_Ballon.activeInHierarchy && !this.once_1)
		{
			this.once_1 = true;
			Animation2D.StopAndRemoveAllAnimations(this._1_Ballon.transform);
			this._1_Ballon.transform.localPosition = this.Initial_pos_ballon_1;
		}
		if (!this._2_Ballon.activeInHierarchy && !this.once_2)
		{
			this.once_2 = true;
			Animation2D.StopAndRemoveAllAnimations(this._2_Ballon.transform);
			this._2_Ballon.transform.localPosition = this.Initial_pos_ballon_2;
		}
		if (!this._3_Ballon.activeInHierarchy && !this.once_3)
		{
			this.once_3 = true;
			Animation2D.StopAndRemoveAllAnimations(this._3_Ballon.transform);
			this._3_Ballon.transform.localPosition = this.Initial_pos_ballon_3;
		}
		if (!this._4_Ballon.activeInHierarchy && !this.once_4)
		{
			this.once_4 = true;
			Animation2D.StopAndRemoveAllAnimations(this._4_Ballon.transform);
			this._4_Ballon.transform.localPosition = this.Initial_pos_ballon_4;
		}
		if (!this.pause_bool)
		{
			// The clamp holds the value at zero: with 0.01 s left and a 0.016 s frame, the result
			// is 0 rather than -0.006, and "f2" shows "0.00".
			this.Timer_value = Mathf.Max(this.Timer_value - Time.deltaTime, 0f);
			string text = this.Timer_value.ToString("f2");
			this._Timer.text = text;
			this._Timer_Shdw.text = text;
		}
		// This check comes before the failure check, so if the fourth hit lands on the frame the
		// timer reaches 0, it sets level_fails_once and the failed panel is skipped.
		if (Score_n_timer_Script.counter_prop == 4 && !this.levels_completes_once)
		{
			this.levels_completes_once = true;
			this.level_fails_once = true;
			// InputX stays disabled until after_levels_completes turns it back on 0.5 s later.
			InputX.enabled = false;
			Main_Screen_UI.ScreenID = 7;
			base.StartCoroutine(this.after_levels_completes());
			this.pause_bool = true;
		}
		// Failure shows its panel at once with no delay: Retry, Home and Levels are shown, while
		// Resume and Next are hidden.
		if (this.Timer_value <= 0f && !this.level_fails_once)
		{
			this.pause_bool = true;
			this.Timer_value = 0f;
			this.level_fails_once = true;
			this.levels_completes_once = true;
			this._level_Failed.SetActive(true);
			Animation2D.DoAnimate(this.complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, this.curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
			if (this.all_ref.main_screen_script.soundON)
			{
				this.all_ref.MultiTouch.Bow_arrow_audioSource.clip = this.all_ref.MultiTouch.level_failed_sound;
				this.all_ref.MultiTouch.Bow_arrow_audioSource.Play();
			}
			Main_Screen_UI.ScreenID = 7;
			this.resume_btn.SetActive(false);
			this.Resetter_btn.SetActive(true);
			this.Home_btn.SetActive(true);
			this.levels_btn.SetActive(true);
			this.next_btn.SetActive(false);
			this.all_ref.MultiTouch.universal_touch_enable_disable = true;
		}
		// Escape is routed by ScreenID: 5 (set by resume) opens pause, 6 (set by pause) resumes, 7
		// (either end panel) goes to level select; other IDs do nothing.
		if (InputX.GetKeyUp(KeyCode.Escape))
		{
			int screenID = Main_Screen_UI.ScreenID;
			if (screenID != 5)
			{
				if (screenID != 6)
				{
					if (screenID == 7)
					{
						this.Action_Levels();
					}
				}
				else
				{
					this.Action_Resume();
				}
			}
			else
			{
				this.Action_Pause_IN_Game();
			}
		}
	}

	/// <summary>
	/// Runs once per completed round; the 0.5 s wait comes before the sound, the panel and the
	/// progress update.
	/// </summary>
	private IEnumerator after_levels_completes()
	{
		yield return new WaitForSeconds(0.5f);
		if (this.all_ref.main_screen_script.soundON)
		{
			this.all_ref.MultiTouch.Bow_arrow_audioSource.clip = this.all_ref.MultiTouch.Level_complete_sound;
			this.all_ref.MultiTouch.Bow_arrow_audioSource.Play();
		}
		this.all_ref.MultiTouch.universal_touch_enable_disable = true;
		this._level_cmpltd.SetActive(true);
		InputX.enabled = true;
		// Saved progress advances by one only while terminator_comparator_1 is at least the stored
		// count, and it is written to PlayerPrefsX under "Number_of_level_completed".
		if (Morning_Levels.terminator_comparator_1 >= this.all_ref.morning_levels_select_script.counter_for_level_completion_data)
		{
			this.all_ref.morning_levels_select_script.counter_for_level_completion_data++;
			PlayerPrefsX.SetInt("Number_of_level_completed", this.all_ref.morning_levels_select_script.counter_for_level_completion_data);
			PlayerPrefsX.Save();
		}
		// The completed view offers Home, Levels and Next; Resume and Retry are hidden.
		this.resume_btn.SetActive(false);
		this.Resetter_btn.SetActive(false);
		this.Home_btn.SetActive(true);
		this.levels_btn.SetActive(true);
		this.next_btn.SetActive(true);
		Animation2D.DoAnimate(this.complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, this.curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
	}

	public void Action_Resetter()
	{
		this.all_ref.OnOKClicked();
	}

	/// <summary>
	/// Returns the round to its opening state. Tweens are stopped, balloons go back to rest, and
	/// the tweens restart from there, so the 0.5 offset is measured from the real start.
	/// </summary>
	public void Reset_level_10()
	{
		if (this.all_ref.main_screen_script.soundON)
		{
			this.all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.StopAndRemoveAllAnimations(this._1_Ballon.transform);
		Animation2D.StopAndRemoveAllAnimations(this._2_Ballon.transform);
		Animation2D.StopAndRemoveAllAnimations(this._3_Ballon.transform);
		Animation2D.StopAndRemoveAllAnimations(this._4_Ballon.transform);
		this._1_Ballon.transform.localPosition = this.Initial_pos_ballon_1;
		this._2_Ballon.transform.localPosition = this.Initial_pos_ballon_2;
		this._3_Ballon.transform.localPosition = this.Initial_pos_ballon_3;
		this._4_Ballon.transform.localPosition = this.Initial_pos_ballon_4;
		Animation2D.DoAnimate(this._1_Ballon.transform, new Vector3(this._1_Ballon.transform.localPosition.x, this._1_Ballon.transform.localPosition.y + 0.5f, this._1_Ballon.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), this._1_curve, 3f, new Vector3(1f, 1f, 1f));
		Animation2D.DoAnimate(this._2_Ballon.transform, new Vector3(this._2_Ballon.transform.localPosition.x, this._2_Ballon.transform.localPosition.y + 0.5f, this._2_Ballon.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), this._2_curve, 3f, new Vector3(1f, 1f, 1f));
		Animation2D.DoAnimate(this._3_Ballon.transform, new Vector3(this._3_Ballon.transform.localPosition.x, this._3_Ballon.transform.localPosition.y + 0.5f, this._3_Ballon.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), this._3_curve, 3f, new Vector3(1f, 1f, 1f));
		Animation2D.DoAnimate(this._4_Ballon.transform, new Vector3(this._4_Ballon.transform.localPosition.x, this._4_Ballon.transform.localPosition.y + 0.5f, this._4_Ballon.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, true, UnityEngine.Random.Range(0f, 1f), this._4_curve, 3f, new Vector3(1f, 1f, 1f));
		this.once_1 = false;
		this.once_2 = false;
		this.once_3 = false;
		this.once_4 = false;
		// Arrows and balloon children are cleared before the counter is zeroed; after that, the
		// end flags are reset so Update can end the next round.
		this.DestroyAllObjects();
		Score_n_timer_Script.counter_prop = 0;
		Animation2D.DoAnimate(this.complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, this.curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		this.pause_bool = false;
		this._pause.SetActive(false);
		this._level_cmpltd.SetActive(false);
		this._level_Failed.SetActive(false);
		this.Timer_value = this.all_ref.score_n_time.GameNo_morning_Time[9].Timer_array[0];
		this.levels_completes_once = false;
		this.level_fails_once = false;
		// Invoke looks up Active by its string name, so renaming Active would stop the balloons
		// from coming back 0.5 s after a reset.
		base.Invoke("Active", 0.5f);
		this.all_ref.MultiTouch.universal_touch_enable_disable = false;
	}

	public void Active()
	{
		this._1_Ballon.SetActive(true);
		this._2_Ballon.SetActive(true);
		this._3_Ballon.SetActive(true);
		this._4_Ballon.SetActive(true);
		this._1_ballon_script.enabled = true;
		this._2_ballon_script.enabled = true;
		this._3_ballon_script.enabled = true;
		this._4_ballon_script.enabled = true;
	}

	/// <summary>
	/// Destroys every object tagged "Arrow" and every child of the four balloons, walking each
	/// child list from the last index down to 0.
	/// </summary>
	public void DestroyAllObjects()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("Arrow");
		foreach (GameObject obj in array)
		{
			UnityEngine.Object.Destroy(obj);
		}
		int childCount = this._1_Ballon.transform.childCount;
		for (int j = childCount - 1; j >= 0; j--)
		{
			UnityEngine.Object.Destroy(this._1_Ballon.transform.GetChild(j).gameObject);
		}
		int childCount2 = this._2_Ballon.transform.childCount;
		for (int k = childCount2 - 1; k >= 0; k--)
		{
			UnityEngine.Object.Destroy(this._2_Ballon.transform.GetChild(k).gameObject);
		}
		int childCount3 = this._3_Ballon.transform.childCount;
		for (int l = childCount3 - 1; l >= 0; l--)
		{
			UnityEngine.Object.Destroy(this._3_Ballon.transform.GetChild(l).gameObject);
		}
		int childCount4 = this._4_Ballon.transform.childCount;
		for (int m = childCount4 - 1; m >= 0; m--)
		{
			UnityEngine.Object.Destroy(this._4_Ballon.transform.GetChild(m).gameObject);
		}
		this.MT.Instant_arrow();
	}

	/// <summary>
	/// Hides the panel, moves the UI camera to x -50 and shows the play-button screen, then
	/// destroys the loaded Level_1 object and unloads unused assets before swapping which scripts
	/// are enabled.
	/// </summary>
	public void Action_Home()
	{
		if (this.all_ref.main_screen_script.soundON)
		{
			this.all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(this.complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, this.curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		this.pause_bool = false;
		this._pause.SetActive(false);
		this._level_cmpltd.SetActive(false);
		this._level_Failed.SetActive(false);
		this.UIcam.transform.localPosition = new Vector3(-50f, 1f, -5f);
		this.all_ref.main_screen_script.itself_play_button_screen.SetActive(true);
		UnityEngine.Object.Destroy(this.all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		this.all_ref.main_screen_script.enabled = true;
		this.all_ref.morning_level_10_script.enabled = false;
	}

	/// <summary>
	/// Like Action_Home, but it sets ScreenID to 4, moves the camera to x -100, shows the theme
	/// select screen and re-enables level select.
	/// </summary>
	public void Action_Levels()
	{
		Main_Screen_UI.ScreenID = 4;
		if (this.all_ref.main_screen_script.soundON)
		{
			this.all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(this.complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, this.curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		this.pause_bool = false;
		this._pause.SetActive(false);
		this._level_cmpltd.SetActive(false);
		this._level_Failed.SetActive(false);
		this.UIcam.transform.localPosition = new Vector3(-100f, 1f, -5f);
		this.all_ref.main_screen_script.morning_theme_select_screen.SetActive(true);
		UnityEngine.Object.Destroy(this.all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		this.all_ref.morning_levels_select_script.enabled = true;
		this.all_ref.morning_level_10_script.enabled = false;
	}

	/// <summary>
	/// Destroys the current level object and disables morning_level_10_script before calling
	/// Action_Level11_1.
	/// </summary>
	public void Action_Next()
	{
		if (this.all_ref.main_screen_script.soundON)
		{
			this.all_ref.MultiTouch.UI_button_source.Play();
		}
		UnityEngine.Object.Destroy(this.all_ref.morning_levels_select_script.Level_1);
		Resources.UnloadUnusedAssets();
		this.pause_bool = false;
		Animation2D.DoAnimate(this.complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, this.curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		this.all_ref.morning_level_10_script.enabled = false;
		this.all_ref.morning_levels_select_script.Action_Level11_1();
		this._level_cmpltd.SetActive(false);
	}

	/// <summary>
	/// Sets ScreenID to 5, so the next Escape pauses again.
	/// </summary>
	public void Action_Resume()
	{
		Main_Screen_UI.ScreenID = 5;
		if (this.all_ref.main_screen_script.soundON)
		{
			this.all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(this.complete_screen, new Vector3(0f, -15f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, this.curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		this.pause_bool = false;
		this._pause.SetActive(false);
		this.all_ref.MultiTouch.universal_touch_enable_disable = false;
	}

	/// <summary>
	/// Sets ScreenID to 6, so Escape resumes. In this view, Home is hidden and Resume, Retry and
	/// Levels are shown.
	/// </summary>
	public void Action_Pause_IN_Game()
	{
		Main_Screen_UI.ScreenID = 6;
		if (this.all_ref.main_screen_script.soundON)
		{
			this.all_ref.MultiTouch.UI_button_source.Play();
		}
		Animation2D.DoAnimate(this.complete_screen, new Vector3(0f, 0f, -2.5f), Animation2D.AnimationMode.LocalPosition, false, 0f, this.curve_screen, 0.25f, new Vector3(1f, 1f, 1f));
		this.pause_bool = true;
		this._pause.SetActive(true);
		this.resume_btn.SetActive(true);
		this.Resetter_btn.SetActive(true);
		this.Home_btn.SetActive(false);
		this.levels_btn.SetActive(true);
		this.next_btn.SetActive(false);
		this.all_ref.MultiTouch.universal_touch_enable_disable = true;
	}

	/// <summary>
	/// Reset_level_10 runs first and restarts the tweens; the lines after it stop those tweens
	/// again, restore the positions and deactivate the balloons, their scripts and the stands.
	/// </summary>
	private void OnDisable()
	{
		this.Reset_level_10();
		Animation2D.StopAndRemoveAllAnimations(this._1_Ballon.transform);
		Animation2D.StopAndRemoveAllAnimations(this._2_Ballon.transform);
		Animation2D.StopAndRemoveAllAnimations(this._3_Ballon.transform);
		Animation2D.StopAndRemoveAllAnimations(this._4_Ballon.transform);
		this._1_Ballon.transform.localPosition = this.Initial_pos_ballon_1;
		this._2_Ballon.transform.localPosition = this.Initial_pos_ballon_2;
		this._3_Ballon.transform.localPosition = this.Initial_pos_ballon_3;
		this._4_Ballon.transform.localPosition = this.Initial_pos_ballon_4;
		this._1_ballon_script.enabled = false;
		this._2_ballon_script.enabled = false;
		this._3_ballon_script.enabled = false;
		this._4_ballon_script.enabled = false;
		this._1_Ballon.SetActive(false);
		this._2_Ballon.SetActive(false);
		this._3_Ballon.SetActive(false);
		this._4_Ballon.SetActive(false);
		for (int i = 0; i < this.stand_script.Length; i++)
		{
			this.stand_script[i].enabled = false;
		}
		// Hides entry 9 of levels_Active_inactive, the same index used for the timer entry.
		this.all_ref.morning_levels_select_script.levels_Active_inactive[9].SetActive(false);
		this.all_ref.MultiTouch.universal_touch_enable_disable = true;
	}

	/// <summary>
	/// Does nothing when the app returns to the foreground or when the round has already ended. It
	/// opens the pause panel only when the app is paused while both end flags are false.
	/// </summary>
	private void OnApplicationPause(bool paused)
	{
		if (!paused)
		{
			paused = true;
		}
		else if (this.levels_completes_once || this.level_fails_once)
		{
			paused = true;
		}
		else if (!this.levels_completes_once || !this.level_fails_once)
		{
			this.Action_Pause_IN_Game();
			InputX.enabled = true;
		}
	}
}
