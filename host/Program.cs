/*
 * Drives the game from typed commands in place of a device. Main builds the scene from the working
 * directory, runs one frame, prints the state and then feeds each input line to Do until input
 * ends or `quit` is given. Each command becomes a button message, a touch, a key, a mouse edge, a
 * broadcast or an arrow strike, followed by one or more frames of Frame_time. The fingers map
 * keeps touches alive between commands, so a press, its moves and its release reach the game over
 * several frames. Show reads the menus and the playing level through reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using PRIDALIN.Promotion;

// The start: plays Unity's part. Loads the scene, runs the first frame, then turns each typed
// command into taps, touches, keys and hits, runs frames and prints what happened.
public class Commands
{
	/// <summary>
	/// The fixed time step handed to the engine for every frame; Wait counts its frames in this
	/// step.
	/// </summary>
	public const float Frame_time = 0.05f;

	public readonly Scene scene;
	/// <summary>
	/// Keyed by the object name given to `press`, not by fingerId, so pressing the same name again
	/// replaces the held touch without it ever being ended. next_finger gives each press a new
	/// fingerId.
	/// </summary>
	readonly Dictionary<string, Touch> fingers = new Dictionary<string, Touch> ();
	int next_finger;

	public Commands (Scene scene) { this.scene = scene; }

	/// <summary>
	/// Every held touch is sent with the phase it has now. After that, Ended touches are dropped
	/// and the rest become Stationary, so a touch shows Began, Moved or Ended for exactly one
	/// frame.
	/// </summary>
	public void Frame (KeyCode[] keys = null, bool mouse_down = false, bool mouse_up = false)
	{
		List<Touch> touches = new List<Touch> ();
		// The keys are copied first because entries are removed or replaced while the loop runs.
		foreach (string held in new List<string> (fingers.Keys))
		{
			Touch t = fingers [held];
			touches.Add (t);
			if (t.phase == TouchPhase.Ended)
				fingers.Remove (held);
			else
			{
				t.phase = TouchPhase.Stationary;
				fingers [held] = t;
			}
		}
		Engine.Frame (Frame_time, touches.ToArray (), keys, mouse_down, mouse_up);
	}

	public void Wait (float seconds)
	{
		// The 0.001 margin stops float drift from adding a frame: `wait 1` runs 20 frames (t = 0,
		// 0.05 … 0.95). Zero or negative seconds run none.
		for (float t = 0f; t < seconds - 0.001f; t += Frame_time)
			Frame ();
	}

	// false once the player quits
	public bool Do (string line)
	{
		// Repeated spaces give no empty words, and a blank line does nothing but keep the loop
		// going.
		string[] w = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		// The second word is looked up as an object for every command, even those that do not use
		// it, such as the number after `wait`.
		GameObject g = w.Length > 1 ? GameObject.Find (w [1]) : null;
		switch (w [0])
		{
		case "click":
			if (g == null || w.Length < 3)
				return Say ("no button " + (w.Length > 1 ? w [1] : ""));
			g.SendMessage (w [2]);
			Frame ();
			break;
		case "press":
		case "move":
		case "release":
			// `press` needs an object to touch; `move` and `release` need a finger already held
			// under that name.
			if (w.Length < 2 || (w [0] == "press" ? g == null : !fingers.ContainsKey (w [1])))
				return Say ("no finger on " + (w.Length > 1 ? w [1] : ""));
			// The offset is used only when both dx and dy are given, and it applies to `press`
			// too. float.Parse uses the current culture.
			Vector2 delta = w.Length > 3 ? new Vector2 (float.Parse (w [2]), float.Parse (w [3])) : Vector2.zero;
			Touch touch = w [0] == "press"
				? new Touch { fingerId = next_finger++, position = (Vector2)scene.UIcam.WorldToScreenPoint (g.transform.position), phase = TouchPhase.Began }
				: fingers [w [1]];
			touch.position = touch.position + delta;
			// `release` marks the touch Ended; Frame sends it once and then forgets it.
			if (w [0] != "press")
				touch.phase = w [0] == "move" ? TouchPhase.Moved : TouchPhase.Ended;
			fingers [w [1]] = touch;
			Frame ();
			break;
		case "hit":
			if (g == null)
				return Say ("nothing named " + (w.Length > 1 ? w [1] : ""));
			Hit (g);
			break;
		case "key":
			// Any argument is ignored; the key sent is always Escape.
			Frame (new[] { KeyCode.Escape });
			break;
		case "mouse":
			// A word other than down or up still runs a frame, with neither mouse edge set.
			Frame (null, w.Length > 1 && w [1] == "down", w.Length > 1 && w [1] == "up");
			break;
		case "background":
			// No command ever broadcasts OnApplicationPause with false.
			Engine.Broadcast ("OnApplicationPause", true);
			Frame ();
			break;
		case "promo":
			// Any second word other than `more`, followed by a URL and at least one word of
			// message, makes an alert. With fewer words, only the frame runs.
			if (w.Length > 1 && w [1] == "more")
				PRIDALINPromotion.Instance.ReceiveMoreButtonTextures ();
			else if (w.Length > 3)
				PRIDALINPromotion.Instance.ReceiveAlert (new AlertData {
					url = w [2], gameName = "Extreme Bow Master", buttonYesText = "Yes", buttonNoText = "No",
					backGroundMessage = string.Join (" ", w, 3, w.Length - 3) });
			Frame ();
			break;
		case "wait":
			Wait (w.Length > 1 ? float.Parse (w [1]) : 1f);
			break;
		case "show":
			Console.WriteLine (Show ());
			break;
		case "quit":
			// Returning false here is the only way Do ends the read loop in Main.
			Engine.Broadcast ("OnApplicationQuit");
			return false;
		default:
			return Say ("commands: click <object> <method> | press|move|release <object> [dx dy] | hit <object> | key escape | mouse down|up | background | promo alert <url> <message> | promo more | wait <seconds> | show | quit");
		}
		return true;
	}

	// the flying arrow strikes the object
	public void Hit (GameObject g)
	{
		// An arrow counts as in flight only while it exists and its collider is enabled.
		GameObject arrow = scene.all_ref.MultiTouch.Arrow;
		if (!arrow || !arrow.GetComponent<Collider> ().enabled)
		{
			Say ("no arrow in flight");
			return;
		}
		// The arrow is placed on the target before the strike, so anything that reads its position
		// sees the point of impact.
		arrow.transform.position = g.transform.position;
		Engine.Strike (arrow, g);
		Frame ();
	}

	/// <summary>
	/// Returns true so that every error message leaves the read loop running.
	/// </summary>
	static bool Say (string text)
	{
		Console.WriteLine (text);
		return true;
	}

	// the field of ALl_refernce that holds the level script being played, if any
	FieldInfo Playing_field ()
	{
		// The first field, in the order GetFields returns, that ends in "_script", contains
		// "_level_" and holds an enabled script wins.
		foreach (FieldInfo f in typeof (ALl_refernce).GetFields ())
			if (f.Name.EndsWith ("_script") && f.Name.Contains ("_level_") && f.GetValue (scene.all_ref) is MonoBehaviour level && level.enabled)
				return f;
		return null;
	}

	// the level script that is being played, if any
	public MonoBehaviour Playing ()
	{
		return (MonoBehaviour)Playing_field ()?.GetValue (scene.all_ref);
	}

	// what `hit` takes in the level being played: the active objects under its root that have an
	// enabled collider and a script of their own, in scene order
	List<GameObject> Targets ()
	{
		List<GameObject> found = new List<GameObject> ();
		FieldInfo level = Playing_field ();
		if (level != null)
			Find_targets (scene.Root_of (level.Name), found);
		return found;
	}

	/// <summary>
	/// Depth-first, with a parent listed before its children. An inactive object cuts off its whole
	/// subtree.
	/// </summary>
	static void Find_targets (Transform t, List<GameObject> found)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		Collider c = t.GetComponent<Collider> ();
		if (c != null && c.enabled && t.GetComponent<MonoBehaviour> () != null)
			found.Add (t.gameObject);
		for (int i = 0; i < t.childCount; i++)
			Find_targets (t.GetChild (i), found);
	}

	static object Field (MonoBehaviour script, string name)
	{
		// Throws when the script has no public field of that name, because GetField then gives
		// null.
		return script.GetType ().GetField (name).GetValue (script);
	}

	public string Show ()
	{
		Main_Screen_UI main = scene.all_ref.main_screen_script;
		List<string> screens = new List<string> ();
		// Lists each GameObject field of the home script whose object is itself active, whatever
		// its parents are.
		foreach (FieldInfo f in typeof (Main_Screen_UI).GetFields ())
			if (f.GetValue (main) is GameObject screen && screen.activeSelf)
				screens.Add (f.Name);
		MonoBehaviour level = Playing ();
		string playing = "none", panel = "none", in_level = "";
		if (level != null)
		{
			Vector3 aim = scene.all_ref.MultiTouch.Look_Target.transform.position;
			playing = level.GetType ().Name + " timer " + ((TextMesh)Field (level, "_Timer")).text;
			in_level = " | aim " + aim.x.ToString ("0.00", CultureInfo.InvariantCulture) + " " + aim.y.ToString ("0.00", CultureInfo.InvariantCulture)
				+ " | targets " + string.Join (" ", Targets ().Select (t => t.name));
			// When more than one of these panels is active, the last one in this list is the one
			// reported.
			foreach (string p in new[] { "_level_cmpltd", "_level_Failed", "_pause" })
				if (((GameObject)Field (level, p)).activeSelf)
					panel = p;
		}
		// A key that was never saved reads as 0. Unlocked is completed + 1, capped at 30: 5
		// completed shows 6, and 29 or more shows 30.
		int morning, evening;
		PRIDALIN.PlayerPrefsX.GetInt ("Number_of_level_completed", out morning);
		PRIDALIN.PlayerPrefsX.GetInt ("Number_of_level_completed_2", out evening);
		return "screen " + Main_Screen_UI.ScreenID + " | screens " + string.Join (",", screens) + " | level " + playing
			+ " | score " + scene.all_ref.score_n_time.score_Ingame.text + " | panel " + panel
			+ " | unlocked morning " + Math.Min (morning + 1, 30) + " evening " + Math.Min (evening + 1, 30) + in_level;
	}
}

public static class Program
{
	public static void Main ()
	{
		Commands host = new Commands (Scene.Build (Directory.GetCurrentDirectory ()));
		// One frame runs before the first Show, so the first printout already reflects a frame of
		// game code.
		host.Frame ();
		Console.WriteLine (host.Show ());
		string line;
		while ((line = Console.ReadLine ()) != null && host.Do (line))
		{
		}
	}
}
