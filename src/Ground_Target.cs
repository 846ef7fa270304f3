/*
 * Scores a standing ground target for 100 points when an arrow hits it. OnEnable re-arms the
 * target's collider and finds shared text objects by name. A hit starts dust, a floating "+100", a
 * random praise word with a matching voice clip and a wobble, and pins the arrow; after 0.2 s the
 * target tips over and drops. The hit increments the static counter_prop read by the level script
 * and turns off the target's own collider, so it scores only once per enable. The component
 * disables itself after 1 s.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Ground_Target : MonoBehaviour
{
    Transform MyTrans;
    public Score_n_timer_Script score_script;
    public string[] words = new string[] { "awesome","fantastic","great","marvellous","perfect","superb" };

    public PRIDALIN.PRIDALINAnimationCurve drop_dead_angle;
    public PRIDALIN.PRIDALINAnimationCurve drop_dead_position;

    public PRIDALIN.PRIDALINAnimationCurve curve;
    public ALl_refernce all_ref; 
    public TextMesh praise_the_lord;
    public TextMesh praise_the_lord_shdw;
    public Vector3 inital_pos_text_praise_the_lord;


    public ParticleSystem Dusty;
	
    public GameObject dusty_obj;

    public TextMesh hell_art_number;
    
    public PRIDALIN.PRIDALINAnimationCurve number_curve_pos;
    public PRIDALIN.PRIDALINAnimationCurve number_curve_scale;

  

    public static bool once_1_call_GT;
    void OnEnable()
    {
		PRIDALIN.Animation2D.CacheAnimation2D(50);
        MyTrans = transform;
		// A hit switches this collider off, so re-enabling the component here is what lets a reset
		// target be hit again.
		MyTrans.GetComponent<Collider>().enabled=true;
		PRIDALIN.Animation2D.CacheAnimation2D(100);
        dusty_obj = Dusty.gameObject;
        all_ref = GameObject.Find("All_Refernce_Scripts").GetComponent<ALl_refernce>();
        praise_the_lord = GameObject.Find("X_Praise_the_LORD").GetComponent<TextMesh>();
        praise_the_lord_shdw = GameObject.Find("X_Praise_the_LORD_shdw").GetComponent<TextMesh>();
        hell_art_number = GameObject.Find("Hell_art_number").GetComponent<TextMesh>();
        // Saved once per enable so come_and_go can put the praise text back after each hit.
        inital_pos_text_praise_the_lord = praise_the_lord.transform.localPosition;
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("Arrow"))
        {
            // The dust is placed 0.5 units further along z than the arrow.
            Dusty.transform.position = new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z + 0.5f);
            dusty_obj.SetActive(true);
            StartCoroutine(dust_waiter());
            Dusty.Play();

            StartCoroutine(Number_hell_art_cortn(col.transform.position));

            iTween.PunchRotation(gameObject, new Vector3(0f, 25f, 0f), 0.5f);
            if (all_ref.main_screen_script.soundON)
            {
                all_ref.MultiTouch.Bow_arrow_audioSource.clip = all_ref.MultiTouch.Arrow_hit_sound;
                all_ref.MultiTouch.Bow_arrow_audioSource.Play();
            }
            // i (0 to 5, because the integer upper bound is excluded) picks both the word and
            // Appreciation[i], so the spoken clip matches the shown word. words and Appreciation
            // each need at least six entries.
            int i = Random.Range(0, 6);
            praise_the_lord.text = words[i].TranslateIfAvailable();
            praise_the_lord_shdw.text = praise_the_lord.text;
            StartCoroutine(come_and_go());
            Animation2D.DoAnimate(praise_the_lord.transform, new Vector3(col.transform.position.x, col.transform.position.y + 0.5f, col.transform.position.z), Animation2D.AnimationMode.Position, false, 0f, curve, 0.5f, new Vector3(1f, 1f, 1f));
                if (all_ref.main_screen_script.soundON)
                {
                    all_ref.MultiTouch.Appreciation_AudioSource.clip = all_ref.MultiTouch.Appreciation[i];
                    all_ref.MultiTouch.Appreciation_AudioSource.Play();
                }
            all_ref.MultiTouch.Arrow.GetComponent<Collider>().enabled = false; 
            col.collider.enabled = false;
            col.rigidbody.isKinematic = true;
            col.transform.parent = MyTrans;
            StartCoroutine(delayed_animation());
            score_script.Addition_score(100);
            Score_n_timer_Script.counter_prop++;
            // With its own collider off, later arrows pass through and cannot add score or
            // counter_prop again.
            MyTrans.GetComponent<Collider>().enabled = false;

            Invoke("Close_stop", 1f);
        }
    }
    IEnumerator Number_hell_art_cortn(Vector3 temp)
    {
        hell_art_number.transform.position = temp;
        hell_art_number.text = "+100";
        Animation2D.DoAnimate(hell_art_number.transform, new Vector3(temp.x, temp.y + 1f, temp.z), Animation2D.AnimationMode.LocalPosition, false, 0f, number_curve_pos, 2f, new Vector3(1f, 1f, 1f));
        Animation2D.DoAnimate(hell_art_number.transform, new Vector3(0.015f, 0.015f, 0.015f), Animation2D.AnimationMode.LocalScale, false, 0f, number_curve_scale, 0.75f, new Vector3(1f, 1f, 1f));
        // Coroutines keep running after Close_stop disables this component at 1 s, so the number
        // still hides at 1.5 s.
        yield return new WaitForSeconds(1.5f);
        hell_art_number.transform.localScale = Vector3.zero;
    }
    IEnumerator come_and_go()
    {
        yield return new WaitForSeconds(1f);
        Animation2D.StopAndRemoveAllAnimations(praise_the_lord.transform);
        praise_the_lord.transform.localPosition = inital_pos_text_praise_the_lord;
    }

    IEnumerator delayed_animation()
    {
        yield return new WaitForSeconds(0.2f);
        // Animates toward -90 on local x rotation and a local y of -1, keeping the other axes as
        // they are read at this moment, after the 0.2 s delay.
        Animation2D.DoAnimate(MyTrans, new Vector3(-90f, MyTrans.localEulerAngles.y, MyTrans.localEulerAngles.z), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, drop_dead_angle, 0.5f, new Vector3(1f, 1f, 1f));
        Animation2D.DoAnimate(MyTrans, new Vector3(MyTrans.localPosition.x, -1f, MyTrans.localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, drop_dead_position, 0.5f, new Vector3(1f, 1f, 1f));
    }
    IEnumerator dust_waiter()
    {
        yield return new WaitForSeconds(1f);
        Dusty.Stop();
        dusty_obj.SetActive(false);
    }

    void Close_stop()
    {
        Animation2D.StopAndRemoveAllAnimations(praise_the_lord.transform);
        this.enabled=false;
    }
}
