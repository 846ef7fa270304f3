/*
 * Acts as a central holder of scene references, so other scripts can reach the menu screens, the
 * two sets of thirty level scripts, the touch handler and the score/timer script through one
 * component. A static level number decides which level is affected. Confirming a dialog with
 * OnOKClicked resets that level through a switch and then turns PRIDALIN input back on, while
 * OnCancelClicked only turns input back on. The level fields are public and used without null
 * checks, so each one reached by a LevelNum case must be assigned before that case runs.
 */
using UnityEngine;

public class ALl_refernce : MonoBehaviour {

	public MultiTouch MultiTouch;
	/// <summary>
	/// Static, so one value is shared by every instance and any script can set or read it without a
	/// reference; 1 to 30 select morning levels, 31 to 60 evening levels, and any other value makes
	/// a reset do nothing.
	/// </summary>
	public static int LevelNum;

	/// <summary>
	/// Other components reach the screen scripts through this holder; for example, the back-key
	/// handler calls theme_selection_script.Action_Back_Home.
	/// </summary>
	public Main_Screen_UI main_screen_script;
	public Shop_Screen Shop_script;
	public Theme_Selection theme_selection_script;
	public Morning_Levels morning_levels_select_script;

	/// <summary>
	/// Morning level N is reset when LevelNum equals N, for N from 1 to 30.
	/// </summary>
	public Level1_Game morning_level_1_script;
	public Level2_Game morning_level_2_script;
	public Level3_Game morning_level_3_script;
	public Level4_Game morning_level_4_script;
	public Level5_Game morning_level_5_script;
	public Level6_Game morning_level_6_script;
	public Level7_Game morning_level_7_script;
	public Level8_Game morning_level_8_script;
	public Level9_Game morning_level_9_script;
	public Level10_Game morning_level_10_script;
	public Level11_Game morning_level_11_script;
	public Level12_Game morning_level_12_script;
	public Level13_Game morning_level_13_script;
	public Level14_Game morning_level_14_script;
	public Level15_Game morning_level_15_script;
	public Level16_Game morning_level_16_script;
	public Level17_Game morning_level_17_script;
	public Level18_Game morning_level_18_script;
	public Level19_Game morning_level_19_script;
	public Level20_Game morning_level_20_script;
	public Level21_Game morning_level_21_script;
	public Level22_Game morning_level_22_script;
	public Level23_Game morning_level_23_script;
	public Level24_Game morning_level_24_script;
	public Level25_Game morning_level_25_script;
	public Level26_Game morning_level_26_script;
	public Level27_Game morning_level_27_script;
	public Level28_Game morning_level_28_script;
	public Level29_Game morning_level_29_script;
	public Level30_Game morning_level_30_script;

	public Evening_Levels evening_levels_select_script;
	/// <summary>
	/// Evening level N is reached when LevelNum equals N plus 30, and its reset method carries that
	/// shifted number.
	/// </summary>
	public Level1_Game2 evening_level_1_script;
	public Level2_Game2 evening_level_2_script;
	public Level3_Game2 evening_level_3_script;
	public Level4_Game2 evening_level_4_script;
	public Level5_Game2 evening_level_5_script;
	public Level6_Game2 evening_level_6_script;
	public Level7_Game2 evening_level_7_script;
	public Level8_Game2 evening_level_8_script;
	public Level9_Game2 evening_level_9_script;
	public Level10_Game2 evening_level_10_script;
	public Level11_Game2 evening_level_11_script;
	public Level12_Game2 evening_level_12_script;
	public Level13_Game2 evening_level_13_script;
	public Level14_Game2 evening_level_14_script;
	public Level15_Game2 evening_level_15_script;
	public Level16_Game2 evening_level_16_script;
	public Level17_Game2 evening_level_17_script;
	public Level18_Game2 evening_level_18_script;
	public Level19_Game2 evening_level_19_script;
	public Level20_Game2 evening_level_20_script;
	public Level21_Game2 evening_level_21_script;
	public Level22_Game2 evening_level_22_script;
	public Level23_Game2 evening_level_23_script;
	public Level24_Game2 evening_level_24_script;
	public Level25_Game2 evening_level_25_script;
	public Level26_Game2 evening_level_26_script;
	public Level27_Game2 evening_level_27_script;
	public Level28_Game2 evening_level_28_script;
	public Level29_Game2 evening_level_29_script;
	public Level30_Game2 evening_level_30_script;

	public Score_n_timer_Script score_n_time;

	public GameObject AdScreen_Object;	


	/// <summary>
	/// Resets the level first and only then re-enables input, so input stays off during the reset
	/// call; if the reset throws, input is not re-enabled.
	/// </summary>
	public void OnOKClicked()
	{

		Reset_current_level();
		// InputX is written with its full namespace because this file imports only UnityEngine.
		PRIDALIN.InputX.enabled = true;

	}
	/// <summary>
	/// Dismisses without resetting anything and turns input back on, as OnOKClicked does.
	/// </summary>
	private void OnCancelClicked()
	{
		PRIDALIN.InputX.enabled = true;
	}
	/// <summary>
	/// Maps LevelNum to one level script and calls its numbered reset method; no other level is
	/// touched.
	/// </summary>
	void Reset_current_level() {

		switch (LevelNum) 
		{
		case 1:
			morning_level_1_script.Reset_level_1 ();
			break;
		case 2:
			morning_level_2_script.Reset_level_2 ();
			break;
		case 3:
			morning_level_3_script.Reset_level_3 ();
			break;
		case 4:
			morning_level_4_script.Reset_level_4 ();
			break;
		case 5:
			morning_level_5_script.Reset_level_5 ();
			break;
		case 6:
			morning_level_6_script.Reset_level_6 ();
			break;
		case 7:
			morning_level_7_script.Reset_level_7 ();
			break;
		case 8:
			morning_level_8_script.Reset_level_8 ();
			break;
		case 9:
			morning_level_9_script.Reset_level_9 ();
			break;
		case 10:
			morning_level_10_script.Reset_level_10 ();
			break;
		case 11:
			morning_level_11_script.Reset_level_11 ();
			break;
		case 12:
			morning_level_12_script.Reset_level_12 ();
			break;
		case 13:
			morning_level_13_script.Reset_level_13 ();
			break;
		case 14:
			morning_level_14_script.Reset_level_14 ();
			break;
		case 15:
			morning_level_15_script.Reset_level_15 ();
			break;
		case 16:
			morning_level_16_script.Reset_level_16 ();
			break;
		case 17:
			morning_level_17_script.Reset_level_17 ();
			break;
		case 18:
			morning_level_18_script.Reset_level_18 ();
			break;
		case 19:
			morning_level_19_script.Reset_level_19 ();
			break;
		case 20:
			morning_level_20_script.Reset_level_20 ();
			break;
		case 21:
			morning_level_21_script.Reset_level_21 ();
			break;
		case 22:
			morning_level_22_script.Reset_level_22 ();
			break;
		case 23:
			morning_level_23_script.Reset_level_23 ();
			break;
		case 24:
			morning_level_24_script.Reset_level_24 ();
			break;
		case 25:
			morning_level_25_script.Reset_level_25 ();
			break;
		case 26:
			morning_level_26_script.Reset_level_26 ();
			break;
		case 27:
			morning_level_27_script.Reset_level_27 ();
			break;
		case 28:
			morning_level_28_script.Reset_level_28 ();
			break;
		case 29:
			morning_level_29_script.Reset_level_29 ();
			break;
		case 30:
			morning_level_30_script.Reset_level_30 ();
			break;

		// From here the evening scripts are indexed by LevelNum minus 30; for example, LevelNum 45
		// gives 45 - 30 = 15 and calls evening_level_15_script.Reset_level_45.
		case 31:
			evening_level_1_script.Reset_level_31 ();
			break;
		case 32:
			evening_level_2_script.Reset_level_32 ();
			break;
		case 33:
			evening_level_3_script.Reset_level_33 ();
			break;
		case 34:
			evening_level_4_script.Reset_level_34 ();
			break;
		case 35:
			evening_level_5_script.Reset_level_35 ();
			break;
		case 36:
			evening_level_6_script.Reset_level_36 ();
			break;
		case 37:
			evening_level_7_script.Reset_level_37 ();
			break;
		case 38:
			evening_level_8_script.Reset_level_38 ();
			break;
		case 39:
			evening_level_9_script.Reset_level_39 ();
			break;
		case 40:
			evening_level_10_script.Reset_level_40 ();
			break;
		case 41:
			evening_level_11_script.Reset_level_41 ();
			break;
		case 42:
			evening_level_12_script.Reset_level_42 ();
			break;
		case 43:
			evening_level_13_script.Reset_level_43 ();
			break;
		case 44:
			evening_level_14_script.Reset_level_44 ();
			break;
		case 45:
			evening_level_15_script.Reset_level_45 ();
			break;
		case 46:
			evening_level_16_script.Reset_level_46 ();
			break;
		case 47:
			evening_level_17_script.Reset_level_47 ();
			break;
		case 48:
			evening_level_18_script.Reset_level_48 ();
			break;
		case 49:
			evening_level_19_script.Reset_level_49 ();
			break;
		case 50:
			evening_level_20_script.Reset_level_50 ();
			break;
		case 51:
			evening_level_21_script.Reset_level_51 ();
			break;
		case 52:
			evening_level_22_script.Reset_level_52 ();
			break;
		case 53:
			evening_level_23_script.Reset_level_53 ();
			break;
		case 54:
			evening_level_24_script.Reset_level_54 ();
			break;
		case 55:
			evening_level_25_script.Reset_level_55 ();
			break;
		case 56:
			evening_level_26_script.Reset_level_56 ();
			break;
		case 57:
			evening_level_27_script.Reset_level_57 ();
			break;
		case 58:
			evening_level_28_script.Reset_level_58 ();
			break;
		case 59:
			evening_level_29_script.Reset_level_59 ();
			break;
		case 60:
			evening_level_30_script.Reset_level_60 ();
			break;

		// Zero, negative values and values above 60 end up here and leave every level untouched.
		default:
			
			break;
		}
		
	}
}
