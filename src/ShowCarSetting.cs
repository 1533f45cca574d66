using UnityEngine;

/// <summary>
/// Garage panel with the upgrade levels of the vehicle the car scroll rests on.
/// </summary>
public class ShowCarSetting : MonoBehaviour
{
	/// <summary>
	/// Index into PlayerProgression.Vehicles, set by CarScroll.
	/// </summary>
	public int IndexOfVehicles;

	public void refresh()
	{
		FreakData.Vehicle vehicle = PlayerProgression.Vehicles[IndexOfVehicles];
		transform.FindChild("Top Speed/Level Indicator").GetComponent<LevelBar>().SetLevel(vehicle.TopSpeedUpgrades);
		transform.FindChild("Spin/Level Indicator").GetComponent<LevelBar>().SetLevel(vehicle.SpinUpgrades);
		transform.FindChild("Suspension/Level Indicator").GetComponent<LevelBar>().SetLevel(vehicle.SuspensionUpgrades);
		transform.FindChild("Tires/Level Indicator").GetComponent<LevelBar>().SetLevel(vehicle.TireUpgrades);
	}
}
