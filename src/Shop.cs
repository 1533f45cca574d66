using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using FreakData;

/// <summary>
/// Static entry points for real-money and in-game currency purchases.
/// </summary>
public class Shop
{
	/// <summary>
	/// Always reports success and touches no balance.
	/// </summary>
	public static bool BuyCredits(int amount,float price)
	{
        return true;
	}

    /// <summary>
    /// Shows the processing mask before handing off; the common DDService callbacks are expected to
    /// clear it.
    /// </summary>
    public static void doIapPurchase(PurchaseItem purchasableItem)
    {
        TalkingDataManager.Instance.OnPurchaseRequest(purchasableItem);
        Debug.Log("Item to buy: " + purchasableItem.Name);

        CommonSetloading();

        DoPurchaseItem(purchasableItem, DDService.OnCommonPurchaseSuccess, DDService.OnCommonPurchaseFailure);
    }

    /// <summary>
    /// Both this and doIapPurchase log a request to TalkingData, so a purchase through
    /// doIapPurchase is reported twice.
    /// </summary>
    static void DoPurchaseItem(PurchaseItem purchasableItem, Action<string> SuccessCallback, Action<string> FailedCallback)
    {
        TalkingDataManager.Instance.OnPurchaseRequest(purchasableItem);
        GameInfo.CurrentIapHandler.DoIapPurchase(purchasableItem, SuccessCallback, FailedCallback);
    }

    /// <summary>
    /// Equal balance counts as affordable; a credit type not listed returns false.
    /// </summary>
    public static bool CanAfford(Enums.CreditType creditType, int price)
    {
        bool result = false;
        switch (creditType)
        {
            case Enums.CreditType.Credits:
                if (PlayerProgression.Credits < price)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                break;

            case Enums.CreditType.PremiumCredits:
                if (PlayerProgression.PremiumCredits < price)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                break;
        }
        return result;
    }

    public static bool CanUpgrade(Vehicle currentVehicle)
    {
        if (currentVehicle != null && currentVehicle.Bought) // If the player owns the vehicle.
        {
            int minLevel;

            // Upgrade price follows the lowest of the four stat levels, so the weakest stat sets
            // the cost.
            minLevel = new List<int>() { currentVehicle.TopSpeedUpgrades, currentVehicle.SpinUpgrades, currentVehicle.SuspensionUpgrades, currentVehicle.TireUpgrades }.Min();

            if (minLevel < 6) // If has any properties have not reach level 6 yet.
            {
                KeyValuePair<Enums.CreditType, float> upgradePrice = currentVehicle.GetPriceForLevel(minLevel);
                // The float price is truncated to int before the balance check.
                return Shop.CanAfford(upgradePrice.Key, (int)upgradePrice.Value);
            }
        }

        return false;
    }

    /// <summary>
    /// Credit type chooses the coin or gem path; any other type does nothing and calls neither
    /// callback.
    /// </summary>
    public static void PurchaseItem(Enums.CreditType creditType, int price, string item, Action successCallback, Action<int> failCallback)
    {
        switch (creditType)
        {
            case Enums.CreditType.Credits:
                GameInfo.CurrentIapHandler.DoCoinPurchase(price, item, successCallback, failCallback);
                break;

            case Enums.CreditType.PremiumCredits:
                GameInfo.CurrentIapHandler.DoGemPurchase(price, item, successCallback, failCallback);
                break;
        }
    }

    /// <summary>
    /// Menu scene takes priority; with neither UI manager present no mask is shown.
    /// </summary>
    public static void CommonSetloading()
    {
        if(UIManagerMenu.instance != null)
        {
            UIManagerMenu.instance.SetLoadingMask(true, 25, "Facebook.Processing");//add Facebook.processing so that it won't clash with other processing. caller need to request enable/disable via this tag.
        }
        else if(UIManagerGame.instance != null)
        {
            UIManagerGame.instance.SetLoadingMask(true, 25, "Facebook.Processing");//add Facebook.processing so that it won't clash with other processing. caller need to request enable/disable via this tag.
        }
    }

    /// <summary>
    /// Hides only the mask tagged the same as CommonSetloading, so the two tags must stay equal.
    /// </summary>
    public static void CommonHideLoading()
    {
        if (UIManagerMenu.instance != null)
        {
            UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");//add Facebook.processing so that it won't clash with other processing. caller need to request enable/disable via this tag.
        }
        else if (UIManagerGame.instance != null)
        {
            UIManagerGame.instance.SetLoadingMask(false, "Facebook.Processing");//add Facebook.processing so that it won't clash with other processing. caller need to request enable/disable via this tag.
        }
    }
}
