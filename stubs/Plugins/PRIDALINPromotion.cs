// Stand-in for the client of PRIDALIN's cross-promotion server (PRIDALIN.Promotion.PRIDALINPromotion,
// with AlertData and PRIDALINPromotionElement). No server is reached: the host delivers what the
// server would send through ReceiveAlert and ReceiveMoreButtonTextures.
using UnityEngine;

namespace PRIDALIN
{
	namespace Promotion
	{
		// what the server sends for a start alert (the fields PRIDALINStartAlert reads)
		[System.Serializable]
		public class AlertData {
			public string url, gameName, buttonNoText, buttonYesText, backGroundMessage;
			public Color headerTextColor, buttonTextColor, headerColor, buttonColor, backGroundColor, backGroundTextColor;
		}

		public class PRIDALINPromotionElement {
		}

		public class PRIDALINPromotion : MonoBehaviour {
			public static PRIDALINPromotion Instance;

			public event System.Action onLoadedMoreButtonTextures;

			bool gameStarted;
			bool inputDisabled = true;
			bool moreTexturesLoaded;
			AlertData pendingAlert;

			public bool IsPromotionalInputDisabled
			{
				get { return inputDisabled; }
			}

			void Awake()
			{
				Instance = this;
			}

			// the game has started: an alert that already arrived is shown now
			public void AtGameStart()
			{
				gameStarted = true;
				if (pendingAlert != null)
					ShowAlert();
			}

			// the server sent a start alert
			public void ReceiveAlert(AlertData alertData)
			{
				pendingAlert = alertData;
				if (gameStarted)
					ShowAlert();
			}

			// the server sent the More button's textures
			public void ReceiveMoreButtonTextures()
			{
				moreTexturesLoaded = true;
				if (onLoadedMoreButtonTextures != null)
					onLoadedMoreButtonTextures();
			}

			void ShowAlert()
			{
				AlertData alertData = pendingAlert;
				pendingAlert = null;
				PRIDALINStartAlert.Instance.Show(alertData);
			}

			public void EnablePromotionalInteraction(Camera cam)
			{
				inputDisabled = false;
			}

			public void DisablePromotionInteraction()
			{
				inputDisabled = true;
			}

			public void SetMoreBtnRenderer(Renderer renderer)
			{
			}

			public bool CanShowMoreBtn()
			{
				return moreTexturesLoaded;
			}
		}
	}
}
