/*
 * Sells health kits for coins stored in PlayerPrefs. Each GetNButton handler reads TotalCoins; if
 * the balance covers the price, it adds N to TotalHealthKit, subtracts the price and shows the
 * success panel, and otherwise it shows the not-enough-coins panel. Each branch first hides the
 * other panel, so the two panels are not left showing together. A coroutine hides the shown panel
 * again after 2 seconds, and the bool fields record which panel is up so the handlers know which
 * one to hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ShopScript : MonoBehaviour
{


    /// <summary>
    /// Records whether ToastPanelUI, the not-enough-coins panel, is showing. A failed purchase sets
    /// it true, and it goes false whenever that panel is hidden.
    /// </summary>
    public bool ToastPanelActive;
    public GameObject ToastPanelUI;
    public bool SuccessToastPanelActive;
    public GameObject SuccessToastPanelUI;
    public int TotalMoney;
    public void WorkOnShopCanvasActivate()
    {

    }

    /// <summary>
    /// The failed-purchase branches start this by its string name, so renaming the method breaks
    /// those StartCoroutine calls without a compile error. It hides the panel 2 seconds after it
    /// was shown.
    /// </summary>
    IEnumerator NotEnoughCoinToast()
    {
        yield return new WaitForSeconds(2.0f);

        ToastPanelActive = false;
        ToastPanelUI.SetActive(false);
    }
    /// <summary>
    /// Also started by name, from the success branches, and hides the success panel after 2
    /// seconds.
    /// </summary>
    IEnumerator SuccessfullGetCoinToast()
    {
        yield return new WaitForSeconds(2.0f);

        SuccessToastPanelActive = false;
        SuccessToastPanelUI.SetActive(false);
    }

    /// <summary>
    /// Buys one kit for 500 coins. With 700 coins and 3 kits, TotalCoins becomes 200 and
    /// TotalHealthKit becomes 4. With 499 coins nothing is written and the failure panel shows.
    /// </summary>
    public void Get1Button()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a player with no saved balance gets
        // the failure branch.
        int coins = PlayerPrefs.GetInt("TotalCoins");

        // The test is inclusive: exactly 500 coins buys the kit and leaves 0, so this branch never
        // drives the balance below zero.
        if (coins >= 500)
        {
            int kits = PlayerPrefs.GetInt("TotalHealthKit");
            PlayerPrefs.SetInt("TotalHealthKit", kits + 1);
            PlayerPrefs.SetInt("TotalCoins", coins - 500);
            // Hides a failure toast left over from an earlier click, so only the success toast is
            // visible.
            if (ToastPanelActive)
            {
                ToastPanelActive = false;
                ToastPanelUI.SetActive(false);
            }
            SuccessToastPanelActive = true;
            SuccessToastPanelUI.SetActive(true);
            StartCoroutine("SuccessfullGetCoinToast");
        }
        else
        {
            // Hides a success toast left over from an earlier purchase before the failure toast
            // appears.
            if (SuccessToastPanelActive)
            {
                SuccessToastPanelActive = false;
                SuccessToastPanelUI.SetActive(false);
            }
            ToastPanelActive = true;
            ToastPanelUI.SetActive(true);
            StartCoroutine("NotEnoughCoinToast");
        }
    }

    /// <summary>
    /// Five kits for 2000 coins, or 400 per kit instead of 500. The steps match Get1Button; only
    /// the count and the price differ.
    /// </summary>
    public void Get5Button()
    {
        int coins = PlayerPrefs.GetInt("TotalCoins");
        if (coins >= 2000)
        {
            int kits = PlayerPrefs.GetInt("TotalHealthKit");
            PlayerPrefs.SetInt("TotalHealthKit", kits + 5);
            PlayerPrefs.SetInt("TotalCoins", coins - 2000);
            if (ToastPanelActive)
            {
                ToastPanelActive = false;
                ToastPanelUI.SetActive(false);
            }
            SuccessToastPanelActive = true;
            SuccessToastPanelUI.SetActive(true);
            StartCoroutine("SuccessfullGetCoinToast");
        }
        else
        {
            if (SuccessToastPanelActive)
            {
                SuccessToastPanelActive = false;
                SuccessToastPanelUI.SetActive(false);
            }
            ToastPanelActive = true;
            ToastPanelUI.SetActive(true);
            StartCoroutine("NotEnoughCoinToast");
        }
    }
    /// <summary>
    /// 25 kits for 9000 coins, or 360 per kit.
    /// </summary>
    public void Get25Button()
    {
        int coins = PlayerPrefs.GetInt("TotalCoins");
        if (coins >= 9000)
        {
            int kits = PlayerPrefs.GetInt("TotalHealthKit");
            PlayerPrefs.SetInt("TotalHealthKit", kits + 25);
            PlayerPrefs.SetInt("TotalCoins", coins - 9000);
            if (ToastPanelActive)
            {
                ToastPanelActive = false;
                ToastPanelUI.SetActive(false);
            }
            SuccessToastPanelActive = true;
            SuccessToastPanelUI.SetActive(true);
            StartCoroutine("SuccessfullGetCoinToast");
        }
        else
        {
            if (SuccessToastPanelActive)
            {
                SuccessToastPanelActive = false;
                SuccessToastPanelUI.SetActive(false);
            }
            ToastPanelActive = true;
            ToastPanelUI.SetActive(true);
            StartCoroutine("NotEnoughCoinToast");
        }
    }
    /// <summary>
    /// 50 kits for 15000 coins, or 300 per kit.
    /// </summary>
    public void Get50Button()
    {
        int coins = PlayerPrefs.GetInt("TotalCoins");
        if (coins >= 15000)
        {
            int kits = PlayerPrefs.GetInt("TotalHealthKit");
            PlayerPrefs.SetInt("TotalHealthKit", kits + 50);
            PlayerPrefs.SetInt("TotalCoins", coins - 15000);
            if (ToastPanelActive)
            {
                ToastPanelActive = false;
                ToastPanelUI.SetActive(false);
            }
            SuccessToastPanelActive = true;
            SuccessToastPanelUI.SetActive(true);
            StartCoroutine("SuccessfullGetCoinToast");
        }
        else
        {
            if (SuccessToastPanelActive)
            {
                SuccessToastPanelActive = false;
                SuccessToastPanelUI.SetActive(false);
            }
            ToastPanelActive = true;
            ToastPanelUI.SetActive(true);
            StartCoroutine("NotEnoughCoinToast");
        }
    }
    /// <summary>
    /// 100 kits for 25000 coins, or 250 per kit. For example, 30000 coins leaves 5000 and adds 100
    /// kits.
    /// </summary>
    public void Get100Button()
    {
        int coins = PlayerPrefs.GetInt("TotalCoins");
        if (coins >= 25000)
        {
            int kits = PlayerPrefs.GetInt("TotalHealthKit");
            PlayerPrefs.SetInt("TotalHealthKit", kits + 100);
            PlayerPrefs.SetInt("TotalCoins", coins - 25000);
            if (ToastPanelActive)
            {
                ToastPanelActive = false;
                ToastPanelUI.SetActive(false);
            }
            SuccessToastPanelActive = true;
            SuccessToastPanelUI.SetActive(true);
            StartCoroutine("SuccessfullGetCoinToast");
        }
        else
        {
            if (SuccessToastPanelActive)
            {
                SuccessToastPanelActive = false;
                SuccessToastPanelUI.SetActive(false);
            }
            ToastPanelActive = true;
            ToastPanelUI.SetActive(true);
            StartCoroutine("NotEnoughCoinToast");
        }
    }

}
