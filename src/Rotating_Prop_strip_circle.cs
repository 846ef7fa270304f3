/*
 * Pins an arrow to a rotating strip: both arrow colliders are disabled, physics is frozen, and the
 * arrow is parented so it turns with the strip.
 */
using UnityEngine;

public class Rotating_Prop_strip_circle : MonoBehaviour {

	Transform MyTrans;
	public ALl_refernce all_ref;
	
	void OnEnable()
	{	
		MyTrans = transform;
		all_ref = GameObject.Find ("All_Refernce_Scripts").GetComponent<ALl_refernce>();
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.CompareTag("Arrow"))
		{
			all_ref.MultiTouch.Arrow.GetComponent<Collider>().enabled = false;
			col.collider.enabled = false;
			col.rigidbody.isKinematic = true;
			col.transform.parent = MyTrans;
		}		
	}
}
