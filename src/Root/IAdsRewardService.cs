/*
 * Reward ad contract with setup, an availability check, and showing an ad with optional reward and
 * no-reward callbacks.
 */
using System;

namespace Root
{
	public interface IAdsRewardService
	{
		void Init();

		void ShowAds(Action rewardCallback = null, Action notRewardCallback = null);

		bool IsAdsAvailable();
	}
}
