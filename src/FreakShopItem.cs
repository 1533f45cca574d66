/*
 * Shop entry for the FreakData item matching FreakItemCode, looked up again each time the object
 * is enabled. RefreshItem copies bought state, price and counts from it and calls ShowItem. After
 * that, a bought item at MaxCount loses its price tag and collider, any other item except Boost
 * shows a price of 0 until the shop tutorial is done, and the rest show the real price.
 */
using UnityEngine;
using FreakData;

public class FreakShopItem : ShopItem
{
    public Enums.ItemType ItemType;
    public Enums.FreakItem FreakItemCode;
    public GameObject PriceTag;

    public bool Bought { get; set; }
	public int MaxCount { get; set; }
    protected int Count;

    protected FreakData.FreakItem freakItem;
    
    private void OnEnable()
    {
        freakItem = GameInfo.GetFreakItem(FreakItemCode);
        RefreshItem();
    }

    protected override void RefreshItem()
    {
        // With no item, the entry keeps whatever it last showed.
        if (freakItem == null) {
            return;
        }
        Bought = freakItem.Bought;
        MaxCount = freakItem.MaxCount;
        Price = freakItem.Price;
        Count = freakItem.Count;
        ShowItem();

        if (Bought && Count >= MaxCount)
        {
            PriceTag.SetActive(false);
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }
        else if (!PlayerProgression.ShopTutorialCompleted && FreakItemCode != Enums.FreakItem.Boost)
        {
            transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().text = "0";
        }
        else
        {
            transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().text = Price.ToString();
        }
        
        if (FreakItemCode == Enums.FreakItem.ExtraTime && UIManagerMenu.instance.LevelPanel.activeSelf)
        {
            UIManagerMenu.instance.LevelPanel.GetComponent<LevelDialog>().RefreshTimeText();
        }
    }

    /// <summary>
    /// The base version asks a UIDude in the scene, if there is one, to refresh once the item is
    /// bought; subclasses replace it.
    /// </summary>
    protected virtual void ShowItem()
    {
            if (Bought)
            {
                UIDude dude = FindObjectOfType<UIDude>();

                if (dude != null)
                {
                    dude.Refresh();
                }
            }
    }
}
