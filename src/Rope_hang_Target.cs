/*
 * Makes a hanging target react to an arrow hit. The arrow is frozen and parented to the target,
 * and a dust puff, a floating "+250" and a random praise word with its matching appreciation clip
 * appear at the hit point. After 0.2 s the target swings to 90 degrees about X. The hit adds 250
 * to the score and bumps the static prop counter. It also disables the target's collider so only
 * one hit counts, and one second later disables this component; re-enabling the component runs
 * OnEnable, which turns the collider back on and re-caches the scene objects.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Rope_hang_Target : MonoBehaviour {

	Transform MyTrans;								

	public PRIDALINAnimationCurve drop_dead_angle;
	public Score_n_timer_Script score_script;
	public ALl_refernce all_ref;
	
	public TextMesh praise_the_lord;
	public TextMesh praise_the_lord_shdw;
	public PRIDALINAnimationCurve curve;
	public Vector3 inital_pos_text_praise_the_lord;
	
	public ParticleSystem Dusty;
	public GameObject dusty_obj;
	
	public TextMesh hell_art_number;
	public PRIDALINAnimationCurve number_curve_pos;
	public PRIDALINAnimationCurve number_curve_scale;
	
	/// <summary>
	/// Six entries, indexed by Random.Range(0,6), which yields 0 through 5; the same index picks
	/// the Appreciation clip, so that clip array needs at least six entries in the same order.
	/// </summary>
	public string[] words = new string[6] { "awesome", "fantastic", "great", "marvellous", "perfect", "superb" };
	
	void OnEnable()
	{
		MyTrans = transform;
		MyTrans.GetComponent<Collider>().enabled = true;

		Animation2D.CacheAnimation2D(100);
		// Requires scene objects named All_Refernce_Scripts, X_Praise_the_LORD,
		// X_Praise_the_LORD_shdw and Hell_art_number; if one is missing, Find returns null and the
		// chained GetComponent throws.
		all_ref = GameObject.Find ("All_Refernce_Scripts").GetComponent<ALl_refernce>();
		praise_the_lord = GameObject.Find("X_Praise_the_LORD").GetComponent<TextMesh>();
		praise_the_lord_shdw = GameObject.Find("X_Praise_the_LORD_shdw").GetComponent<TextMesh>();
		dusty_obj = Dusty.gameObject;
		// Cached here so come_and_go can put the praise text back after each hit.
		inital_pos_text_praise_the_lord = praise_the_lord.transform.localPosition;
		
		hell_art_number = GameObject.Find("Hell_art_number").GetComponent<TextMesh>();
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.CompareTag("Arrow"))
		{				
			// Parenting plus the kinematic switch below makes the arrow stick and follow the
			// target as it swings.
			col.transform.parent = MyTrans;				                
			all_ref.MultiTouch.Arrow.GetComponent<Collider>().enabled = false;
			col.collider.enabled = false;
			if(all_ref.main_screen_script.soundON)
			{
				all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Arrow_hit_sound;
				all_ref.MultiTouch.Bow_arrow_audioSource.Play();
			}
			
			StartCoroutine(Number_hell_art_cortn(col.transform.position));
			
			col.rigidbody.isKinematic = true;
			
			Dusty.transform.position = new Vector3(col.transform.position.x
								,col.transform.position.y
								,col.transform.position.z + 0.5f);
			
			dusty_obj.SetActive(true);
			StartCoroutine(dust_waiter());			
			Dusty.Play();
			
			int aa = Random.Range(0,6);
			
			praise_the_lord.text = words[aa].TranslateIfAvailable();
			// The shadow copies the already translated text instead of translating it again.
			praise_the_lord_shdw.text = praise_the_lord.text;
			StartCoroutine(come_and_go());
			
			Animation2D.DoAnimate(praise_the_lord.transform,new Vector3(col.transform.position.x
																,col.transform.position.y + 0.5f
																,col.transform.position.z)
						,Animation2D.AnimationMode.Position, false, 0, curve, 0.5f, new Vector3(1,1,1));
			
			if(all_ref.main_screen_script.soundON)
			{
				all_ref.MultiTouch.Appreciation_AudioSource.clip = all_ref.MultiTouch.Appreciation[aa];
				all_ref.MultiTouch.Appreciation_AudioSource.Play();
			}
			
			StartCoroutine(delayed_animation());
			
			score_script.Addition_score(250);
			Score_n_timer_Script.counter_prop++;
			MyTrans.GetComponent<Collider>().enabled = false;
			Invoke("Close_stop",1.0f);		
		}		
	}		
		
	IEnumerator Number_hell_art_cortn(Vector3 temp)
	{
		hell_art_number.transform.position = temp;
		hell_art_number.text = "+250";
		Animation2D.DoAnimate(hell_art_number.transform,new Vector3(temp.x
															,temp.y + 1
															,temp.z)
						,Animation2D.AnimationMode.LocalPosition
						,false, 0, number_curve_pos, 2.0f, new Vector3(1,1,1));
		Animation2D.DoAnimate(hell_art_number.transform,new Vector3(0.015f
															,0.015f
															,0.015f)
						,Animation2D.AnimationMode.LocalScale
						,false, 0, number_curve_scale, 0.75f, new Vector3(1,1,1));
		
		yield return new WaitForSeconds(1.5f);
		// Zero scale hides the number until the next hit scales it up again.
		hell_art_number.transform.localScale = Vector3.zero;	
	}
		
	IEnumerator come_and_go()
	{
		yield return new WaitForSeconds(1);
		
		Animation2D.StopAndRemoveAllAnimations(praise_the_lord.transform);
		praise_the_lord.transform.localPosition = inital_pos_text_praise_the_lord;
	}		
		
	IEnumerator delayed_animation()
	{
		yield return new WaitForSeconds(0.2f);
		
		Animation2D.StopAndRemoveAllAnimations(MyTrans);
		// Keeps the current Y and Z angles and drives only X, to 90; any running animation on the
		// target is cleared first.
		Animation2D.DoAnimate(MyTrans, new Vector3(90, MyTrans.localEulerAngles.y
												,MyTrans.localEulerAngles.z)
						,Animation2D.AnimationMode.LocalEulerAngles
						,false, 0
						,drop_dead_angle, 0.5f, new Vector3(1,1,1));
	}	
		
	IEnumerator dust_waiter()
	{
		yield return new WaitForSeconds(1.0f);
		Dusty.Stop();	
		dusty_obj.SetActive(false);
	}		

	void Close_stop()
	{
		enabled = false;	
	}
}
