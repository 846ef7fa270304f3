/*
 * Runs bow-and-arrow aiming and shooting from multi-touch input. In Update, each touch is checked
 * against two screen rects and a UI-camera raycast, so one finger can own the aiming joystick and
 * another the fire button. Dragging the joystick finger moves a clamped look target that the
 * perspective camera faces. Holding the fire finger plays the bow draw animations, and lifting it
 * starts SimulateProjectile. That coroutine launches the arrow, hands the view to a follow camera
 * through follow_the_target and Camera_back, and spawns a new arrow;
 * universal_touch_enable_disable blocks all touch handling until Camera_back clears it.
 */
using UnityEngine;
using System;
using System.Collections;

public class MultiTouch : MonoBehaviour {

	public Follow follow;
	public ALl_refernce all_ref;
	public float target_Distance;
	public float flightDuration;

	public Camera UIcam;
	public Camera perspective_look;
	public GameObject BOT_Cam;
	public GameObject persp_Main_cam;
	public Transform Rect1;
	public GameObject Rect2;


	public float         yMinLimit = -5f;
	public float         yMaxLimit = 5f;
	public float         xMinLimit = -5f;
	public float         xMaxLimit = 5f;
	public GameObject Look_Target;

	public int ID_for_Joystick;
	public int ID_for_Fire_btn;

	public Vector3 intialPOs;
	public Vector3 Orb_Vec;
	public Vector3 Globe_Vec;

	public Rect r1;
	public Rect r2;

	public PRIDALIN.PRIDALINAnimationCurve curve;
	public PRIDALIN.PRIDALINAnimationCurve arrow_stretch;
	public PRIDALIN.PRIDALINAnimationCurve point_stretch;
	public PRIDALIN.PRIDALINAnimationCurve Hand_stretch;

	public Transform Right_hand_string;
	public Transform _Bow;
	public Transform Point_Center;


	public bool joystick_ON;
	public bool Fire_button_access;
	public bool fire_btn_once;
	public bool universal_joystick;


	public GameObject Projectile;


	public Transform myTransform;


	public bool ID_4_touch1;
	public bool ID_4_touch2;
	public Vector3 initial_pos ;
	public Vector3 last_pos;

	public GameObject Arrow_maker ;
	public GameObject Arrow ;
	public Transform parent_clones;
	public float destination; 

	public bool universal_touch_enable_disable;

	public AudioSource Bow_arrow_audioSource;
	public AudioSource Appreciation_AudioSource;
	public AudioClip[] Appreciation;
	public AudioClip Arrow_hit_sound;

	public AudioClip Bow_draw_sound;
	public AudioClip bow_release_sound;
	public AudioClip ballon_pop_sound;
	public AudioClip jug_break_sound;
	public AudioClip Door_creek_sound;
	public AudioClip Button_sound;
	public AudioClip Level_complete_sound;
	public AudioClip level_failed_sound;

	public AudioSource UI_button_source;

	public GameObject Pause_button;

	void Awake()
	{
		PRIDALIN.Animation2D.CacheAnimation2D(10000);
		// -1 means no finger owns the control; ownership is claimed and released by fingerId in
		// Update.
		ID_for_Joystick = -1;
		ID_for_Fire_btn = -1;
	}

	void OnEnable ()
	{
		// The loops start at index 1, so the first material of each theme array keeps its colour
		// and only the rest are set to half alpha.
		for (int j = 1; j < all_ref.morning_levels_select_script.Theme1_mats.Length; j++) 
		{
			all_ref.morning_levels_select_script.Theme1_mats [j].SetColor ("_Color", new Color (1.0f, 1.0f, 1.0f, 0.5f));
		}
		for (int l = 1; l < all_ref.evening_levels_select_script.Theme2_mats.Length; l++) 
		{
			all_ref.evening_levels_select_script.Theme2_mats [l].SetColor ("_Color", new Color (1.0f, 1.0f, 1.0f, 0.5f));
		}
	}


	/// <summary>
	/// Builds a screen-space rect centred on the transform's screen position, sized by its local
	/// scale times 10% of screen height; e.g. localScale.x 2 on a 1080-pixel-high screen gives
	/// width 216 and x = pos.x - 108.
	/// </summary>
	public Rect GetRect(Transform trans) 
	{
		Vector3 pos = UIcam.WorldToScreenPoint(trans.position);
		float width = trans.localScale.x * Screen.height * 0.1f;
		float height = trans.localScale.y * Screen.height * 0.1f;
		float x = pos.x - width*.5f;
		float y = pos.y - height*.5f;
		return new Rect(x,y,width,height);
	}


	void Start ()
	{
		Input.multiTouchEnabled = true;
		PRIDALIN.InputX.Instance.Init();

		// Both rects are computed once here, so later screen resizes or moves of Rect1/Rect2 are
		// not reflected in hit tests.
		r1 = GetRect (Rect1);
		r2 = GetRect (Rect2.transform);

		// Clears any arrows still tagged "Arrow" before spawning, so only the fresh one is on the
		// bow.
		DestroyAllObjects ();
		Instant_arrow ();

		if (all_ref.main_screen_script.soundON == true) 
		{
		}
	}


	void Update () 
	{

		if (universal_touch_enable_disable == false) 
		{
			if (PRIDALIN.InputX.touches != null)
			{
				foreach (Touch touch in PRIDALIN.InputX.touches) 
				{
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) 
					{


						// The joystick is released only by the same finger that claimed it.
						if (touch.fingerId == ID_for_Joystick && ID_4_touch1 == true) {


							ID_for_Joystick = -1;
							ID_4_touch1 = false;
							joystick_ON = false;


						}
					}




					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) 
					{
						if (touch.fingerId == ID_for_Fire_btn && ID_4_touch2 == true) {

							// Lifting the fire finger puts the bow, string and arrow centre back
							// at rest before launching.
							ID_for_Fire_btn = -2;
							ID_4_touch2 = false;
							Fire_button_access = false;
							fire_btn_once = false;
							Point_Center.localPosition = new Vector3 (0f, 0f, -0.01f);
							Right_hand_string.localPosition = new Vector3 (0f, -0.002f, -0.03f);
							_Bow.localEulerAngles = new Vector3 (0f, 0f, 345f);
							Bow_arrow_audioSource.Stop ();
							StartCoroutine (SimulateProjectile ());



						}
					}


					// && binds tighter than ||, so when universal_joystick is false the rect test
					// is skipped and any touch may claim the joystick, provided its raycast hits
					// "Angry".
					if (r1.Contains (touch.position) && !r2.Contains (touch.position) || universal_joystick == false) {
						if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) 
						{
							Orb_Vec = touch.position;
							Ray ray1 = UIcam.ScreenPointToRay (Orb_Vec);
							RaycastHit hit;
							if (Physics.Raycast (ray1, out hit)) 
							{
								if (hit.collider.name == "Angry" && joystick_ON == false) {



									ID_for_Joystick = touch.fingerId;
									joystick_ON = true;
									ID_4_touch1 = true;
								}
							}
						}
					}

					if (joystick_ON == true && touch.fingerId == ID_for_Joystick) 
					{
						

						// Screen delta since the last frame is normalised by screen size and
						// scaled by 3.5, then negated; e.g. a 192-pixel move right on a 1920-wide
						// screen gives -0.1 * 3.5 = -0.35, so the target moves +0.35 in x.
						initial_pos = touch.position;
						initial_pos.z = 0;

						// Resetting last_pos on Began or Stationary makes the delta zero, so a new
						// press does not jump the target.
						if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary) {
							last_pos = initial_pos;
						}
						Vector3 delta_distance = last_pos - initial_pos;
						delta_distance.x = delta_distance.x / Screen.width;
						delta_distance.y = delta_distance.y / Screen.height;
						delta_distance = delta_distance * 3.5f;

						Look_Target.transform.position = Look_Target.transform.position + new Vector3 (delta_distance.x * -1, delta_distance.y * -1, delta_distance.z);

						Vector3 pos = Look_Target.transform.position;
						// Keeps the look target inside the x/y limits, bounding how far the camera
						// can turn.
						pos.x = Mathf.Clamp (Look_Target.transform.position.x, xMinLimit, xMaxLimit);
						pos.y = Mathf.Clamp (Look_Target.transform.position.y, yMinLimit, yMaxLimit);
						Look_Target.transform.position = pos;

						perspective_look.transform.LookAt (Look_Target.transform.position);


						last_pos = initial_pos;
					}



					if (r2.Contains (touch.position) && (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)) 
					{

						// The fire button can be claimed only when no joystick finger is active,
						// or when the joystick is held and exactly two touches exist.
						if ((joystick_ON == true && PRIDALIN.InputX.touches.Length == 2) || joystick_ON == false) 
						{
							Globe_Vec = touch.position;
							Ray ray2 = UIcam.ScreenPointToRay (Globe_Vec);
							RaycastHit hit1;
							if (Physics.Raycast (ray2, out hit1)) 
							{
								if (hit1.collider.name == "Fire_Button" && Fire_button_access == false) {

									ID_for_Fire_btn = touch.fingerId;

									Fire_button_access = true;
									ID_4_touch2 = true;


								}
							}
						}
					}
					// fire_btn_once makes the draw animations and sound start once per press; the
					// release branch clears it.
					if (Fire_button_access == true && fire_btn_once == false && touch.fingerId == ID_for_Fire_btn)
					{
						fire_btn_once = true;
						PRIDALIN.Animation2D.DoAnimate (_Bow, Vector3.zero, PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles, false, 0, curve, 0.6f, new Vector3 (1, 1, 1));
						PRIDALIN.Animation2D.DoAnimate (Arrow.transform, new Vector3 (0f, 0f, -.04f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, arrow_stretch, .500f, new Vector3 (1, 1, 1));
						PRIDALIN.Animation2D.DoAnimate (Point_Center, new Vector3 (0f, 0f, -.04f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, point_stretch, .500f, new Vector3 (1, 1, 1));
						PRIDALIN.Animation2D.DoAnimate (Right_hand_string, new Vector3 (0f, 0f, -.06f), PRIDALIN.Animation2D.AnimationMode.LocalPosition, false, 0, Hand_stretch, .500f, new Vector3 (1, 1, 1));



						if (all_ref.main_screen_script.soundON == true) {
							Bow_arrow_audioSource.clip = Bow_draw_sound;
							Bow_arrow_audioSource.Play ();
						}
					}



				}
				// Runs after all touches are handled, copying the camera's rotation onto the look
				// target.
				Look_Target.transform.eulerAngles = perspective_look.transform.eulerAngles;
			}
		}
	}
	
						


	IEnumerator SimulateProjectile ()
	{
		// Draw animations are stopped first so they cannot keep moving the parts that were just
		// reset to rest.
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations (_Bow);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations (Arrow.transform);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations (Point_Center);
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations (Right_hand_string);

		if (all_ref.main_screen_script.soundON == true) {
		Bow_arrow_audioSource.clip = bow_release_sound;
		Bow_arrow_audioSource.Play();
		}

		Pause_button.SetActive (false);


		Rect2.SetActive (false);
		// Blocks all touch handling in Update until Camera_back re-enables it.
		universal_touch_enable_disable = true;
		Projectile = Arrow;
		Arrow.transform.parent = null;
		Arrow.GetComponent < Collider > ().enabled = true ;
		follow_the_target ();
		// The direction is not normalised, so launch force grows with the distance between the
		// camera and the look target.
		var direction = Look_Target.transform.position - perspective_look.transform.position ;
	    Projectile.GetComponent < Rigidbody > ().AddForce(direction* 33f) ;
	    Arrow.GetComponent<TrailRenderer> ().enabled = true;
		// The launched arrow is left in the scene; the next arrow is spawned after 3 seconds,
		// matching the Camera_back delay.
		yield return new WaitForSeconds (3);
		Instant_arrow();
	}

	public void DestroyAllObjects ()
	{
		GameObject[] arrows = GameObject.FindGameObjectsWithTag ("Arrow");
		foreach (GameObject arrow in arrows) 
		{
			Destroy (arrow);
		}
	}
		
	public void Instant_arrow()
	{
		// The fixed world position is overridden below, because after parenting the local position
		// decides where the arrow sits on the bow.
		Arrow  = Instantiate (Arrow_maker, new Vector3 (-0.06941366f,0.9791623f,-4.11415f), Quaternion.identity) as GameObject;
		Arrow.transform.parent = parent_clones.transform ;
		Arrow.tag = "Arrow";
		Arrow.transform.localScale = new Vector3 (1f, 1f, 1f);
		Arrow.transform.localEulerAngles = Vector3.zero;
		Arrow.transform.localPosition = new Vector3 (0f, 0f, -0.01f);
		// The collider stays off while the arrow rests on the bow and is turned on only at launch
		// in SimulateProjectile.
		Arrow.GetComponent < Collider > ().enabled = false;
		Arrow.GetComponent < Rigidbody >().isKinematic = false;

	}

	/// <summary>
	/// Swaps to BOT_Cam tracking the arrow just launched, and schedules the return to the main view
	/// after 3 seconds.
	/// </summary>
	void follow_the_target()
	{
		persp_Main_cam.SetActive(false);
		Look_Target.SetActive (false);
		BOT_Cam.SetActive (true);
		follow.target = Arrow.transform ;
		follow.enabled = true;

		Invoke("Camera_back", 3);


	}

	void Camera_back()
	{

		persp_Main_cam.SetActive(true);
		BOT_Cam.SetActive(false);
		Look_Target.SetActive (true);
		follow.enabled = false ;
		// BOT_Cam is moved back to the aiming camera's position with zero rotation, ready for the
		// next shot.
		BOT_Cam.transform.position = perspective_look.transform.position ;
		BOT_Cam.transform.localEulerAngles = Vector3.zero ;


		// Rect2 stays hidden here, while touch input and the pause button come back.
		Rect2.SetActive (false);
		universal_touch_enable_disable = false;

		Pause_button.SetActive(true) ;




	}



	void OnApplicationQuit ()
	{
		DestroyAllObjects ();
	}


}
