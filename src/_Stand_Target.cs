/*
 * Sticks an arrow into a standing target: both arrow colliders are disabled, the hit sound plays
 * when sound is on, and the arrow is frozen and parented; no score is added.
 */
using UnityEngine;

public class _Stand_Target : MonoBehaviour {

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
			
			if(all_ref.main_screen_script.soundON)
			{
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Arrow_hit_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play();
			}
			
			col.rigidbody.isKinematic = true;
			col.transform.parent = MyTrans;
		}		
	}
}
