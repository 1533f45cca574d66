/// <summary>
/// One product of the store, as the SDK's iapSetting lists it. Type tells what it gives: "GEM"
/// (Value gems), "giftpack" (pack number Value), "fullfuel" and "1fullfuel" (a full tank).
/// </summary>
public class PurchaseItem
{
    public string ID { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
    public int Value { get; set; }
    /// <summary>
    /// What the SDK charges, in Currency.
    /// </summary>
    public double Price { get; set; }
    /// <summary>
    /// The price shown in the gem shop, which may differ from the charged Price.
    /// </summary>
    public double PriceToShow { get; set; }
    public string Currency { get; set; }
    public bool OnSale { get; set; }
    public double Discount { get; set; }
}
