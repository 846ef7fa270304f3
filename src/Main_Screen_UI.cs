/*
 * Runs the home menu: Play, Help, Shop and the sound toggle. Each button can play the shared click
 * sound when sound is on. It then moves the UI camera to that screen's fixed x position, swaps
 * which screen objects are active and sets ScreenID. For Play and Shop it enables the next
 * screen's script and disables this one, which passes the menu on to that script.
 */
using UnityEngine;

public class Main_Screen_UI : MonoBehaviour {

	public ALl_refernce all_ref;
	public Camera UIcam;

	// 0 home, 1 theme selection, 2 shop, 3 help, 4 level select, 5 playing, 6 paused, 7 result
	public static int ScreenID;

	public bool soundON = true;

	public GameObject itself_play_button_screen;
	public GameObject theme_selection_screen;
	public GameObject shop_screen;
	public GameObject morning_theme_select_screen;
	public GameObject evening_theme_select_screen;
	public GameObject help_screen;

	// Home: the levels' Home, the shop's Back and the level select's Back enable this script
	void OnEnable ()
	{
		// OnEnable runs every time this script is enabled again, so coming back home always resets
		// the camera, the screens and ScreenID.
		UIcam.transform.position = new Vector3 (-50, 1f, -5);
		itself_play_button_screen.SetActive (true);
		theme_selection_screen.SetActive (false);
		shop_screen.SetActive (false);
		morning_theme_select_screen.SetActive (false);
		evening_theme_select_screen.SetActive (false);
		help_screen.SetActive (false);
		ScreenID = 0;
	}

	void Action_Play ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		// Each screen sits at its own camera x: -50 home, -200 theme selection, -250 shop.
		UIcam.transform.position = new Vector3 (-200, 1f, -5);
		theme_selection_screen.SetActive (true);
		itself_play_button_screen.SetActive (false);
		ScreenID = 1;
		all_ref.theme_selection_script.enabled = true;
		all_ref.main_screen_script.enabled = false;
	}

	void Action_Help ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		// Help stays inside this script, with no camera move and no script switch;
		// Action_CloseHelp undoes exactly these two lines.
		help_screen.SetActive (true);
		itself_play_button_screen.SetActive (false);
		ScreenID = 3;
	}

	public void Action_CloseHelp ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		itself_play_button_screen.SetActive (true);
		help_screen.SetActive (false);
		ScreenID = 0;
	}

	void Action_Shop ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		// Shop_Screen.Action_Back comes back home
		all_ref.theme_selection_script.lock_bool_back = false;
		UIcam.transform.position = new Vector3 (-250, 1f, -5);
		shop_screen.SetActive (true);
		itself_play_button_screen.SetActive (false);
		ScreenID = 2;
		all_ref.Shop_script.enabled = true;
		all_ref.main_screen_script.enabled = false;
	}

	void Action_Sound ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
			all_ref.MultiTouch.UI_button_source.Play();
		}

		// The click plays before the flag flips. Turning sound off therefore still clicks once,
		// and turning it on is silent.
		soundON = !soundON;
	}

}
