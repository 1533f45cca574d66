/*
 * Keeps the menu back button disabled for as long as this loading mask is enabled, and otherwise
 * acts as the base mask.
 */
using UnityEngine;
using System.Collections;

public class MenuLoadingMask : BasicLoadingMask 
{
    protected override void OnEnable()
    {
        MenuEvents.instance.BackButtonDisabled = true;
        base.OnEnable();
    }

    protected override IEnumerator Timer()
    {
        return base.Timer();
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        MenuEvents.instance.BackButtonDisabled = false;
    }
}
