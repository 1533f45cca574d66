/*
 * Sets a vehicle's part sprites to the art for its GraphicLevel, and shows boost motors for bought
 * vehicles when boosting is enabled.
 */
using System;
using UnityEngine;

public class UpgradeGraphics : MonoBehaviour
{
    public Sprite[] MotorSprites;
    public Sprite[] BodySprites;
    public Sprite[] SuspensionSprites;
    public Sprite[] TireSprites;

    public void UpdateParts(FreakData.Vehicle vehicle)
    {
        // level indexes all four sprite arrays, so each array needs at least level + 1 entries.
        var level = vehicle.GraphicLevel;

        // Third has only a front suspension and front wheel. Every other type except tutriol also
        // has back parts, and Fourth adds a middle wheel. tutriol keeps its sprites.
        if (vehicle.Type == Enums.Vehicle.Third)
        {
            transform.FindChild("Body").GetComponent<SpriteRenderer>().sprite = BodySprites[level];
            transform.FindChild("Motor").GetComponent<SpriteRenderer>().sprite = MotorSprites[level];
            transform.FindChild("Suspension Front").GetComponent<SpriteRenderer>().sprite = SuspensionSprites[level];
            transform.FindChild("Wheel Front").GetComponent<SpriteRenderer>().sprite = TireSprites[level];
        }
        else if (vehicle.Type != Enums.Vehicle.tutriol)
        {
            transform.FindChild("Body").GetComponent<SpriteRenderer>().sprite = BodySprites[level];
            transform.FindChild("Motor").GetComponent<SpriteRenderer>().sprite = MotorSprites[level];
            transform.FindChild("Suspension Front").GetComponent<SpriteRenderer>().sprite = SuspensionSprites[level];
            transform.FindChild("Suspension Back").GetComponent<SpriteRenderer>().sprite = SuspensionSprites[level];
            transform.FindChild("Wheel Front").GetComponent<SpriteRenderer>().sprite = TireSprites[level];
            transform.FindChild("Wheel Back").GetComponent<SpriteRenderer>().sprite = TireSprites[level];

            if (vehicle.Type == Enums.Vehicle.Fourth)
            {
                transform.FindChild("Wheel Middle").GetComponent<SpriteRenderer>().sprite = TireSprites[level];
            }
        }


        if (vehicle.Bought)
        {
            SetBoost(true);
        }
    }

    /// <summary>
    /// Does nothing while GameInfo.BoostEnabled is false, so even SetBoost(false) cannot hide the
    /// motors then.
    /// </summary>
    public void SetBoost(bool visible = true)
    {
        if (GameInfo.BoostEnabled)
        {
            transform.FindChild("Boost Motors").gameObject.SetActive(visible);
        }
    }
}
