/*
 * ShopItem is a shop entry whose public Refresh calls the overridable RefreshItem. UpgradeItem
 * shows one upgrade track of GameInfo.CurrentVehicle. Its Awake reads the level for its
 * UpgradeType, then either marks the track maxed (price tag hidden, collider off) or shows a price
 * tag filled from Vehicle.GetPriceForLevel. OnEnable reruns Awake only when the current vehicle
 * has changed, then retranslates the name and description. RefreshItem reruns Awake
 * unconditionally.
 */
using UnityEngine;
using System;

public class ShopItem : MonoBehaviour
{
    public string Name;
    public string Description;
    public int Price;
    public Enums.CreditType CreditType;
    public void Refresh()
    {
        this.RefreshItem();
    }
    protected virtual void RefreshItem() { }
}
public class UpgradeItem : ShopItem
{
    public Enums.CarUpgrade UpgradeType;
    public GameObject CreditsObject;
    public GameObject PremiumCreditsObject;
    public GameObject PriceTag;
    public FreakData.Vehicle Vehicle;
    public bool MaxLevel { get; set; }
    public int Level;
    public int NextLevelPrice;

    private string LanguageKey;
    #region MonoBehaviour
    private void Awake()
    {
        this.Vehicle = GameInfo.CurrentVehicle;
        // An UpgradeType outside these four cases leaves Level and LanguageKey as they were.
        switch (UpgradeType)
        {
            case Enums.CarUpgrade.TopSpeed:
                this.Level = Vehicle.TopSpeedUpgrades;
                this.LanguageKey = "Upgrade.TopSpeed";
                break;
            case Enums.CarUpgrade.Spin:
                this.Level = Vehicle.SpinUpgrades;
                this.LanguageKey = "Upgrade.Spin";
                break;
            case Enums.CarUpgrade.Suspension:
                this.Level = Vehicle.SuspensionUpgrades;
                this.LanguageKey = "Upgrade.Suspension";
                break;
            case Enums.CarUpgrade.Tires:
                this.Level = Vehicle.TireUpgrades;
                this.LanguageKey = "Upgrade.Tires";
                break;
        }
        // Constants.VEHICLE_TOP_UPGRADE is the cap, so a level at or above it counts as maxed and
        // cannot be clicked.
        if (Level >= Constants.VEHICLE_TOP_UPGRADE)
        {
            this.MaxLevel = true;
            this.SetPriceTag(false);
            collider2D.enabled = false;
        }
        else
        {
            // A maxed vehicle may have turned the collider off.
            collider2D.enabled = true;
            this.SetPriceTag(true);
            // This runs after SetPriceTag has set Price from the vehicle, and overrides it to 0.
            // The override applies only to the first vehicle's top-speed upgrade at level 0, and
            // only before the shop tutorial is complete. Reversing the order would bring the real
            // price back.
            if (Vehicle.Type == Enums.Vehicle.First && UpgradeType == Enums.CarUpgrade.TopSpeed && Level == 0)
                if (!PlayerProgression.ShopTutorialCompleted)
                    Price = 0;

            // The label is written here rather than in SetPriceTag, so it shows the tutorial
            // override.
            transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().text = Price.ToString();
        }
        transform.FindChild("Level Indicator").GetComponent<LevelBar>().SetLevel(Level);
    }

    private void OnEnable()
    {
        // A reference comparison. The item reinitializes only when the vehicle was switched while
        // the item was disabled.
        if (this.Vehicle != GameInfo.CurrentVehicle)
        {
            collider2D.enabled = true;
            Awake();
        }
        this.Name = Translatable.GetTranslation(LanguageKey);
        // The description key is the name key with "Description" appended, for example
        // "Upgrade.TopSpeedDescription".
        this.Description = Translatable.GetTranslation(LanguageKey + "Description");
    }

    private void OnDisable()
    {
        transform.FindChild("Price Tag/Price Text").GetComponent<Translatable>().enabled = false;
    }
    #endregion
    protected override void RefreshItem()
    {
        this.Awake();
    }
    public void Retranslate()
    {
        this.Name = Translatable.GetTranslation(LanguageKey);
        this.Description = Translatable.GetTranslation(LanguageKey + "Description");
    }
    /// <summary>
    /// Also moves Vehicle onto GameInfo.CurrentVehicle before pricing. When the tag is hidden,
    /// Price and CreditType are left unchanged.
    /// </summary>
    private void SetPriceTag(bool activeSelf)
    {
        PriceTag.SetActive(activeSelf);
        if (Vehicle != GameInfo.CurrentVehicle)
            Vehicle = GameInfo.CurrentVehicle;
        if (activeSelf)
        {
            var cost = Vehicle.GetPriceForLevel(Level);
            // The price value is cast to int, which drops any fraction.
            Price = (int)cost.Value;
            CreditType = cost.Key;
            // A credit type other than these two leaves both currency icons as they were.
            if (CreditType.Equals(Enums.CreditType.Credits))
            {
                CreditsObject.SetActive(true);
                PremiumCreditsObject.SetActive(false);
            }
            else if (CreditType.Equals(Enums.CreditType.PremiumCredits))
            {
                CreditsObject.SetActive(false);
                PremiumCreditsObject.SetActive(true);
            }
        }
    }
}
