/// <summary>
/// What the player has bought, as the purchase service records it.
/// </summary>
public class GameData
{
    /// <summary>
    /// The Id of the "no ads" product in Resources/IapConfig.json.
    /// </summary>
    public const string NoAdsProductId = "noads";

    public static GameData Instance()
    {
        return Singleton<GameData>.Instance;
    }

    public bool GetIsBoughtNoAds()
    {
        return Singleton<ServicesManager>.Instance.iapService.IsProductPurchased(NoAdsProductId);
    }
}
