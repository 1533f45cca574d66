using UnityEngine;

/// <summary>
/// Drop-down (the daily challenge one on the map) whose content opens and closes on each tap.
/// </summary>
public class DropDown : MonoBehaviour
{
	public GameObject Content;

	public void Toggle()
	{
		Content.SetActive(!Content.activeSelf);
	}
}
