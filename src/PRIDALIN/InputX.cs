using UnityEngine;

namespace PRIDALIN
{
	// The engine's input, answered only while enabled (the levels switch it off while a result screen comes in).
	public class InputX : PRIDALINSingleton<InputX> {
		public static new bool enabled = true;

		static readonly Touch[] noTouches = new Touch[0];

		public static Touch[] touches
		{
			get { return enabled ? Input.touches : noTouches; }
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return enabled && Input.GetKeyUp(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return enabled && Input.GetMouseButtonDown(button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return enabled && Input.GetMouseButtonUp(button);
		}

		public void Init()
		{
			PRIDALINHandling.MakeChildOfPRIDALIN(transform);
		}
	}
}
