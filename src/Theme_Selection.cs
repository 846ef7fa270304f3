/*
 * Runs the theme selection screen, which leads to the morning or evening level select, back home,
 * or to the shop. Each action plays the click when the home script's sound flag is on, moves the
 * UI camera, swaps the screen objects through the home script's fields and hands control over by
 * enabling the next script and disabling this one.
 */
using UnityEngine;

public class Theme_Selection : MonoBehaviour {

	public ALl_refernce all_ref;
	public Camera UIcam;

	// set when the shop is opened from here: Shop_Screen.Action_Back then returns to theme selection
	public bool lock_bool_back;

	// Theme selection: Main_Screen_UI.Action_Play and the shop's Back enable this script
	void OnEnable ()
	{
		// Only ScreenID is set here; the camera and the screen objects are set by whoever enables
		// this script.
		Main_Screen_UI.ScreenID = 1;
	}

	void Action_Morning ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		UIcam.transform.position = new Vector3 (-100, 1f, -5);
		all_ref.main_screen_script.morning_theme_select_screen.SetActive (true);
		all_ref.main_screen_script.theme_selection_screen.SetActive (false);
		// Morning and evening both report ScreenID 4; only the camera x (-100 or -150) and the
		// enabled script tell them apart.
		Main_Screen_UI.ScreenID = 4;
		all_ref.morning_levels_select_script.enabled = true;
		all_ref.theme_selection_script.enabled = false;
	}

	void Action_Evening ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		UIcam.transform.position = new Vector3 (-150, 1f, -5);
		all_ref.main_screen_script.evening_theme_select_screen.SetActive (true);
		all_ref.main_screen_script.theme_selection_screen.SetActive (false);
		Main_Screen_UI.ScreenID = 4;
		all_ref.evening_levels_select_script.enabled = true;
		all_ref.theme_selection_script.enabled = false;
	}

	public void Action_Back_Home ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		UIcam.transform.position = new Vector3 (-50, 1f, -5);
		all_ref.main_screen_script.itself_play_button_screen.SetActive (true);
		all_ref.main_screen_script.theme_selection_screen.SetActive (false);
		// Enabling the home script runs its OnEnable, which sets the camera, screens and ScreenID
		// again.
		all_ref.main_screen_script.enabled = true;
		all_ref.theme_selection_script.enabled = false;
		Main_Screen_UI.ScreenID = 0;
	}

	void Action_Shop ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		// Unlike the shop button on the home screen, this one sets the flag, so the shop's Back
		// returns here.
		lock_bool_back = true;
		UIcam.transform.position = new Vector3 (-250, 1f, -5);
		all_ref.main_screen_script.shop_screen.SetActive (true);
		all_ref.main_screen_script.theme_selection_screen.SetActive (false);
		Main_Screen_UI.ScreenID = 2;
		all_ref.Shop_script.enabled = true;
		all_ref.theme_selection_script.enabled = false;
	}

}
