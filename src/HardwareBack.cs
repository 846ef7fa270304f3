/*
 * Handles each release of the Escape key while PRIDALIN input is enabled, choosing the action from
 * Main_Screen_UI.ScreenID. Screen 0 only logs, 1 returns home from theme selection, 3 closes help,
 * 4 calls the back action of both the morning and evening level lists, and any other screen does
 * nothing.
 */
using UnityEngine;
using PRIDALIN;

public class HardwareBack : MonoBehaviour {
	
	public ALl_refernce all_ref;
	
	void Update () {
		if(!InputX.enabled)
			return;
		
		Android_Back_KeyPress();
	} 
	
	void Android_Back_KeyPress()
	{
		if(PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			switch (Main_Screen_UI.ScreenID) {
			case 0:
				Debug.Log("BEEP exit");
				break;
			case 1:
				all_ref.theme_selection_script.Action_Back_Home();
				break;
				
			case 2:
				break;
			case 3:
				all_ref.main_screen_script.Action_CloseHelp();
				break;
			case 4:
				all_ref.morning_levels_select_script.Action_Back_level_to_home_1();
				all_ref.evening_levels_select_script.Action_Back_level_to_home_2();
				break;

				
				
			default:
				break;
			}
		}
	}
}
