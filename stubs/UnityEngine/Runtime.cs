// Stand-in for Unity's runtime services: time, input, output, saved preferences.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static int frameCount;
		/// <summary>
		/// This stub returns the raw deltaTime, unlike Unity, which smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>
		/// This stub returns the game clock, unlike Unity, which gives real elapsed time.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogException (Exception e) { Console.WriteLine ("Exception: " + e); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The input of the frame that the host runs.
	public static class Input
	{
		internal static KeyCode[] keysUp = new KeyCode[0];
		internal static bool mouseDown, mouseUp;

		public static bool multiTouchEnabled;
		public static Touch[] touches { get; internal set; } = new Touch[0];

		public static bool GetKeyUp (KeyCode key) { return Array.IndexOf (keysUp, key) >= 0; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets () { }
	}

	public static class Application
	{
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
		/// <summary>
		/// This stub only logs the index, unlike Unity, which loads that scene.
		/// </summary>
		public static void LoadLevel (int index) { Debug.Log ("LoadLevel " + index); }
	}

	// Kept in a plain file, PlayerPrefs.txt, in the folder the host sets.
	public static class PlayerPrefs
	{
		static string folder = ".";
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		static string FilePath { get { return Path.Combine (folder, "PlayerPrefs.txt"); } }

		// Setting the folder reads the preferences saved there.
		public static string Folder
		{
			get { return folder; }
			set
			{
				folder = value;
				values.Clear ();
				if (File.Exists (FilePath))
					foreach (string line in File.ReadAllLines (FilePath))
					{
						int tab = line.IndexOf ('\t');
						if (tab > 0)
							values [line.Substring (0, tab)] = line.Substring (tab + 1);
					}
			}
		}

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void SetInt (string key, int value) { values [key] = value.ToString (); }

		public static int GetInt (string key, int defaultValue = 0)
		{
			string s;
			int v;
			return values.TryGetValue (key, out s) && int.TryParse (s, out v) ? v : defaultValue;
		}

		public static void Save ()
		{
			Directory.CreateDirectory (folder);
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> kv in values)
				lines.Add (kv.Key + "\t" + kv.Value);
			File.WriteAllLines (FilePath, lines);
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	[AttributeUsage (AttributeTargets.Field)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}
}
