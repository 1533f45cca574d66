using UnityEngine;

/// <summary>
/// Tuning window's stage: the current vehicle, with its upgraded parts, and the current character.
/// </summary>
public class TuningPanel : MonoBehaviour
{
	public static TuningPanel instance { get; private set; }

	private GameObject car;

	private void Awake()
	{
		instance = this;
	}

	public void SetVehicleAndVharacter()
	{
		if (car != null)
		{
			Destroy(car);
		}
		car = Instantiate(Resources.Load(GameInfo.CurrentVehicle.MenuPath)) as GameObject;
		car.transform.parent = transform.FindChild("Car_position");
		car.transform.localPosition = Vector3.zero;

		// Character Holder has one child per character, in character ID order.
		Transform characters = transform.FindChild("Character Holder");
		for (int i = 0; i < characters.childCount; i++)
		{
			characters.GetChild(i).gameObject.SetActive(i == (int)GameInfo.CurrentCharacter.ID);
		}
		Refresh();
	}

	/// <summary>
	/// Redraws the vehicle's parts and boost motors after an upgrade or a purchase.
	/// </summary>
	public void Refresh()
	{
		if (car != null)
		{
			car.GetComponent<UpgradeGraphics>().UpdateParts(GameInfo.CurrentVehicle);
		}
	}
}
