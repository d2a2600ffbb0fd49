/*
 * Checks ShopScript's health-kit purchases against the saved TotalCoins and TotalHealthKit, and
 * which toast panel each outcome shows. StartShop builds the menus and runs one frame, and only
 * then sets the coin balance for the test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    static ShopScript StartShop(int coins)
    {
        Play.Fresh();
        GameScene.Menus();
        Host.Frame();
        PlayerPrefs.SetInt("TotalCoins", coins);
        return Host.Objects.Single(o => o.name == "Shop").GetComponent<ShopScript>();
    }

    [Fact]
    public void OneKitFor500CoinsShowsTheSuccessToastFor2Seconds()
    {
        var shop = StartShop(700);
        shop.Get1Button();

        // 700 - 500 = 200 coins, with one kit gained.
        Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalHealthKit"));
        Assert.True(shop.SuccessToastPanelUI.activeSelf);
        Assert.False(shop.ToastPanelUI.activeSelf);
        Host.Run(2.1f);
        Assert.False(shop.SuccessToastPanelUI.activeSelf);
    }

    [Fact]
    public void BuyWithoutEnoughCoinsChangesNothingAndShowsOnlyTheNotEnoughToast()
    {
        var shop = StartShop(9000);
        shop.Get25Button();
        Assert.True(shop.SuccessToastPanelUI.activeSelf);
        shop.Get5Button();

        // Buying 25 kits used up all 9000 coins, so Get5Button finds none left. It is expected to
        // leave both counts unchanged and replace the success toast with the not-enough toast.
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(25, PlayerPrefs.GetInt("TotalHealthKit"));
        Assert.True(shop.ToastPanelUI.activeSelf);
        Assert.False(shop.SuccessToastPanelUI.activeSelf);
    }
}
