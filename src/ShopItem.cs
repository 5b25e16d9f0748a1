using UnityEngine;

/// <summary>
/// An item sold in the shop: Apply puts its effect in force, OnNewBuy runs when it is bought.
/// </summary>
public abstract class ShopItem : MonoBehaviour
{
    public abstract void Apply();

    public abstract void OnNewBuy();
}
