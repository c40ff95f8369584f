// Stand-in for the Soomla store: no store is reached, and every item is unpaid. Only a test's own
// call to StoreInventory.MarkPaid makes an item paid; buying or restoring a paid item then raises
// StoreEvents.OnMarketPurchase. Only the members the game uses; not Soomla's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public class VirtualGood
    {
        public string ItemId;

        public VirtualGood(string itemId)
        {
            ItemId = itemId;
        }
    }

    public static class StoreEvents
    {
        public static event Action<string> OnMarketPurchase;

        internal static void Purchased(string itemId)
        {
            Debug.Log("Store: purchased " + itemId);
            OnMarketPurchase?.Invoke(itemId);
        }
    }

    public static class StoreInventory
    {
        static readonly HashSet<string> paid = new HashSet<string>();

        /// <summary>For tests only.</summary>
        public static void MarkPaid(string itemId)
        {
            paid.Add(itemId);
        }

        internal static IEnumerable<string> Paid
        {
            get { return paid; }
        }

        public static void BuyItem(string itemId)
        {
            if (paid.Contains(itemId))
            {
                StoreEvents.Purchased(itemId);
            }
            else
            {
                Debug.Log("Store: " + itemId + " not paid");
            }
        }
    }

    public static class SoomlaStore
    {
        public static void RestoreTransactions()
        {
            Debug.Log("Store: restoring");
            foreach (string itemId in StoreInventory.Paid)
            {
                StoreEvents.Purchased(itemId);
            }
        }
    }
}
