/*
 * Garage card variant: after the base setup it shrinks the spawned vehicle to 35%, moves its
 * sprites onto the card's layer, and shows a cannot icon instead of the disturb button for S-level
 * vehicles or the current vehicle.
 */
using UnityEngine;

public class DisturbItem : CarItem
{
    public override void init(int vehicleIndex)
    {
        base.init(vehicleIndex);
        // The slot's first child, which is the prefab base.init just placed there if the slot held
        // no other child.
        GameObject vehicleObject = this.transform.FindChild("Garage Slot").GetChild(0).gameObject;
        vehicleObject.transform.localScale *= 0.35f;
        int layerID = this.gameObject.layer;
        foreach (SpriteRenderer renderer in vehicleObject.GetComponentsInChildren<SpriteRenderer>())
        {
            renderer.gameObject.layer = layerID;
        }
        bool disabled = vehicle.Level == Enums.VehicleLevel.Level_S || vehicle.Equals(GameInfo.CurrentVehicle);
        if (disabled)
        {
            this.transform.FindChild("disturb button").gameObject.SetActive(false);
            this.transform.FindChild("Cannot Icon").gameObject.SetActive(true);
            GetComponent<BoxCollider2D>().enabled = false;
        }
        else
        {
            this.transform.FindChild("disturb button").gameObject.SetActive(true);
            this.transform.FindChild("Cannot Icon").gameObject.SetActive(false);
        }
    }
}
