using System;
using System.Collections.Generic;

/// <summary>
/// The one place coins and gems are spent and real-money products bought. Failure codes handed
/// to the fail callbacks: 1 = not enough gems (or refused), 4 = not enough coins.
/// </summary>
public abstract class IapHandler
{
    protected const int NOT_ENOUGH_GEMS = 1;
    protected const int NOT_ENOUGH_COINS = 4;

    public List<PurchaseItem> PurchasableItems { get; protected set; }

    /// <summary>
    /// Buys a real-money product; ok or fail gets the item's ID.
    /// </summary>
    public abstract void DoIapPurchase(PurchaseItem item, Action<string> ok, Action<string> fail);

    /// <summary>
    /// Coins are kept on the device: an equal balance is enough, and the price is taken before ok
    /// runs.
    /// </summary>
    public void DoCoinPurchase(int price, string item, Action ok, Action<int> fail)
    {
        if (PlayerProgression.Credits < price)
        {
            fail(NOT_ENOUGH_COINS);
            return;
        }
        PlayerProgression.Credits -= price;
        ok();
    }

    /// <summary>
    /// Gems are kept by the game server, which answers later.
    /// </summary>
    public abstract void DoGemPurchase(int price, string item, Action ok, Action<int> fail);

    /// <summary>
    /// Grants gems on the game server; code tells the server what they are for. ok runs once the
    /// server has added them.
    /// </summary>
    public abstract void AddGem(int gems, int code, Action ok);
}
