/*
 * Handles leaving the shop screen through Action_Back, which returns to the theme selection screen
 * or the play button screen depending on a flag on the theme selection script. It plays the button
 * sound if sound is on, swaps the active screens, moves the UI camera, and passes enablement from
 * this script to the destination script.
 */
using UnityEngine;

public class Shop_Screen : MonoBehaviour {

	public ALl_refernce all_ref;
	public Camera UIcam;

	public GameObject ad_button;
	public GameObject theme_button;

	public TextMesh price_ad;
	public TextMesh price_theme;

	public TextMesh purchased_ad;
	public TextMesh purchased_theme;

	public GameObject lock_button;

	public Collider theme_collider;

	void OnEnable ()
	{

	}


	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void Action_Back ()
	{
		if (all_ref.main_screen_script.soundON == true) 
		{
		all_ref.MultiTouch.UI_button_source.Play();
		}

		if (all_ref.theme_selection_script.lock_bool_back == true) 
		{

			System.GC.Collect ();
			all_ref.main_screen_script.theme_selection_screen.SetActive (true);
			all_ref.main_screen_script.shop_screen.SetActive (false);
			// The camera x positions (-200 here, -50 below) choose which screen the UI camera
			// frames.
			UIcam.transform.position = new Vector3 (-200, 1f, -5);
			// The flag is reset here, so this one back press consumes it.
			all_ref.theme_selection_script.lock_bool_back = false;
			all_ref.theme_selection_script.enabled = true;
			all_ref.Shop_script.enabled = false;

		} 
		else 
		{
			UIcam.transform.position = new Vector3 (-50, 1f, -5);
			System.GC.Collect ();
			all_ref.main_screen_script.itself_play_button_screen.SetActive (true);
			all_ref.main_screen_script.shop_screen.SetActive (false);
			all_ref.main_screen_script.enabled = true;
			all_ref.Shop_script.enabled = false;
		}
	}





}
