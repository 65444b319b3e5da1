using Soomla;
using Soomla.Store;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using velsazo.iap;

public class IABHelper : MonoBehaviour {
    void Start() {
        // Only the remove-ads item changes state: a purchase turns ads off and a refund turns them
        // back on; every other item id is ignored.
        SoomlaStore.Initialize(new MyStoreAssets());
        StoreEvents.OnItemPurchased += OnItemPurchased;
        StoreEvents.OnMarketRefund += OnMarketRefund;
    }

    static Dictionary<string, int> products;
    static Dictionary<string, int> invProducts;
    void Update() {

    }

    public void StartIabService()
    {
        SoomlaStore.StartIabServiceInBg();
    }

    public void StopIabService()
    {
        SoomlaStore.StopIabServiceInBg();
    }
    public void BuyItem(string pProductId)
    {
        StoreInventory.BuyItem(pProductId);
    }

    public void RemoveAds()
    {
        SoomlaStore.BuyMarketItem("com.velsazo.fireball.removeads", "REMOVE_ADS");
    }

    public void RestorePurchase()
    {
        SoomlaStore.RestoreTransactions();
    }

    /// <summary>
    /// Runs for every purchase. The item must still pass CanAfford before its id is checked.
    /// </summary>
    private void OnItemPurchased(PurchasableVirtualItem pvi, string message)
    {
        if (pvi.CanAfford())
        {
            switch (pvi.ItemId)
            {
                case "com.velsazo.fireball.removeads":
                    {
                        VelsazoLib.Instance.SetHasAdmob(false);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Uses the same CanAfford check and item id as the purchase handler; a refund turns ads back on.
    /// </summary>
    public void OnMarketRefund(PurchasableVirtualItem pvi)
    {
        if (pvi.CanAfford())
        {
            switch (pvi.ItemId)
            {
                case "com.velsazo.fireball.removeads":
                    {
                        VelsazoLib.Instance.SetHasAdmob(true);
                    }
                    break;
            }
        }
    }
}
