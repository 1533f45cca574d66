/*
 * Fills a garage card for one vehicle: its name and description text, the vehicle's menu prefab
 * placed in the garage slot with its upgrades shown, and a level icon.
 */
using UnityEngine;
using FreakData;

public class CarItem : Button
{
    public Vehicle vehicle;

    /// <summary>
    /// vehicleIndex must index PlayerProgression.Vehicles and is also kept as the button Parameter;
    /// vehicles with a skill show their skill text instead of the description.
    /// </summary>
    public virtual void init(int vehicleIndex)
    {
        this.Parameter = vehicleIndex;
        vehicle = PlayerProgression.Vehicles[vehicleIndex];
        transform.FindChild("Car Name Text").GetComponent<Translatable>().SetText(vehicle.Name, false);
        if (vehicle.SkillEnable)
        {
            transform.FindChild("Car Description Text").GetComponent<Translatable>().SetText(vehicle.SkillDescriptionKey, string.Empty, false);
        }
        else
        {
            transform.FindChild("Car Description Text").GetComponent<Translatable>().SetText(vehicle.Description, false);
        }
        gameObject.SetActive(true);
        GameObject vehicleObject = Instantiate(Resources.Load(vehicle.MenuPath)) as GameObject;
        vehicleObject.transform.parent = transform.FindChild("Garage Slot");
        vehicleObject.transform.localPosition = Vector3.zero;
        var upgradeGraphics = vehicleObject.GetComponent<UpgradeGraphics>();
        if (upgradeGraphics != null)
        {
            upgradeGraphics.UpdateParts(vehicle);
        }
        // The vehicle level, cast to byte, is the index into LevelIcons.
        var icon = UIManagerMenu.instance.LevelIcons[(byte)vehicle.Level];
        transform.FindChild("levelIcon").GetComponent<SpriteRenderer>().sprite = icon;
        
    }
}
