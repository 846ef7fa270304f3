/*
 * Drives the More button from the promotion singleton. Start reloads scene 0 if no
 * PRIDALINPromotion exists, and otherwise hands it the button renderer. OnEnable hides the button,
 * shows it when CanShowMoreBtn allows, and subscribes to the texture-loaded event; OnDisable
 * removes that subscription so a disabled object is not called back.
 */
using UnityEngine;
using PRIDALIN.Promotion;
public class WebserviceDemo : MonoBehaviour {

	public Renderer moreBtnRenderr;
	public GameObject MoreBtn;
	// Use this for initialization
	void Start () {
		if(!PRIDALIN.Promotion.PRIDALINPromotion.Instance)
		{
			Application.LoadLevel(0);
			return;
		}
		PRIDALINPromotion.Instance.SetMoreBtnRenderer(moreBtnRenderr);
	}
	
	void OnEnable()
	{
		MoreBtn.SetActive(false);
		if(PRIDALINPromotion.Instance) {
			ShowMoreBtn();
			PRIDALINPromotion.Instance.onLoadedMoreButtonTextures += ShowMoreBtn;
		}
	}
	
	void OnDisable()
	{
		if(PRIDALINPromotion.Instance)
			
		{
			
			PRIDALINPromotion.Instance.onLoadedMoreButtonTextures -= ShowMoreBtn;
			
		}
	}
	
	void ShowMoreBtn()
	{
		if(PRIDALINPromotion.Instance.CanShowMoreBtn())
			MoreBtn.SetActive(true);
	}
}
