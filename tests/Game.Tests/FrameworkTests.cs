/*
 * Checks engine behaviour the levels rely on: the Animation2D tween moving a transform over time,
 * and the InputX switch that makes the back key do nothing. Each test drives one Play session with
 * typed commands (clicks, presses, hits, waits) and then reads transform values or the text that
 * show prints.
 */
using PRIDALIN;
using UnityEngine;
using Xunit;

[Collection ("scene")]
public class FrameworkTests
{
	[Fact]
	public void The_pause_screen_comes_in_over_its_tween_duration ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
			Transform screen = play.all_ref.morning_level_1_script.complete_screen;
			play.Do ("click Level1_Game Action_Pause_IN_Game", "wait 0.25");
			// After pausing and waiting 0.25 s, the pause screen has reached z -2.5 (checked to
			// three decimals).
			Assert.Equal (-2.5f, screen.localPosition.z, 3);
			// Resume sends it down to y -15 in 0.25 s: on its way after one frame, there after five
			play.Do ("click Level1_Game Action_Resume");
			// The range leaves out both -15 and 0, so a pass means the screen is partway down, not
			// already there and not still at the top.
			Assert.InRange (screen.localPosition.y, -14.9f, -0.1f);
			play.Do ("wait 0.2");
			Assert.Equal (-15f, screen.localPosition.y, 3);
		}
	}

	[Fact]
	public void A_repeating_tween_goes_on_until_stopped ()
	{
		using (Play play = new Play ())
		{
			Transform door = new GameObject ("door").transform;
			// The door starts at x 0 and is tweened toward x -1.5 with the repeat flag set.
			Animation2D.DoAnimate (door, new Vector3 (-1.5f, 0, 0), Animation2D.AnimationMode.LocalPosition, true, 0f, null, 2f, Vector3.one);
			play.Do ("wait 5");
			// After 5 s the door sits strictly between its start and its end (-1.4 to -0.1), so
			// the tween is still running rather than finished at -1.5.
			Assert.InRange (door.localPosition.x, -1.4f, -0.1f);
			Animation2D.StopAndRemoveAllAnimations (door);
			// The position is read right after the stop; a second wait must leave it unchanged.
			float stopped = door.localPosition.x;
			play.Do ("wait 1");
			Assert.Equal (stopped, door.localPosition.x);
		}
	}

	[Fact]
	public void The_back_key_is_ignored_while_InputX_is_off ()
	{
		using (Play play = new Play ())
		{
			play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
			foreach (string target in new[] { "prop1_script", "prop2_script" })
				play.Do ("press Fire_Button", "release Fire_Button", "hit " + target, "wait 3");
			// the last hit: the level switches InputX off while its complete screen comes in (0.5 s)
			play.Do ("press Fire_Button", "release Fire_Button", "hit prop3_script");
			// The third hit wins the level, and InputX is already off on the same frame.
			Assert.False (InputX.enabled);
			// Escape while InputX is off changes nothing: the result screen (7) stays up, with the
			// level still set.
			Assert.Contains ("screen 7 | screens  | level Level1_Game", play.Do ("key escape", "show"));
			// One second is past the 0.5 s entrance, so InputX is back on and escape goes to the
			// morning select (screen 4).
			Assert.Contains ("screen 4 | screens morning_theme_select_screen", play.Do ("wait 1", "key escape", "show"));
		}
	}
}
