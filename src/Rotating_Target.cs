/*
 * Breaks a target on an arrow hit: a blast effect plays at the hit, the arrow is frozen and
 * parented, and the target is hidden at once; Close_stop stops the blast and disables the script
 * half a second later.
 */
using UnityEngine;

public class Rotating_Target : MonoBehaviour {

	GameObject MyObj;								
	public ParticleSystem pot_blast;
	public ALl_refernce all_ref;
	
	void OnEnable()
	{
		MyObj = gameObject;

		all_ref = GameObject.Find ("All_Refernce_Scripts").GetComponent<ALl_refernce>();
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.CompareTag("Arrow"))
		{
			pot_blast.transform.localPosition = col.transform.position;
			pot_blast.Play();
			col.rigidbody.isKinematic = true;
			all_ref.MultiTouch.Arrow.GetComponent<Collider>().enabled = false;
			col.collider.enabled = false;
			col.transform.parent = MyObj.transform;
			Invoke("Close_stop", 0.5f);
			MyObj.SetActive(false);
		}		
	}
	
	void Close_stop()
	{
		pot_blast.Stop();
		enabled = false;	
	}
}
