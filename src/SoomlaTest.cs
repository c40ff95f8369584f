using UnityEngine;
using Soomla.Store;

/// <summary>
/// The store's items; a purchase of the remove-ads item reaches the main menu.
/// </summary>
public class SoomlaTest
{
    public static VirtualGood[] goods = { new VirtualGood("remove_ads") };

    static SoomlaTest()
    {
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
    }

    static void OnMarketPurchase(string itemId)
    {
        if (itemId == goods[0].ItemId)
        {
            Object.FindObjectOfType<UIMainMenu>().remove_ads();
        }
    }
}
