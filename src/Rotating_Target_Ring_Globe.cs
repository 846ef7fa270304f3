/*
 * Handles an arrow hit on a ring globe. It plays the hit sound, floats a "+500" at the hit point,
 * freezes and parents the arrow, and restarts the globe particle effect there. It then plays a
 * random appreciation clip, adds 500 to the score, bumps the static prop counter and hides the
 * target at once. Two Invoke calls clean up later: Close_stop at 1.0 s stops the particles, hides
 * the number and disables the script, and Number_hell_art_cortn at 1.5 s zeroes the number's scale
 * again.
 */
using UnityEngine;
using PRIDALIN;
 
public class Rotating_Target_Ring_Globe : MonoBehaviour {

	GameObject MyObj;								
	public GameObject particl_system_active;
	public ParticleSystem Ring_Globe;
	public Score_n_timer_Script score_script;
	public ALl_refernce all_ref;
	public Vector3 intial_particle_pos;
	public PRIDALINAnimationCurve curve;
	public Vector3 inital_pos_text_praise_the_lord;
	
	public TextMesh hell_art_number;
	public PRIDALINAnimationCurve number_curve_pos;
	public PRIDALINAnimationCurve number_curve_scale;
	
	void OnEnable()
	{
		MyObj = gameObject;	
		all_ref = GameObject.Find ("All_Refernce_Scripts").GetComponent<ALl_refernce>();
		particl_system_active = Ring_Globe.gameObject;
		
		hell_art_number = GameObject.Find("Hell_art_number").GetComponent<TextMesh>();
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.CompareTag("Arrow"))
		{
			if(all_ref.main_screen_script.soundON)
			{
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Arrow_hit_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play();
			}
			// The number is placed at the hit point, then animated 1 unit up and toward a scale of
			// 0.015.
			hell_art_number.transform.position = col.transform.position;
			hell_art_number.text = "+500";
			Animation2D.DoAnimate(hell_art_number.transform,new Vector3(col.transform.position.x
															,col.transform.position.y + 1
															,col.transform.position.z)
						,Animation2D.AnimationMode.LocalPosition
						,false, 0, number_curve_pos, 2.0f, new Vector3(1,1,1));
			Animation2D.DoAnimate(hell_art_number.transform,new Vector3(0.015f
															,0.015f
															,0.015f)
						,Animation2D.AnimationMode.LocalScale
						,false, 0, number_curve_scale, 0.75f, new Vector3(1,1,1));
			
			Invoke("Number_hell_art_cortn",1.5f);
			
			all_ref.MultiTouch.Arrow.GetComponent<Collider>().enabled = false;
			col.collider.enabled = false;
			col.rigidbody.isKinematic = true;
			col.transform.parent = MyObj.transform;
			// Stopping first lets Play start the effect fresh at the new position.
			Ring_Globe.Stop();
			Ring_Globe.transform.position = col.transform.position;			
			particl_system_active.SetActive(true);
			Ring_Globe.Play();
			
			// Here the random index only picks an appreciation clip; no praise text is shown.
			int aa = Random.Range(0,6);
			if(all_ref.main_screen_script.soundON)
			{
				all_ref.MultiTouch.Appreciation_AudioSource.clip = all_ref.MultiTouch.Appreciation[aa];
				all_ref.MultiTouch.Appreciation_AudioSource.Play();
			}
			
			score_script.Addition_score(500);
			Score_n_timer_Script.counter_prop++;
			Invoke("Close_stop",1.0f);	
			// Deactivating the target also deactivates the arrow just parented to it.
			MyObj.SetActive(false);			
		}
	}
	
	void Number_hell_art_cortn()
	{
		hell_art_number.transform.localScale = Vector3.zero;		
	}
	
	void Close_stop()
	{
		Ring_Globe.Stop();	
		particl_system_active.SetActive(false);
		hell_art_number.transform.localScale = Vector3.zero;
		
		enabled = false;	
	}
}
