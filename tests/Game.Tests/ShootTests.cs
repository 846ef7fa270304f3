/*
 * Plays morning level 1 through Play commands and checks the aim, the arrow, the follow camera and
 * the floating texts on the MultiTouch that all_ref exposes. Level_1 is the shared setup: it
 * clicks from home into the first level and returns that MultiTouch. A shot is always the same
 * sequence: press and release Fire_Button, a hit command naming what the arrow struck, then waits
 * that let the timed effects finish.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

[Collection ("scene")]
public class ShootTests
{
	static MultiTouch Level_1 (Play play)
	{
		play.Do ("click Main_Screen_UI Action_Play", "click Theme_Selection Action_Morning", "click Morning_Levels Action_Level1_1");
		return play.all_ref.MultiTouch;
	}

	[Fact]
	public void The_joystick_turns_the_aim_only_in_a_level_and_stops_it_at_its_limits ()
	{
		using (Play play = new Play ())
		{
			MultiTouch MT = play.all_ref.MultiTouch;
			Transform aim = MT.Look_Target.transform;
			Vector3 start = aim.position;
			// Before any level starts, a joystick drag must leave the aim where it was.
			play.Do ("press Angry", "move Angry 100 0", "release Angry");
			Assert.Equal (start, aim.position);
			Level_1 (play);
			string before = play.Do ("show");
			// No release yet, so the aim stays where the drag put it.
			play.Do ("press Angry", "move Angry 100 0");
			// A drag of 100 to the right moves the aim right by more than 0.1 but keeps it short
			// of its limit.
			Assert.InRange (aim.position.x, start.x + 0.1f, MT.xMaxLimit - 0.1f);
			// show prints the aim with two decimals in invariant culture, so an x of 1.234 appears
			// as 1.23.
			Assert.Contains ("| aim " + aim.position.x.ToString ("0.00", CultureInfo.InvariantCulture) + " " + aim.position.y.ToString ("0.00", CultureInfo.InvariantCulture) + " |", play.Do ("show"));
			Assert.Contains ("| aim " + start.x.ToString ("0.00", CultureInfo.InvariantCulture) + " " + start.y.ToString ("0.00", CultureInfo.InvariantCulture) + " |", before);
			// A drag far past the range clamps both axes to their maximum, while z is left
			// unchanged.
			play.Do ("move Angry 3000 3000");
			Assert.Equal (new Vector3 (MT.xMaxLimit, MT.yMaxLimit, start.z), aim.position);
			// A drag far the other way clamps both axes to their minimum.
			play.Do ("move Angry -6000 -6000", "release Angry");
			Assert.Equal (new Vector3 (MT.xMinLimit, MT.yMinLimit, start.z), aim.position);
		}
	}

	[Fact]
	public void The_fire_button_shoots_at_the_aim_the_camera_follows_and_a_new_arrow_is_on_the_bow_3_seconds_later ()
	{
		using (Play play = new Play ())
		{
			MultiTouch MT = Level_1 (play);
			// Three shots, one per target prop, each worth 100, so the score after shot n is n ×
			// 100.
			for (int shot = 1; shot <= 3; shot++)
			{
				GameObject arrow = MT.Arrow;
				Assert.Same (MT.parent_clones, arrow.transform.parent);
				Assert.Contains ("Play Bow_draw_sound", play.Do ("press Fire_Button"));
				Assert.Contains ("Play bow_release_sound", play.Do ("release Fire_Button"));
				Assert.Null (arrow.transform.parent);
				// Release launches the arrow at 33 times the vector from perspective_look to the
				// aim.
				Assert.Equal ((MT.Look_Target.transform.position - MT.perspective_look.transform.position) * 33f, arrow.GetComponent<Rigidbody> ().velocity);
				Assert.True (arrow.GetComponent<TrailRenderer> ().enabled);
				Assert.True (MT.BOT_Cam.activeInHierarchy);
				// behind is where the follow camera heads: height above and distance behind the
				// arrow, in the arrow's own space.
				Vector3 behind = arrow.transform.TransformPoint (0, MT.follow.height, -MT.follow.distance);
				float away = Vector3.Distance (MT.BOT_Cam.transform.position, behind);
				play.Do ("wait 0.5");
				// Half a second must at least halve the camera's gap to that point.
				Assert.True (Vector3.Distance (MT.BOT_Cam.transform.position, behind) < away / 2);
				// and turns to the arrow, as fast as its rotation damping asks
				Transform cam = MT.BOT_Cam.transform;
				Assert.True (Vector3.Dot (cam.rotation * Vector3.forward, (arrow.transform.position - cam.position).normalized) > 0.999f);
				Assert.Contains ("score " + shot * 100, play.Do ("hit prop" + shot + "_script", "show"));
				// Three seconds after a hit a new arrow is on the bow and the follow camera is off
				// again.
				play.Do ("wait 3");
				Assert.NotSame (arrow, MT.Arrow);
				Assert.False (MT.BOT_Cam.activeInHierarchy);
			}
			// Hitting all three props opens the level complete panel.
			Assert.Contains ("panel _level_cmpltd", play.Do ("show"));
		}
	}

	[Fact]
	public void The_texts_come_back_to_their_places_and_an_arrow_that_misses_shows_missed_and_stays_in_the_ground ()
	{
		using (Play play = new Play ())
		{
			// the texts ride on a parent away from the world's origin
			Transform texts = new GameObject ("texts").transform, praise = GameObject.Find ("X_Praise_the_LORD").transform;
			texts.position = new Vector3 (3, 2, 1);
			GameObject.Find ("X_missed").transform.parent = texts;
			praise.parent = texts;
			MultiTouch MT = Level_1 (play);
			// The position after the level loads is the rest place the praise text must return to.
			Vector3 praised = praise.position;
			play.Do ("press Fire_Button", "release Fire_Button", "hit prop1_script", "wait 0.5");
			// Half a second after a hit the praise text is still moving; after 1.5 s in all it is
			// back exactly.
			Assert.NotEqual (praised, praise.position);
			play.Do ("wait 1");
			Assert.Equal (praised, praise.position);
			// The extra 1.5 s brings the total to 0.5 + 1 + 1.5 = 3 s, the time the next arrow
			// needs, before the second shot.
			play.Do ("wait 1.5", "press Fire_Button", "release Fire_Button");
			GameObject arrow = MT.Arrow;
			Transform missed = GameObject.Find ("X_missed").transform;
			Vector3 at = missed.position;
			// Hitting Target is a miss: X_missed has moved forward in z by 0.3 s and is back in
			// place by 0.8 s.
			play.Do ("hit Target", "wait 0.3");
			Assert.True (missed.position.z > at.z);
			play.Do ("wait 0.5");
			Assert.Equal (at, missed.position);
			// A ground hit plays the hit sound, parents the arrow to All_ENV and makes it
			// kinematic so it stays put, while the 3 s wait brings the next arrow.
			Assert.Contains ("Play Arrow_hit_sound", play.Do ("hit All_ENV", "wait 3"));
			Assert.Same (GameObject.Find ("All_ENV").transform, arrow.transform.parent);
			Assert.True (arrow.GetComponent<Rigidbody> ().isKinematic);
			Assert.NotSame (arrow, MT.Arrow);
			// Only the first shot scored, so the score stays at 100.
			Assert.Contains ("score 100", play.Do ("show"));
		}
	}
}
