/*
 * Shows the same "GEM" pack list in game as a standalone component that does its own touch and
 * mouse dragging. Start caches the container and calls Init. OnEnable also calls Init, turns on
 * the scroll camera, and widens its culling mask after one second. Each frame, Update either drags
 * the container by the pointer's world x movement, eases it onto a snap point, or lets the
 * leftover drag amount decay. It then fits the scroll camera's viewport to the "Bunding Box"
 * collider. Drag flags and pointer positions are shared through static GameEvents fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Credit_scroll_ingame : MonoBehaviour
{
    public ScrollMode mode;

    /// <summary>
    /// In Scroll mode the settle step picks the nearest snap point each frame; in Button mode it
    /// keeps closestSnapPoint as last set.
    /// </summary>
    public enum ScrollMode
    {
        Scroll,
        Button
    }

    public GameObject ScrollContainer;
    protected List<GameObject> snapPoints;
    protected GameObject closestSnapPoint;
    protected float translation;
    protected Transform ScrollTransform;
    protected Vector3 velocity;
    protected Vector3 startPosition;
    public GameObject ItemEntry;
    public Camera gui_camera;
    public Camera scrollCamera;
    private BoxCollider2D DragArea;
    private static Credit_scroll_ingame _instance;
    private List<PurchaseItem> purchaseItems;
    private bool purchaseEmpty = true;
    private Vector3 itemPosition;

    /// <summary>
    /// The instance is found lazily with FindObjectOfType and cached once found; the getter returns
    /// null when none is in the scene.
    /// </summary>
    public static Credit_scroll_ingame instace
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<Credit_scroll_ingame>();
            }
            return _instance;
        }
    }

    void Start()
    {
        ScrollTransform = ScrollContainer.transform;
        startPosition = ScrollTransform.transform.position;
        snapPoints = new List<GameObject>();
        // Unity runs OnEnable before Start, so on first activation Init runs twice, and this
        // second call comes after ScrollTransform and startPosition are cached.
        Init();
    }

    void OnEnable()
    {
        DragArea = transform.FindChild("Bunding Box").GetComponent<BoxCollider2D>();
        scrollCamera.gameObject.SetActive(true);
        // The mask starts with layer 12 only; the coroutine adds layer 5 one second later.
        scrollCamera.GetComponent<Camera>().cullingMask = 1 << 12;
        StartCoroutine(SetScrollCameraMask());
        if (!LorviRa.Instance.mSdkIapSettingSuccess)
            DataConnectHandler.Instance.tryGetAllSettings();

        Init();
    }

    IEnumerator SetScrollCameraMask()
    {
        yield return new WaitForSeconds(1.0f);
        scrollCamera.GetComponent<Camera>().cullingMask = 1 << 12 | 1 << 5;
    }

    private void OnDisable()
    {
        if (scrollCamera != null)
        {
            scrollCamera.gameObject.SetActive(false);
        }
    }

    public void Init()
    {
        // Resetting to Button means no nearest snap point is chosen per frame until a drag calls
        // OnStartMoving.
        mode = ScrollMode.Button;

        purchaseItems = new List<PurchaseItem>();
        snapPoints = new List<GameObject>();

        if (GameInfo.CurrentIapHandler == null)
        {
            Debug.Log("GameInfo.CurrentIapHandler == NULL");
            return;
        }

        foreach (PurchaseItem purchaseItem in GameInfo.CurrentIapHandler.PurchasableItems)
        {
            if (purchaseItem.Type.Equals("GEM"))
                purchaseItems.Add(purchaseItem);
        }

        purchaseEmpty = purchaseItems == null || purchaseItems.Count <= 0;
        itemPosition = new Vector3(-4.25f, 0f, -1f);
        startPosition = new Vector3(startPosition.x, 0f, startPosition.z);
        setItems();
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
                var index = purchaseItems.IndexOf(purchaseItem);
                GameObject result;

                if (index < ScrollContainer.transform.childCount)
                {
                    result = ScrollContainer.transform.GetChild(index).gameObject;
                    itemPosition = result.transform.position;
                }
                else
                {
                    result = Instantiate(ScrollContainer.transform.GetChild(ScrollContainer.transform.childCount - 1).gameObject) as GameObject;
                    itemPosition += new Vector3(2.8f, 0f, 0f);
                    result.transform.parent = ScrollContainer.transform;
                    result.transform.position = itemPosition;
                }

                result.SetActive(true);
                result.name = purchaseItem.Name;

                // Unlike the menu scroll, this shows Price rather than PriceToShow.
                string priceText = purchaseItem.Price.ToString() + Translatable.GetTranslation("Common." + purchaseItem.Currency, false);

                result.transform.FindChild("Credit Price Text").GetComponent<Translatable>().SetText(priceText, false);
                result.transform.FindChild("Credit Amount Text").GetComponent<TextMesh>().text = purchaseItem.Value.ToString();
                // The in-game button's parameter carries the pack's Value.
                result.GetComponent<InGameButton>().Parameter = purchaseItem.Value;

                if (purchaseItem.OnSale)
                {
                    result.transform.FindChild("Best Value Text").gameObject.SetActive(true);
                    string saleText = Translatable.GetTranslation("Shop.OnSale", purchaseItem.Discount.ToString(), false);
                    result.transform.FindChild("Best Value Text").GetComponent<Translatable>().SetText(saleText, false);
                }
                else
                    result.transform.FindChild("Best Value Text").gameObject.SetActive(false);

                // With two or fewer packs there is no snap point and the list does not scroll.
                if (index < 2) { }
                else snapPoints.Add(result.transform.FindChild("snap point shop").gameObject);
            }
            if (snapPoints.Count > 0)
                closestSnapPoint = snapPoints[0];
        }
    }

    void Update()
    {
        // With no packs, or three or fewer, there is nothing to snap to, so the container does not
        // move.
        if (purchaseEmpty || snapPoints.Count == 0)
            return;

        // Either flag drags the list while the first touch begins or moves.
        if ((GameEvents.IsScrolling && 
            Input.touchCount > 0 && 
            (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)) || 
            (GameEvents.IsHorizontalScrolling && Input.touchCount > 0 &&
            (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved)))
        {
            // Only the first touch drives the drag.
            Vector2 pointerPos = Input.GetTouch(0).position;
            OnStartMoving();

            GameEvents.MouseWP = gui_camera.ScreenToWorldPoint(pointerPos);
            // translation is the pointer's world x change since the previous frame, measured
            // against OldMouseWP, which OnMouseDown or the last drag frame set. For example, an
            // old x of 1.0 and a new x of 1.3 give 0.3, moving the container 0.3 right.
            translation = GameEvents.MouseWP.x - GameEvents.OldMouseWP.x;
            closestSnapPoint = null;
            ScrollTransform.Translate(Vector2.right * translation);

            GameEvents.OldMouseWP = GameEvents.MouseWP;
        }
        else if (Mathf.Abs(translation) < 0.01f)
        {
            // Settling starts once the leftover drag is below 0.01. The target is the container
            // position that puts the chosen snap point at world x 0, reached by SmoothDamp over
            // roughly 0.1 seconds.
            if (mode == ScrollMode.Scroll)
                closestSnapPoint = GetClosestSnapPoint();

            Vector3 newPos = Vector3.SmoothDamp(ScrollTransform.position, ScrollTransform.position - closestSnapPoint.transform.position, ref velocity, 0.1f);
            // y and z are pinned to startPosition, so only x moves.
            newPos.y = startPosition.y;
            newPos.z = startPosition.z;
            ScrollTransform.transform.position = newPos;
            float dif = newPos.x - (ScrollTransform.position - closestSnapPoint.transform.position).x;
        }
        else
        {
            // The leftover drag shrinks toward zero by the frame time while still moving the
            // container. For example, 0.3 at 60 frames per second loses about 0.0167 a frame and
            // drops under 0.01 after about 18 frames.
            if (translation < 0.0f)
            {
                translation += Time.deltaTime;
            }
            else if (translation > 0.0f)
            {
                translation -= Time.deltaTime;
            }

            // stop spring when object is off limits
            if (snapPoints[0].transform.position.x > 0 || snapPoints[snapPoints.Count - 1].transform.position.x < 0)
            {
                // Zeroing translation sends the next frame into the settle branch.
                translation = 0f;
            }

            ScrollTransform.Translate(Vector2.right * translation);
        }

        // The collider's bounds are converted through gui_camera, so the scroll camera draws only
        // inside the drag area.
        Vector3 viewportMin = gui_camera.WorldToViewportPoint(DragArea.bounds.min);
        Vector3 viewportMax = gui_camera.WorldToViewportPoint(DragArea.bounds.max);
        scrollCamera.rect = new Rect(viewportMin.x, viewportMin.y, viewportMax.x - viewportMin.x, viewportMax.y - viewportMin.y);
    }

    public void OnStartMoving()
    {
        // Switching to Scroll makes the settle branch pick the nearest snap point once dragging
        // stops.
        mode = ScrollMode.Scroll;
    }

    void OnMouseDown()
    {
        // Unity only calls this when the press hits a collider on this object. Setting OldMouseWP
        // equal to MouseWP makes the first drag delta zero.
        GameEvents.IsHorizontalScrolling = true;
        Vector2 pointerPos = Input.mousePosition;
        GameEvents.MouseWP = gui_camera.ScreenToWorldPoint(pointerPos);
        GameEvents.OldMouseWP = GameEvents.MouseWP;
        closestSnapPoint = null;
    }

    void OnMouseUp()
    {
        GameEvents.IsHorizontalScrolling = false;
        // Clearing the target lets the settle branch, now in Scroll mode, choose a fresh nearest
        // snap point.
        closestSnapPoint = null;
    }

    protected GameObject GetClosestSnapPoint()
    {
        GameObject result = null;
        float min = Mathf.Infinity;
        foreach (var snapPoint in snapPoints)
        {
            // Snap points are measured from the world origin in 2D, ignoring z. Because the
            // comparison is strict, a tie keeps the earlier snap point, and an empty list returns
            // null.
            float distance = Vector2.Distance(snapPoint.transform.position, Vector2.zero);
            if (distance < min)
            {
                min = distance;
                result = snapPoint;
            }
        }

        return result;
    }
}
