using System;
using System.Collections.Generic;
using PelvoNia.JSON;

/// <summary>
/// IapHandler over the SDK bridge (LorviRa): real-money payments, and the gem wallet the game
/// server keeps. Its answers arrive later through LorviRa.onFinish; the gem balance itself comes
/// with the SDK's balance message.
/// </summary>
public class AndroidIapHandler : IapHandler
{
    /// <summary>
    /// Built-in list, used until the SDK's settings arrive: only the video-ad full tank, which is
    /// granted by the game itself and never sold.
    /// </summary>
    public AndroidIapHandler()
    {
        PurchasableItems = new List<PurchaseItem>();
        PurchasableItems.Add(WatchAdItem());
    }

    /// <summary>
    /// Products from the SDK's iapSetting, one object per product with the keys ID, Name, Type,
    /// Value, Price, PriceToShow, Currency, OnSale and Discount. The video-ad item is kept.
    /// </summary>
    public AndroidIapHandler(JSONArray iapSettings) : this()
    {
        foreach (JSONValue v in iapSettings)
        {
            JSONObject obj = v.Obj;
            PurchaseItem item = new PurchaseItem();
            item.ID = obj.GetString("ID");
            item.Name = obj.GetString("Name");
            item.Type = obj.GetString("Type");
            item.Value = (int)obj.GetNumber("Value");
            item.Price = obj.GetNumber("Price");
            item.PriceToShow = obj.GetNumber("PriceToShow");
            item.Currency = obj.GetString("Currency");
            item.OnSale = obj.GetBoolean("OnSale");
            item.Discount = obj.GetNumber("Discount");
            PurchasableItems.Add(item);
        }
    }

    /// <summary>
    /// DDService.OnPurchaseGasSuccess("watch_ad") looks this item up after an ad has been watched.
    /// </summary>
    private static PurchaseItem WatchAdItem()
    {
        PurchaseItem item = new PurchaseItem();
        item.ID = "watch_ad";
        item.Name = "watch_ad";
        item.Type = "watch_ad";
        item.Currency = string.Empty;
        return item;
    }

    public override void DoIapPurchase(PurchaseItem item, Action<string> ok, Action<string> fail)
    {
        string id = item.ID;
        LorviRa.Instance.Pay(delegate(bool flag, string orderNO, string errDesc) {
            if (flag)
                ok(id);
            else
                fail(id);
        }, item.ID, item.Name, item.Price);
    }

    /// <summary>
    /// The server takes the gems, or refuses when the wallet is short.
    /// </summary>
    public override void DoGemPurchase(int price, string item, Action ok, Action<int> fail)
    {
        LorviRa.Instance.GemPurchase(delegate(bool flag, int param) {
            if (flag)
                ok();
            else
                fail(NOT_ENOUGH_GEMS);
        }, price, item);
    }

    public override void AddGem(int gems, int code, Action ok)
    {
        LorviRa.Instance.AddGem(delegate(bool flag) {
            if (flag)
                ok();
        }, gems, code);
    }
}
