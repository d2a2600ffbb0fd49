using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
    static Purchaser StartStore()
    {
        Host.Reset();
        var store = new GameObject("Store").AddComponent<Purchaser>();
        Host.Frame();
        return store;
    }

    // What the scripts print through Debug.Log while the action runs.
    internal static string Logged(Action action)
    {
        var was = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(was); }
        return log.ToString();
    }

    [Fact]
    public void EveryCoinPackIsOfferedAndAnUnpaidPurchaseFailsWithoutCoins()
    {
        var store = StartStore();
        var packs = new Action[] { store.BuyCoinPack1, store.BuyCoinPack2, store.BuyCoinPack3, store.BuyCoinPack4, store.BuyCoinPack5 };
        var ids = new[] { "buy10000coins", "buy25000coins", "buy60000coins", "buy150000coins", "buy500000coins" };

        for (int i = 0; i < packs.Length; i++)
        {
            Assert.Contains($"OnPurchaseFailed: FAIL. Product: '{ids[i]}', PurchaseFailureReason: PaymentDeclined", Logged(packs[i]));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void ApprovedPacksAddCoinsUnknownIdsAreNotBoughtAndThisPlatformCannotRestore()
    {
        var store = StartStore();
        UnityPurchasing.approvePurchases = true;
        try
        {
            store.BuyCoinPack3();
            Assert.Equal(60000, PlayerPrefs.GetInt("TotalCoins"));
            Assert.Contains("Not purchasing product, either is not found", Logged(store.BuyConsumable));
            Assert.Equal(60000, PlayerPrefs.GetInt("TotalCoins"));
        }
        finally
        {
            UnityPurchasing.approvePurchases = false;
        }
        Assert.Contains("Not supported on this platform. Current = LinuxPlayer", Logged(store.RestorePurchases));
    }
}
