/*
 * Native ad kinds; CustomTemplate, value 0, is the only one.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate = 0
	}
}
