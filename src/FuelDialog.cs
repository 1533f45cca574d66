using UnityEngine;
using System;

/// <summary>
/// Fuel window: full tank, unlimited fuel and the one-yuan full tank, which can be bought once a
/// day (until PlayerProgression.NextOneYuanFullFuelRefreshTime).
/// </summary>
public class FuelDialog : MonoBehaviour
{
	public static FuelDialog Instance { get; private set; }

	private void Awake()
	{
		Instance = this;
	}

	private void OnEnable()
	{
		Refresh();
	}

	public bool CanFullFuelTank()
	{
		return DateTime.Now > PlayerProgression.NextOneYuanFullFuelRefreshTime;
	}

	public void Refresh()
	{
		// The button is named after the purchase item's type, which Button looks it up by.
		transform.FindChild("1fullfuel").GetComponent<Button>().Disabled = !CanFullFuelTank();
	}
}
