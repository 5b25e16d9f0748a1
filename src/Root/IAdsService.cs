/*
 * The ad module's calls: Init takes AdsConfig, banners show, hide and refresh, and full-screen ads
 * load with optional callbacks, then show.
 */
using System;

namespace Root
{
	public interface IAdsService
	{
		void Init(AdsConfig adsConfig);

		void LoadAndShowBannerBot();

		void LoadAndShowBannerTop();

		void ShowBanner(bool isRefreshBanner = false);

		void HideBanner();

		void RefreshBanner();

		void LoadFullAds(Action loadedCallback = null, Action closeCallback = null);

		void ShowFullAds();
	}
}
