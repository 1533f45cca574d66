/*
 * Freak shop entry that, once bought, shows the ball and count objects with the current Count, and
 * refreshes the tuning panel whenever that window is current.
 */
using UnityEngine;

public class BoostItem : FreakShopItem
{
    public GameObject shotsBall;
    public GameObject shotsCount;

    protected override void ShowItem()
    {
        if (Bought)
        {
            shotsBall.SetActive(true);
            shotsCount.SetActive(true);
            shotsCount.GetComponent<TextMesh>().text = Count.ToString();
        }
    }

    protected override void RefreshItem()
    {
        base.RefreshItem();
        if (GameInfo.CurrentWindow == Enums.Window.Tuning)
        {
            TuningPanel.instance.Refresh();
        }
    }
}
