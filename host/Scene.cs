using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using PRIDALIN.Promotion;

// The scene, built the way Unity would load it: each object named after its script, or after
// the field that holds it, every public field filled; scripts wake on the first frame.
public class Scene
{
	// one time for every level, in seconds
	public const float Level_time = 60f;
	// enough elements in each array for every level to be won
	public const int Array_size = 10;

	// the fields that name one thing twice, where their names don't say so: script type, field = field
	// (an array's element alone: field[i] = field)
	static readonly Dictionary<string, string[]> same_object = new Dictionary<string, string[]> {
		// the camera that follows the flying arrow
		{ "MultiTouch", new[] { "BOT_Cam=follow" } },
		{ "Level16_Game2", new[] { "globe_prop=rotating_globe_script" } },
		{ "Level22_Game2", new[] { "destroyable[0]=pot_1_script", "destroyable[1]=pot_2_script", "destroyable[2]=lamp_1_script",
			"destroyable[3]=lamp_2_script", "destroyable[4]=ballon_1_script", "destroyable[5]=ballon_2_script" } },
		{ "Level23_Game2", new[] { "GT_props=GT_script" } },
		{ "Level26_Game2", new[] { "Pots=Pot_script" } },
		{ "Level28_Game2", new[] { "circle_prop_part=globe_1", "circle_prop_part2=globe_2" } },
		{ "Level29_Game2", new[] { "hang_props=hang_GT_script" } },
		{ "Level6_Game2", new[] { "pots_prop=pot_script" } },
		{ "Level7_Game2", new[] { "pots_prop=pot_script", "rope_prop=rope_target_script" } },
		{ "Level8_Game2", new[] { "globe_props=prop_globe_script" } },
		{ "Level12_Game2", new[] { "strip_globe_prop=Rotating_strip_globe_script", "ring_globe_prop=rotating_ring_globe_script" } },
		{ "Level14_Game2", new[] { "lamp_props=lamp_script" } },
		{ "Level15_Game2", new[] { "hitmark_prop=small_hit_script" } },
		{ "Level7_Game", new[] { "_1_prop_T=_1_prop_script", "_2_prop_T=_2_prop_script", "_3_prop_pot=_3_prop_script", "_4_prop_pendulam=_4_prop_script" } },
		{ "Level14_Game", new[] { "_1_kite=_1_kite_target_script", "_2_kite=_2_kite_target_script", "_3_kite=_3_kite_target_script", "_4_kite=_4_kite_target_script" } },
		{ "Level16_Game", new[] { "_1_Prop_Globe_C=_1_Prop_C_script", "_1_Prop_Globe_T=_1_Prop_T_script", "_1_Prop_Globe_B=_1_Prop_B_script", "_1_Prop_Globe_R=_1_Prop_R_script", "_1_Prop_Globe_L=_1_Prop_L_script", "_2_Prop_Globe_C=_2_Prop_C_script", "_2_Prop_Globe_T=_2_Prop_T_script", "_2_Prop_Globe_B=_2_Prop_B_script", "_2_Prop_Globe_R=_2_Prop_R_script", "_2_Prop_Globe_L=_2_Prop_L_script" } },
		{ "Level18_Game", new[] { "_1_rope_prop=_1_Rope_hang_script", "_2_rope_prop=_2_Rope_hang_script", "_1_small_hitmark_prop=_1_small_hit_script", "_2_small_hitmark_prop=_2_small_hit_script" } },
		{ "Level19_Game", new[] { "Lamps[0]=_1_lamp_script", "Lamps[1]=_2_lamp_script", "Lamps[2]=_3_lamp_script", "Lamps[3]=_4_lamp_script", "Lamps[4]=_5_lamp_script", "Lamps[5]=_6_lamp_script", "Lamps[6]=_7_lamp_script", "Lamps[7]=_8_lamp_script" } },
		{ "Level20_Game", new[] { "_1_rotate_globe_prop=_1_rotate_gloabe_script", "_2_rotate_globe_prop=_2_rotate_gloabe_script", "_3_rotate_globe_prop=_3_rotate_gloabe_script", "_4_rotate_globe_prop=_4_rotate_gloabe_script" } },
		{ "Level21_Game", new[] { "kites_prop=_Kite_script", "pots_prop=_pot_script" } },
		{ "Level22_Game", new[] { "_1_strip_prop=_1_rotate_strip_globe_script", "_4_strip_prop=_4_rotate_strip_globe_script", "_2_ring_prop=_2_rotate_ring_globe_script", "_3_ring_prop=_3_rotate_ring_globe_script" } },
		{ "Level23_Game", new[] { "Ground_target_prop=Grount_target_scripts" } },
	};

	// the targets that carry a rigidbody of their own (a kite's is read by its level)
	static readonly HashSet<Type> with_rigidbody = new HashSet<Type> { typeof (Kite_Target) };

	// the panels that a level shows only when they are due
	static readonly HashSet<string> hidden_at_start = new HashSet<string> { "_level_cmpltd", "_level_Failed", "_pause" };

	public ALl_refernce all_ref;
	public Camera UIcam;
	public GameObject Arrow_maker;

	readonly Dictionary<Type, Component> shared = new Dictionary<Type, Component> ();

	/// <summary>
	/// static state outlives a scene, so every build starts on the home screen (ScreenID 0), with
	/// no level played (LevelNum 0), no props counted and input on, before any object is made
	/// </summary>
	public static Scene Build (string prefs_folder)
	{
		Engine.Clear ();
		PlayerPrefs.Folder = prefs_folder;
		PRIDALIN.InputX.enabled = true;
		Main_Screen_UI.ScreenID = 0;
		Score_n_timer_Script.counter_prop = 0;
		ALl_refernce.LevelNum = 0;
		Scene scene = new Scene ();
		scene.Load ();
		return scene;
	}

	void Load ()
	{
		UIcam = new GameObject ("UIcam").AddComponent<Camera> ();
		UIcam.transform.position = new Vector3 (-50, 1, -5);
		// registered here, but Make hands it only to fields named UIcam; every other Camera field
		// gets a camera of its own
		shared [typeof (Camera)] = UIcam;

		// the back key's Update runs before the levels': a level's Escape on its result screen (to its
		// level select, ID 4) must not reach HardwareBack's level-select Back (home) in the same frame
		Script<HardwareBack> ("HardwareBack", null);

		all_ref = new GameObject ("All_Refernce_Scripts").AddComponent<ALl_refernce> ();
		shared [typeof (ALl_refernce)] = all_ref;
		foreach (FieldInfo f in Fields (typeof (ALl_refernce)))
			if (typeof (MonoBehaviour).IsAssignableFrom (f.FieldType))
			{
				// one object per script type, named after the type; through shared, every later
				// field of that type points to this one script
				MonoBehaviour script = (MonoBehaviour)new GameObject (f.FieldType.Name).AddComponent (f.FieldType);
				// only these three start awake; the menus and levels enable the rest when they are
				// shown or played
				script.enabled = script is MultiTouch || script is Main_Screen_UI || script is Score_n_timer_Script;
				shared [f.FieldType] = script;
				f.SetValue (all_ref, script);
			}

		// the objects the scripts Find by name
		foreach (string n in new[] { "X_Praise_the_LORD", "X_Praise_the_LORD_shdw", "Hell_art_number", "X_missed" })
			new GameObject (n).AddComponent<TextMesh> ();

		// the bow's controls ride on the UI camera, in front of everything
		MultiTouch MT = all_ref.MultiTouch;
		Control ("Angry", -7f, true);
		Control ("Fire_Button", 7f, true);
		MT.Rect1 = Control ("Rect1", -7f, false);
		MT.Rect2 = Control ("Rect2", 7f, false).gameObject;

		// the arrow: a prefab that MultiTouch instantiates on the bow
		Arrow_maker = new GameObject ("Arrow");
		Arrow_maker.AddComponent<Collider> ();
		Arrow_maker.AddComponent<Rigidbody> ();
		Arrow_maker.AddComponent<TrailRenderer> ().enabled = false;
		Arrow_maker.AddComponent<Arrow_Pattyu> ();
		Engine.MakePrefab (Arrow_maker);
		MT.Arrow_maker = Arrow_maker;

		// the scripts that nothing names but the scene holds
		Transform services = new GameObject ("PRIDALIN_services").transform;
		Script<PRIDALINPromotion> ("PRIDALINPromotion", services);
		Script<PRIDALIN.Ads.PRIDALINAdmanager> ("PRIDALINAdmanager", services);
		Script<PRIDALINAndroidNotification> ("PRIDALINAndroidNotification", services);
		Script<PRIDALINStartAlert> ("PRIDALINStartAlert", services);
		Script<GameUIGetBtns> ("GameUIGetBtns", null);
		Script<WebserviceDemo> ("WebserviceDemo", null).MoreBtn = Script<MoreBtnEvent> ("MoreBtn", null).gameObject;
		LineRendere_script bow_string = Script<LineRendere_script> ("LineRendere_script", null);
		bow_string.gameObject.AddComponent<LineRenderer> ();
		Script<Temp_script> ("Temp_script", null);
		Script<All_ENV> ("All_ENV", null).gameObject.AddComponent<Collider> ();
		GameObject target = new GameObject ("Target");
		// Arrow_Pattyu's trigger looks for this tag, so an arrow passing through counts as a miss
		target.tag = "Target";
		target.AddComponent<Collider> ().isTrigger = true;

		// level scripts are filled first so each level's objects hang under that level's root; the
		// second pass fills every other script under its own object, and filled skips those
		// already done
		foreach (FieldInfo f in Fields (typeof (ALl_refernce)))
			if (f.GetValue (all_ref) is Component script)
				Fill (script, Root_of (f.Name), 0);
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ())
			Fill (script, script.transform, 0);

		// the scene's own wiring
		MT.Look_Target.transform.position = new Vector3 (0, 1, 10);
		MT.perspective_look.transform.position = new Vector3 (0, 1, -4);
		// touches count only while a level is played, the follow camera is on only while an arrow flies
		MT.universal_touch_enable_disable = true;
		MT.BOT_Cam.SetActive (false);
		MT.UI_button_source.clip = MT.Button_sound;
		bow_string.Point1 = MT._Bow;
		bow_string.arrow = MT.Point_Center;
		// each of a theme's 30 levels gets one Level_time timer; Fill sized these arrays to 30
		foreach (Score_n_timer_Script.Timer[] times in new[] { all_ref.score_n_time.GameNo_morning_Time, all_ref.score_n_time.GameNo_evening_Time })
			for (int i = 0; i < times.Length; i++)
				times [i] = new Score_n_timer_Script.Timer { Timer_array = new[] { Level_time } };
		// every level root and every screen but home starts hidden; Start_Level shows the one
		// played
		foreach (GameObject root in all_ref.morning_levels_select_script.levels_Active_inactive)
			root.SetActive (false);
		foreach (GameObject root in all_ref.evening_levels_select_script.levels_Active_inactive)
			root.SetActive (false);
		foreach (GameObject screen in new[] { all_ref.main_screen_script.theme_selection_screen, all_ref.main_screen_script.shop_screen,
			all_ref.main_screen_script.morning_theme_select_screen, all_ref.main_screen_script.evening_theme_select_screen, all_ref.main_screen_script.help_screen })
			screen.SetActive (false);
		Engine.MakePrefab (all_ref.morning_levels_select_script.Level_prefab);
		Engine.MakePrefab (all_ref.evening_levels_select_script.Level_prefab);
	}

	// a collider on the UI camera, at the side of the screen
	Transform Control (string name, float x, bool collider)
	{
		GameObject control = new GameObject (name);
		control.transform.parent = UIcam.transform;
		// x = -7 puts a control on the left and 7 on the right, all 2.5 below and 1 in front of
		// the UI camera
		control.transform.localPosition = new Vector3 (x, -2.5f, 1f);
		if (collider)
			control.AddComponent<Collider> ();
		return control.transform;
	}

	T Script<T> (string name, Transform parent) where T : MonoBehaviour, new()
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		return g.AddComponent<T> ();
	}

	// a level's objects live under its root, which is active only while the level is played
	public Transform Root_of (string field)
	{
		// "evening_level_12_script" splits into four parts with 12 third, giving evening root
		// [11]; a name without a number there, like the select scripts', returns null and its
		// objects stay under their owner
		string[] parts = field.Split ('_');
		if (parts.Length != 4 || parts [2] == "levels" || !int.TryParse (parts [2], out int N))
			return null;
		Morning_Levels morning = all_ref.morning_levels_select_script;
		Evening_Levels evening = all_ref.evening_levels_select_script;
		// the select script is filled first so its 30 roots exist before one is read
		Fill (parts [0] == "morning" ? (Component)morning : evening, null, 0);
		GameObject[] roots = parts [0] == "morning" ? morning.levels_Active_inactive : evening.levels_Active_inactive;
		// a level number outside 1..30 falls outside the roots and throws
		return roots [N - 1].transform;
	}

	static IEnumerable<FieldInfo> Fields (Type type)
	{
		// readonly fields are skipped, and statics too, since only instance fields are asked for
		foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public))
			if (!f.IsInitOnly)
				yield return f;
	}

	readonly HashSet<Component> filled = new HashSet<Component> ();

	// every public GameObject/Component field its own blank object named after the field
	void Fill (Component owner, Transform parent, int depth)
	{
		// the set stops scripts that name each other from filling forever; depth ends a chain of
		// new scripts after four steps
		if (!filled.Add (owner) || depth > 3)
			return;
		if (parent == null)
			parent = owner.transform;
		// scripts first: a prop that names the same thing as a script takes the script's object
		IEnumerable<FieldInfo> fields = Fields (owner.GetType ()).OrderBy (f => !Element (f.FieldType).IsSubclassOf (typeof (MonoBehaviour)));
		foreach (FieldInfo f in fields)
		{
			object value = f.GetValue (owner);
			Type type = f.FieldType;
			if (type.IsArray)
			{
				// an array that already holds elements is kept as it is
				if (value != null && ((Array)value).Length > 0)
					continue;
				Type element = type.GetElementType ();
				// 30 for the scripts with one entry per level, Array_size for every other array
				int size = owner is Morning_Levels || owner is Evening_Levels || owner is Score_n_timer_Script ? 30 : Array_size;
				Array array = Array.CreateInstance (element, size);
				for (int i = 0; i < size; i++)
					array.SetValue (Make (owner, f, element, f.Name + "[" + i + "]", parent, depth, i), i);
				f.SetValue (owner, array);
			}
			else if (value == null)
			{
				// a field that already holds a value is kept; a value-type field is never null, so
				// it stays untouched
				object made = Make (owner, f, type, f.Name, parent, depth, -1);
				if (made != null)
					f.SetValue (owner, made);
			}
		}
	}

	object Make (Component owner, FieldInfo f, Type type, string name, Transform parent, int depth, int index)
	{
		// order matters: UIcam before the shared lookup, shared scripts before any new object
		if (type == typeof (Camera) && f.Name == "UIcam")
			return UIcam;
		if (shared.TryGetValue (type, out Component one) && type != typeof (Camera))
			return one;
		if (type == typeof (Material))
			return new Material { name = name };
		if (type == typeof (AudioClip))
			return new AudioClip { name = name };
		if (type != typeof (GameObject) && !typeof (Component).IsAssignableFrom (type))
			return type.IsValueType && index >= 0 ? Activator.CreateInstance (type) : null;

		GameObject g = Same (owner, f, index);
		if (g == null)
		{
			g = new GameObject (name);
			g.transform.parent = parent;
			// the panels are hidden by field name, so an array of that name hides each element
			g.SetActive (!hidden_at_start.Contains (f.Name));
		}
		if (type == typeof (GameObject))
			return g;
		if (type == typeof (Transform))
			return g.transform;
		Component c = g.GetComponent (type) ?? g.AddComponent (type);
		if (c is MonoBehaviour script)
		{
			// made scripts sleep until the game enables them, as a disabled script runs no Update
			script.enabled = false;
			if (Hears_hits (type) && g.GetComponent<Collider> () == null)
				g.AddComponent<Collider> ();
			if (with_rigidbody.Contains (type) && g.GetComponent<Rigidbody> () == null)
				g.AddComponent<Rigidbody> ();
			// filled under its own object, one depth further
			Fill (script, g.transform, depth + 1);
		}
		return c;
	}

	static Type Element (Type type) { return type.IsArray ? type.GetElementType () : type; }

	// a script that an arrow can strike needs a collider
	static bool Hears_hits (Type type)
	{
		BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		// private message handlers count too, since Unity calls them whatever their access
		return type.GetMethod ("OnCollisionEnter", any) != null || type.GetMethod ("OnTriggerEnter", any) != null;
	}

	static string Plain (string name)
	{
		// "hitmark_prop" and "hitmark_script" both become "hitmark", so they name one object
		return name.ToLowerInvariant ().Replace ("script", "").Replace ("prop", "").Replace ("_", "");
	}

	// a level's prop (GameObject or Transform) that its name, or the table, makes one with a script field
	GameObject Same (Component owner, FieldInfo f, int index)
	{
		Type type = Element (f.FieldType);
		if (type != typeof (GameObject) && type != typeof (Transform))
			return null;
		string partner = null;
		// the table wins over names; with two entries for one field the last one wins
		if (same_object.TryGetValue (owner.GetType ().Name, out string[] pairs))
			foreach (string pair in pairs)
			{
				string[] sides = pair.Split ('=');
				// a prop and a script field, or one element of a prop array and a script field: "Lamps[0]=_1_lamp_script"
				if (sides [0] == f.Name || sides [0] == f.Name + "[" + index + "]")
					partner = sides [1];
			}
		foreach (FieldInfo s in Fields (owner.GetType ()))
			if (partner == null && Element (s.FieldType).IsSubclassOf (typeof (MonoBehaviour)) && Plain (s.Name) == Plain (f.Name) && s.FieldType.IsArray == f.FieldType.IsArray)
				partner = s.Name;
		if (partner == null)
			return null;
		// scripts sort first in Fill, so the partner is already filled; an index past the script
		// array's end gives no partner and a new object
		object value = owner.GetType ().GetField (partner).GetValue (owner);
		if (index >= 0 && value is Array array)
			value = index < array.Length ? array.GetValue (index) : null;
		return value is Component c ? c.gameObject : value as GameObject;
	}
}
