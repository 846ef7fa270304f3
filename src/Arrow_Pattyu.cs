/*
 * Shows a "missed" marker when this object's trigger meets a collider tagged "Target". The
 * X_missed text is animated over 0.5 s to the current arrow position moved 2 units along z, and
 * 0.75 s later come_and_go stops its animations and puts it back at the local position recorded in
 * OnEnable.
 */
using UnityEngine;
using PRIDALIN;
public class Arrow_Pattyu : MonoBehaviour {

	public ALl_refernce all_ref;
	public TextMesh missed;
	public PRIDALINAnimationCurve curve;
	public Vector3 initial_pos_missed ;

	void OnEnable () {

		missed = GameObject.Find("X_missed").GetComponent<TextMesh>();
		initial_pos_missed = missed.transform.localPosition;
		all_ref = GameObject.Find("All_Refernce_Scripts").GetComponent<ALl_refernce>();
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag ("Target")) {
			Invoke("come_and_go",0.75f);
			Animation2D.DoAnimate(missed.transform, new Vector3(all_ref.MultiTouch.Arrow.transform.position.x, all_ref.MultiTouch.Arrow.transform.position.y,all_ref.MultiTouch.Arrow.transform.position.z+2),Animation2D.AnimationMode.Position,false,0,curve,0.5f, 
			                     new Vector3(1.0f,1.0f,1.0f));
		}
	}
	void come_and_go()
	{

		Animation2D.StopAndRemoveAllAnimations(missed.transform);
		missed.transform.localPosition = initial_pos_missed;
	}
}
