/*
 * Builds a horizontal, button-driven carousel with one entry per PlayerProgression vehicle and
 * keeps a car settings panel in step with the selected car. OnEnable rebuilds everything through
 * _Init, which also selects the snap point of GameInfo.CurrentVehicle. CheckCurrentSnapPoint and
 * OnStopMoving read the CarItem under the closest snap point and refresh showCarSetting for it.
 * They also slide the panel up or down when that car's Bought value changes. The order of
 * PlayerProgression.Vehicles links entry position, snap point and CarItem index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarScroll : HorizontalScroll<CarScroll>
{
    /// <summary>
    /// Tracks whether the panel is currently shown, so the slide coroutine starts only when a car's
    /// Bought value differs from it; starting at true means the first unbought car hides the panel.
    /// </summary>
    bool isShowCarSetting = true;

    public ShowCarSetting showCarSetting;
    public Transform CarSettingHidePosition;
    public Transform CarSettingShowPosition;

    public GameObject carEntry;

    /// <summary>
    /// Spacing in local units between car entries: entry i sits at x = 9 * i, so the fourth car (i
    /// = 3) is at x = 27.
    /// </summary>
    int offset = 9;

    public void _Init()
    {
        mode = ScrollMode.Button;
        // init_end stays false while the entries are rebuilt and is set again only after
        // startPosition is recorded.
        init_end = false;

        if (ScrollContainer != null)
        {
            // Every enable rebuilds the holder, so the previous one is destroyed first to avoid
            // duplicate entries.
            GameObject.Destroy(ScrollContainer);
        }

        ScrollContainer = new GameObject("Car Holder");
        ScrollContainer.transform.SetParent(transform);
        ScrollContainer.transform.localPosition = Vector3.zero;
        ScrollContainer.transform.localScale = Vector3.one;

        snapPoints = new List<GameObject>();

        for (int i = 0; i < PlayerProgression.Vehicles.Count; i++)
        {
            FreakData.Vehicle vehicle = PlayerProgression.Vehicles[i];

            var car = GameObject.Instantiate(carEntry) as GameObject;
            car.transform.SetParent(ScrollContainer.transform);
            car.transform.localScale = Vector3.one;
            car.transform.localPosition = new Vector3(offset * i, 0, -1);
            car.GetComponent<CarItem>().init(i);

            // snapPoints is filled in Vehicles order, so snapPoints[i] belongs to vehicle i;
            // SetSnapPoint relies on CarItem.Parameter matching this position.
            snapPoints.Add(car.transform.FindChild("Snap Point").gameObject);
            if (GameInfo.CurrentVehicle == vehicle)
            {
                closestSnapPoint = snapPoints[i];
            }
        }
        ScrollTransform = ScrollContainer.transform;

        startPosition = ScrollTransform.transform.position;
        init_end = true;
    }
    /// <summary>
    /// Left empty so setup runs only from OnEnable through _Init.
    /// </summary>
    protected override void Start()
    {
    }
    void OnEnable()
    {
        _Init();
    }

    public override void GetCurrentObject(GameObject retVal)
    {
        int index = retVal.transform.parent.GetComponent<CarItem>().Parameter;
        GameInfo.CurrentVehicle = PlayerProgression.Vehicles[index];
    }

    public void SetSnapPoint(CarItem carItem)
    {
        closestSnapPoint = snapPoints[carItem.Parameter];
        GameInfo.CurrentVehicle = carItem.vehicle;
    }

    public override void CheckCurrentSnapPoint()
    {
        if (closestSnapPoint == null)
            closestSnapPoint = GetClosestSnapPoint();

        CarItem carItem = closestSnapPoint.transform.parent.GetComponent<CarItem>();

        if (carItem.vehicle.Bought != isShowCarSetting)
        {
            isShowCarSetting = carItem.vehicle.Bought;
            // Stopping by name before restarting keeps two slide coroutines from pulling the panel
            // toward different targets at once.
            StopCoroutine("ShowOrHideCarSetting");
            StartCoroutine("ShowOrHideCarSetting", isShowCarSetting);
        }

        showCarSetting.IndexOfVehicles = carItem.Parameter;
        showCarSetting.refresh();
    }

    public override void OnStopMoving()
    {
        if (closestSnapPoint == null)
        {
            closestSnapPoint = GetClosestSnapPoint();
        }

        CarItem carItem = closestSnapPoint.transform.parent.GetComponent<CarItem>();

        if (carItem.vehicle.Bought != isShowCarSetting)
        {
            isShowCarSetting = carItem.vehicle.Bought;
            StopCoroutine("ShowOrHideCarSetting");
            StartCoroutine("ShowOrHideCarSetting", isShowCarSetting);
        }
        showCarSetting.IndexOfVehicles = carItem.Parameter;
        showCarSetting.refresh();
    }

    IEnumerator ShowOrHideCarSetting(bool isShow)
    {
        Vector3 targetPosition;
        if (isShow)
        {
            targetPosition = CarSettingShowPosition.position;
        }
        else
        {
            targetPosition = CarSettingHidePosition.position;
        }

        Transform panel = showCarSetting.transform.parent;
        while (panel.position != targetPosition)
        {
            Vector3 tempPosition = Vector3.SmoothDamp(panel.position, targetPosition, ref velocity, 0.05f);
            // Only the y component is smoothed; x and z are kept from the panel, and velocity
            // carries the damping state between frames by reference.
            tempPosition.x = panel.position.x;
            tempPosition.z = panel.position.z;
            panel.position = tempPosition;
            yield return null;
        }
    }

}
