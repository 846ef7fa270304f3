// Stand-in for iTween, the third-party tweening plugin for Unity (no registry serves it).
// Only PunchRotation is called; a punch ends where it started, so this stand-in leaves the rotation as it is.
using UnityEngine;

public class iTween {
	public static void PunchRotation(GameObject target, Vector3 amount, float time)
	{
	}
}
