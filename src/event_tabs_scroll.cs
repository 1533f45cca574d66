/*
 * Lays out the event tabs that have an enabled gift pack as a horizontally scrolling row and
 * tracks which one is centred. Awake gathers every Button under ScrollContainer and every object
 * tagged snap_point. Each OnEnable rebuilds the working lists from those, hides tabs whose gift
 * pack is missing or disabled, drops their snap points and sets up the scroll camera. SetSnapPoint
 * steps between snap points and reports the choice to MenuEvents, and CheckCenterSnapPoint shows
 * the previous and next buttons only where a neighbour exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class event_tabs_scroll:HorizontalScroll<event_tabs_scroll>
{
    public float DeltaDistance = 45;
    private Vector3 StartTransform = new Vector3(-2.5f,0,0);
    private BoxCollider2D DragArea;
    public GameObject ScrollCamera;
    public GameObject nextButton;
    public GameObject PreviousButton;
    public float ScrollCameraSize;
    private int amount;
    private List<Button> event_tabs;
    private Button[] allTabs;
    private GameObject[] allSnaps;
    
    void Awake()
    {
        allTabs = ScrollContainer.GetComponentsInChildren<Button>();
        allSnaps=GameObject.FindGameObjectsWithTag("snap_point");
    }
    public void OnEnable () 
    {
        // Fresh copies on each enable, so tabs removed on an earlier enable are considered again.
        snapPoints=new List<GameObject>(allSnaps);
        event_tabs=new List<Button>(allTabs);
        Vector3 tabPosition = new Vector3(StartTransform.x, StartTransform.y);
        for (int i = 0; i < event_tabs.Count;i++)
        {
            Button tab = event_tabs[i];
            GiftPack giftPack=GameInfo.getGiftPack(tab.gameObject.name);
            if (giftPack!=null && giftPack.checkEnable())
            {
                tab.gameObject.SetActive(true);
                tab.transform.localPosition = tabPosition;
                // Visible tabs sit 5 units apart starting at x -2.5: -2.5, 2.5, 7.5 and so on.
                tabPosition += new Vector3(5, 0f, 0f);
            }
            else
            {
                tab.gameObject.SetActive(false);
                // A hidden tab's snap point is its first child. The index steps back so the
                // element moved into slot i is not skipped.
                event_tabs.RemoveAt(i);
                GameObject snapPoint = tab.transform.GetChild(0).gameObject;
                snapPoints.Remove(snapPoint);
                i--;
            }
        }
        DragArea = transform.FindChild ("Bunding Box").GetComponent<BoxCollider2D> ();
        ScrollCamera.SetActive(true);
        ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(DragArea);
        ScrollCamera.GetComponent<Camera>().orthographicSize = ScrollCameraSize;
        ScrollCamera.transform.position = transform.FindChild("Bunding Box").position;
        this.mode = ScrollMode.Button;
        amount = snapPoints.Count;
        // With no enabled event there is no tab to select.
        if (event_tabs.Count > 0)
        {
            closestSnapPoint=snapPoints[0];
            SelectSnapPoint(event_tabs[0].gameObject.name);
        }
    }
    private void OnDisable()
    {
        if (ScrollCamera != null)
        {
            ScrollCamera.SetActive(false);
        }
    }
    public void SetSnapPoint(int delta)
    {
        if (closestSnapPoint == null)
        {
            closestSnapPoint = GetClosestSnapPoint();
        }
        this.mode = ScrollMode.Button;
        int index = snapPoints.IndexOf(closestSnapPoint);
        // The step is clamped to the first and last snap point; with 3 points at index 2, a delta
        // of 1 stays at 2.
        index += delta;
        if (index < 0)
        {
            index = 0;
        }
        if (index >= amount )
        {
            index = amount - 1;
        }

        closestSnapPoint = snapPoints[index];
		
		CheckCenterSnapPoint (index);

        MenuEvents.instance.OnEventTabClicked(closestSnapPoint.name);
        
    }
    public override void OnStopMoving()
    {
        if (closestSnapPoint == null)
        {
            closestSnapPoint = GetClosestSnapPoint();
        }
        CheckCenterSnapPoint(snapPoints.IndexOf(closestSnapPoint));
    }
    protected void CheckCenterSnapPoint(int Index)
    {
        // With a single snap point, both buttons are hidden.
        if (Index == 0)
        {
            PreviousButton.SetActive(false);
        }
        else
        {
            PreviousButton.SetActive(true);
        }

        if (Index == amount -1)
        {
            nextButton.SetActive(false);
        }
        else
        {
            nextButton.SetActive(true);
        }
    }
    internal void SelectSnapPoint(string name)
    {
        // The snap point with the given name has its parent's second child scaled to 0.9; every
        // other one is scaled to 0.75.
        foreach (GameObject g in snapPoints)
        {
            if (name == g.name)
            {
                g.transform.parent.GetChild(1).transform.localScale=new Vector3(0.9f,0.9f,0.9f);
            }
            else
            {
                g.transform.parent.GetChild(1).transform.localScale=new Vector3(0.75f,0.75f,0.75f);
            }
        }
    }
}
