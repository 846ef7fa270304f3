// Stand-in for PRIDALIN's ad service (PRIDALIN.Ads.PRIDALINAdmanager).
// It prints what it was asked and shows no ad.
using UnityEngine;

namespace PRIDALIN
{
	namespace Ads
	{
		public class PRIDALINAdmanager : PRIDALINSingleton<PRIDALINAdmanager> {
			public void ShowAds(bool show)
			{
				Debug.Log("Ads: ShowAds " + show);
			}

			public void ShowBannerAd()
			{
				Debug.Log("Ads: ShowBannerAd");
			}
		}
	}
}
