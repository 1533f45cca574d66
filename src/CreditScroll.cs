/*
 * Shows the "GEM" packs from the current IAP handler as a horizontally scrolling row of cells. It
 * reuses the existing children of ScrollContainer and clones the last child when more cells are
 * needed. On enable, depending on the previous window, it pauses the garage car scroll or hides
 * the tuning tab content, sets up the scroll camera over the "Bunding Box" collider, and calls
 * Init. OnDisable undoes those steps. Init filters the items and resets position state, then
 * setItems fills the cells and collects snap points.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreditScroll : HorizontalScroll<CreditScroll>
{
    private BoxCollider2D DragArea;
    public GameObject ScrollCamera;
    public float ScrollCameraSize;
    public float DeltaDistance = 45.0f;

    private List<PurchaseItem> purchaseItems;
    private bool purchaseEmpty = true;
    private Vector3 itemPosition;

    private void OnEnable()
    {
        // OnDisable checks the same two conditions to switch back on what is switched off here.
        if (GameInfo.PreviousWindow == Enums.Window.Garage)
            UIManagerMenu.instance.GaragePanel.GetComponent<CarScroll>().enabled = false;
        else if (GameInfo.PreviousWindow == Enums.Window.Tuning && GameInfo.CurrentTuningTab == Enums.TuningTab.FreakStuff)
            UIManagerMenu.instance.TuningTabContainer.transform.FindChild("Tab 3 Content").gameObject.SetActive(false);
        
        DragArea = transform.FindChild("Bunding Box").GetComponent<BoxCollider2D>();
        ScrollCamera.SetActive(true);
        ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(DragArea);
        ScrollCamera.GetComponent<Camera>().orthographicSize = ScrollCameraSize;
        ScrollCamera.transform.position = new Vector3(0f, 0.4f, 0f);

        // The settings request is only made when the flag is false, but Init runs straight after
        // either way, using whatever PurchasableItems the handler holds at that moment.
        if (!LorviRa.Instance.mSdkIapSettingSuccess)
            DataConnectHandler.Instance.tryGetAllSettings();

        Init();
    }

    protected override void Update()
    {
        // skip scrolling when there are no purchase items to show
        if (!purchaseEmpty)
        {
            base.Update();
        }
    }

    private void setItems()
    {
        // Cells left over from an earlier, longer list are hidden.
        for (int i = purchaseItems.Count; i < ScrollContainer.transform.childCount; i++)
            ScrollContainer.transform.GetChild(i).gameObject.SetActive(false);

        if (purchaseEmpty)
        {
            Debug.Log("purchaseItems == null");
            transform.FindChild("Out Of Order").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("Out Of Order").gameObject.SetActive(false);

            foreach (PurchaseItem purchaseItem in purchaseItems)
            {
                // The item's position in purchaseItems picks the child cell with the same
                // position.
                var index = purchaseItems.IndexOf(purchaseItem);
                GameObject result;

                if (index < ScrollContainer.transform.childCount)
                {
                    result = ScrollContainer.transform.GetChild(index).gameObject;
                    // itemPosition follows the last reused cell, so new clones continue 2.8 units
                    // to its right. For example, with three cells and five packs, pack 3 lands 2.8
                    // right of child 2 and pack 4 lands 2.8 further.
                    itemPosition = result.transform.position;
                }
                else
                {
                    // The clone copies the current last child, so it carries that cell's texts
                    // until they are overwritten below.
                    result = Instantiate(ScrollContainer.transform.GetChild(ScrollContainer.transform.childCount - 1).gameObject) as GameObject;
                    itemPosition += new Vector3(2.8f, 0f, 0f);
                    result.transform.parent = ScrollContainer.transform;
                    result.transform.position = itemPosition;
                }

                result.SetActive(true);
                result.name = purchaseItem.Name;

                // The price text is PriceToShow followed by the translation of "Common." plus the
                // item's currency.
                string priceText = purchaseItem.PriceToShow.ToString() + Translatable.GetTranslation("Common." + purchaseItem.Currency, false);

                result.transform.FindChild("Credit Price Text").GetComponent<Translatable>().SetText(priceText, false);
                result.transform.FindChild("Credit Amount Text").GetComponent<TextMesh>().text = purchaseItem.Value.ToString();
                // The button's parameter carries the pack's Value.
                result.GetComponent<Button>().Parameter = purchaseItem.Value;

                // A reused cell may hold the sale label of an earlier fill, so it is set either way.
                if (purchaseItem.OnSale)
                {
                    result.transform.FindChild("Best Value Text").gameObject.SetActive(true);
                    string saleText = Translatable.GetTranslation("Shop.OnSale", purchaseItem.Discount.ToString(), false);
                    result.transform.FindChild("Best Value Text").GetComponent<Translatable>().SetText(saleText, false);
                }
                else
                    result.transform.FindChild("Best Value Text").gameObject.SetActive(false);

                // The first two cells get no snap point, so with two or fewer packs snapPoints
                // stays empty and the list does not scroll.
                if (index < 2) { }
                else
                    snapPoints.Add(result.transform.FindChild("snap point shop").gameObject);
            }
            // The starting snap point belongs to the third pack.
            if (snapPoints.Count > 0)
                closestSnapPoint = snapPoints[0];
        }
    }

    private void OnDisable()
    {
        if (ScrollCamera != null)
            ScrollCamera.SetActive(false);

        if (GameInfo.PreviousWindow == Enums.Window.Garage)
            UIManagerMenu.instance.GaragePanel.GetComponent<CarScroll>().enabled = true;
        else if (GameInfo.PreviousWindow == Enums.Window.Tuning && GameInfo.CurrentTuningTab == Enums.TuningTab.FreakStuff)
            UIManagerMenu.instance.TuningTabContainer.transform.FindChild("Tab 3 Content").gameObject.SetActive(true);
    }

    public override void Init()
    {
        // Both lists are replaced on every Init, so earlier snap points are dropped. If the early
        // return below is taken, purchaseEmpty keeps its old value and the cells are left
        // untouched.
        purchaseItems = new List<PurchaseItem>();
        snapPoints = new List<GameObject>();

        if (GameInfo.CurrentIapHandler == null)
        {
            Debug.Log("GameInfo.CurrentIapHandler == NULL");
            return;
        }

        foreach (PurchaseItem purchaseItem in GameInfo.CurrentIapHandler.PurchasableItems)
        {
            // String.Equals compares ordinally, so only an exact, case-matching "GEM" passes.
            if (purchaseItem.Type.Equals("GEM"))
                purchaseItems.Add(purchaseItem);
        }

        purchaseEmpty = purchaseItems == null || purchaseItems.Count <= 0;
        itemPosition = new Vector3(-4.25f, 0f, -1f);
        // Keeps the inherited x and z but forces y to 0.
        startPosition = new Vector3(startPosition.x, 0f, startPosition.z);
        setItems();
    }
}
