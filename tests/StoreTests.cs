/*
 * Checks Purchaser's coin packs, whose purchases fail as declined unless
 * UnityPurchasing.approvePurchases is set. StartStore puts a Purchaser on its own object and runs
 * one frame before any purchase.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
    static Purchaser StartStore()
    {
        Play.Fresh();
        var store = new GameObject("Store").AddComponent<Purchaser>();
        Host.Frame();
        return store;
    }

    [Fact]
    public void EveryCoinPackIsOfferedAndAnUnpaidPurchaseFailsWithoutCoins()
    {
        var store = StartStore();
        var packs = new Action[] { store.BuyCoinPack1, store.BuyCoinPack2, store.BuyCoinPack3, store.BuyCoinPack4, store.BuyCoinPack5 };
        var ids = new[] { "buy10000coins", "buy25000coins", "buy60000coins", "buy150000coins", "buy500000coins" };

        for (int i = 0; i < packs.Length; i++)
        {
            // Each pack button is expected to log the declined failure with its own product id,
            // and none of them adds coins.
            Assert.Contains($"OnPurchaseFailed: FAIL. Product: '{ids[i]}', PurchaseFailureReason: PaymentDeclined", Play.Logged(packs[i]));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void ApprovedPacksAddCoinsUnknownIdsAreNotBoughtAndThisPlatformCannotRestore()
    {
        var store = StartStore();
        // The flag is static and shared by every test, so the finally block resets it even when an
        // assert fails.
        UnityPurchasing.approvePurchases = true;
        try
        {
            store.BuyCoinPack3();
            Assert.Equal(60000, PlayerPrefs.GetInt("TotalCoins"));
            // BuyConsumable's product id is not one of the added packs, so it is expected to log
            // and leave the coins at 60000.
            Assert.Contains("Not purchasing product, either is not found", Play.Logged(store.BuyConsumable));
            Assert.Equal(60000, PlayerPrefs.GetInt("TotalCoins"));
        }
        finally
        {
            UnityPurchasing.approvePurchases = false;
        }
        // The platform reported here is LinuxPlayer, so the restore is expected to be refused with
        // that name in the log.
        Assert.Contains("Not supported on this platform. Current = LinuxPlayer", Play.Logged(store.RestorePurchases));
    }
}
