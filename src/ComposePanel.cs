using UnityEngine;

/// <summary>
/// Compose window. The Compose tab fills four part slots (one per part code) from the parts the
/// player owns, to build a vehicle; the Disturb tab lists the vehicles that can be scrapped.
/// </summary>
public class ComposePanel : MonoBehaviour
{
	public static ComposePanel instance { get; private set; }

	public GameObject ComposeContent;
	public GameObject DisturbContent;
	/// <summary>
	/// Lists the owned parts of the slot being filled.
	/// </summary>
	public ComposeScroll PartsScroll;
	public VerticalScroll DisturbScroll;
	public GameObject DisturbEntry;

	private void Awake()
	{
		instance = this;
	}

	public void Showtab(Enums.ComposeTab tab)
	{
		gameObject.SetActive(true);
		ComposeContent.SetActive(tab == Enums.ComposeTab.Compose);
		DisturbContent.SetActive(tab == Enums.ComposeTab.Disturb);
		if (tab == Enums.ComposeTab.Compose)
		{
			clearChoosenPart();
		}
		else
		{
			showDisturbVehicles();
		}
	}

	public void showVehicleParts_part(Enums.VehiclePart partCode)
	{
		PartsScroll.showParts(PlayerProgression.VehicleParts.FindAll(x => x.partCode == partCode));
	}

	public void showChoosenPart(VehiclePartItem partItem)
	{
		Transform slot = ComposeContent.transform.FindChild("Slots/" + partItem.Part.partCode);
		ClearSlot(slot);
		partItem.showItemIcon(slot);
		PartsScroll.gameObject.SetActive(false);
	}

	public void clearChoosenPart()
	{
		GameInfo.clearCurrentParts();
		for (int i = 0; i < 4; i++)
		{
			ClearSlot(ComposeContent.transform.FindChild("Slots/" + (Enums.VehiclePart)(byte)i));
		}
	}

	/// <summary>
	/// Rebuilds the list with one entry per vehicle, whose index is its place in
	/// PlayerProgression.Vehicles.
	/// </summary>
	public void showDisturbVehicles()
	{
		Transform target = DisturbScroll.Target;
		ClearSlot(target);
		for (int i = 0; i < PlayerProgression.Vehicles.Count; i++)
		{
			GameObject entry = Instantiate(DisturbEntry) as GameObject;
			entry.transform.SetParent(target);
			entry.transform.localScale = Vector3.one;
			entry.transform.localPosition = DisturbScroll.offSet * i * Vector3.down;
			entry.GetComponent<DisturbItem>().init(i);
		}
		DisturbScroll.refreshTopSnapPoint(PlayerProgression.Vehicles.Count);
	}

	private void ClearSlot(Transform slot)
	{
		for (int i = slot.childCount - 1; i >= 0; i--)
		{
			Destroy(slot.GetChild(i).gameObject);
		}
	}
}
