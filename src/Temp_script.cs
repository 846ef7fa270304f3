/*
 * Plays a bow draw while the mouse is held: on press it animates the bow's euler angles toward
 * zero and the arrow toward a fixed position, using the inspector curves. On release it snaps both
 * back to the pose recorded in Start.
 */
using UnityEngine;

public class Temp_script : MonoBehaviour {

	public Transform Complete_bow;
	public Transform Arrow;
	public PRIDALIN.PRIDALINAnimationCurve curve;
	public PRIDALIN.PRIDALINAnimationCurve arrow_strecth;
	public Vector3 intial_euler_bow;
	public Vector3 intial_arrow_pos;
	public Camera Cam;

	// Use this for initialization
	void Start () {

		// Recorded once at start, so a release restores the starting pose rather than any later
		// pose.
		intial_arrow_pos = Arrow.position;
		intial_euler_bow = Complete_bow.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
	


		if (PRIDALIN.InputX.GetMouseButtonDown(0) ) 
		{
			
			Debug.Log ("Mouse Down / Button Pressed ");
			PRIDALIN.Animation2D.DoAnimate (Complete_bow, Vector3.zero, PRIDALIN.Animation2D.AnimationMode.EulerAngles, false, 0,curve, 0.6f, Vector3.zero);	
			PRIDALIN.Animation2D.DoAnimate (Arrow, new Vector3 (1.5f,0.9993252f,-7.151278f), PRIDALIN.Animation2D.AnimationMode.Position, false, 0,arrow_strecth, 0.6f, Vector3.zero);	

		}

		if (PRIDALIN.InputX.GetMouseButtonUp(0) ) 
		{

			Debug.Log ("Mouse Up / Button Released\t ");
			Complete_bow.eulerAngles = intial_euler_bow ;
			Arrow.position = intial_arrow_pos ;
		}
	}
}
