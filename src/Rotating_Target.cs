using UnityEngine;

public class Rotating_Target : MonoBehaviour {

	GameObject MyTrans;								
	public ParticleSystem pot_blast;
	public ALl_refernce all_ref;
	
	void OnEnable()
	{
		MyTrans = gameObject;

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
			col.transform.parent = MyTrans.transform;
			Invoke("Close_stop", 0.5f);
			MyTrans.SetActive(false);
		}		
	}
	
	void Close_stop()
	{
		pot_blast.Stop();
		enabled = false;	
	}
}
