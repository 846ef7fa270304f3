using UnityEngine;

namespace PRIDALIN
{
	// Kept in PlayerPrefs under the same key.
	public class PlayerPrefsX {
		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		// false (and 0) when the key was never saved
		public static bool GetInt(string key, out int value)
		{
			bool found = PlayerPrefs.HasKey(key);
			value = found ? PlayerPrefs.GetInt(key) : 0;
			return found;
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
}
