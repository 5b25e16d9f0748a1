using System;

namespace Root
{
	/// <summary>
	/// AdMob ids for each platform, read from Resources/AdsConfig.json.
	/// </summary>
	[Serializable]
	public class AdsConfig
	{
		public string AndroidAppId;
		public string IosAppId;
		public string AndroidBannerID;
		public string IosBannerID;
		public string[] AndroidInterstitialID;
		public string[] IosInterstitialID;
	}
}
