/*
 * Keeps a running total score stored under the "Final_Score" key through PlayerPrefsX, and shows
 * it on four TextMesh labels, an in-game and a level label each with a shadow copy. OnEnable loads
 * and shows the stored total; Addition_score adds to it, saves it and refreshes the labels. The
 * nested serializable classes hold per-level score and timer arrays for morning and evening games.
 */
using UnityEngine;

public class Score_n_timer_Script : MonoBehaviour {

	public int Final_score_Display;

	public TextMesh score_Ingame;
	public TextMesh score_Ingame_shdw;

	public TextMesh score_level;
	public TextMesh score_level_shdw;

	public string score_string;

	[System.Serializable]
	public class Total_Score
	{
		public int[] Total_score_in_each_level;
	}
	[System.Serializable]
	public class Timer
	{
		public float[] Timer_array;
	}

	public Total_Score[] score_of_mrng_game;
	public Total_Score[] score_of_evng_game;
	public Timer[] GameNo_morning_Time;
	public Timer[] GameNo_evening_Time;
	public static int counter_prop;

	void OnEnable ()
	{
		// With no saved key, the serialized field value is shown as it is.
		if (PlayerPrefs.HasKey ("Final_Score") == true) {
			PRIDALIN.PlayerPrefsX.GetInt ("Final_Score", out Final_score_Display);
		}

		score_string = Final_score_Display.ToString ();

		score_Ingame.text = score_string;
		score_Ingame_shdw.text = score_string;
		score_level.text = score_string;
		score_level_shdw.text = score_string;

	}


	/// <summary>
	/// Both branches add and save; the first reloads the stored total first, e.g. stored 120 plus
	/// 30 saves and shows 150.
	/// </summary>
	public void Addition_score (int score_to_be_added)
	{
		if (PlayerPrefs.HasKey ("Final_Score") == true) 
		{
			PRIDALIN.PlayerPrefsX.GetInt ("Final_Score", out Final_score_Display);

			Final_score_Display = Final_score_Display + score_to_be_added;
			PRIDALIN.PlayerPrefsX.SetInt ("Final_Score", Final_score_Display);
			PRIDALIN.PlayerPrefsX.Save ();
		} 
		else 
		{
			Final_score_Display = Final_score_Display + score_to_be_added;
			PRIDALIN.PlayerPrefsX.SetInt ("Final_Score", Final_score_Display);
			PRIDALIN.PlayerPrefsX.Save ();
		}

		score_string = Final_score_Display.ToString ();
		score_Ingame.text = score_string;
		score_Ingame_shdw.text = score_string;

		score_level.text = score_string;
		score_level_shdw.text = score_string;

	}

}
