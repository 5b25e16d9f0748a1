/*
 * A shop item that, when applied, sets the game's credit multiplier. On a new purchase it logs a
 * purchase event through FacebookController for factors 2 and 3 only.
 */
using UnityEngine;

public class CreditMultiplier : ShopItem
{
    [Tooltip("The factor to increase the value of collected credits by")]
    public float creditMultiplier = 2f;

    public override void Apply()
    {
        GameManager.SetCreditMultiplier(creditMultiplier);
    }

	public override void OnNewBuy(){
		if (creditMultiplier == 2) {
			FacebookController.LogBuyGoldsX2 ();
		}
		if (creditMultiplier == 3) {
			FacebookController.LogBuyGoldsX3 ();
		}
	}
}
